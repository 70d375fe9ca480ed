/*
 * While the player's eraser is in standby, drops any target tilted past mFallRot on some axis.
 * Index i of mTarget pairs with index i of mCollider, and that collider becomes a trigger.
 */
using UnityEngine;

public class Challenge_Boring : MonoBehaviour
{
    [SerializeField]
    private Vector3 mFallRot;
    [SerializeField]
    private Challenge_Object[] mTarget;
	[SerializeField]
	private MeshCollider[] mCollider;

	//処理更新
	void Update ()
	{
		//プレイヤーが待機中なら
		if (SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(-1).IsStandby ()) {
			//格納された向きより超えている場合落ちている処理をする
			for (int i = 0; i < mTarget.Length; ++i) {
				//コライダーをトリガーにする
				if (mTarget [i].transform.GetNegativeNumberRotation ().x >= mFallRot.x
				    && mTarget [i].transform.GetNegativeNumberRotation ().x <= 360.0f - mFallRot.x
				    || mTarget [i].transform.GetNegativeNumberRotation ().y >= mFallRot.y
				    && mTarget [i].transform.GetNegativeNumberRotation ().y <= 360.0f - mFallRot.y
				    || mTarget [i].transform.GetNegativeNumberRotation ().z >= mFallRot.z
				    && mTarget [i].transform.GetNegativeNumberRotation ().z <= 360.0f - mFallRot.z) {
					// An axis passes when its value lies between mFallRot and 360 minus it; with
					// mFallRot.x 30, an x of 30 to 330 passes.
					mCollider [i].isTrigger = true;
					mTarget [i].STATE_DROP ();
				}
			}
		}
	}
}
