/*
 * Launches one preset object a single time: once the game has started and a delay has passed, it
 * optionally reparents the object, activates it and sets its velocity.
 */
using UnityEngine;

//! @class Challenge_LaunchingPad
//! @brief 射出台用スクリプト
public class Challenge_LaunchingPad : MonoBehaviour
{
	[SerializeField]
	private GameObject mObject;						//! 射出オブジェクト
	[SerializeField][Header("まっすぐ狙う")]
	private bool IS_STRAIGHT_SHOT;              //! 強制まっすぐ
	[SerializeField]
	private float SHOT_DELAY;						//! 射出間隔
	[SerializeField]
	private float SHOT_DELAY_RANGE;					//! 射出間隔ランダム
	[SerializeField]
	private Vector3 MOVE_POWER;						//! 射出力
	
	[SerializeField]
	private Transform shotParent;

	private bool mShotFlg;							//! 射出処理開始フラグ
	private float mTime;
	
	private void Awake()
	{
		mTime = 0;
		mShotFlg = false;
		
		// Each pad jitters its delay once, e.g. 2 with range 0.5 gives a value between 1.5 and
		// 2.5.
		SHOT_DELAY += Random.Range(-SHOT_DELAY_RANGE, SHOT_DELAY_RANGE);
	}
	
	private void Update()
	{
		if (!mShotFlg && SingletonCustom<Challenge_PlayerManager>.Instance.GetGameStartFlg())
		{
			mTime += Time.deltaTime;
			if (mTime >= SHOT_DELAY)
			{
				if (shotParent != null) {
					mObject.transform.parent = shotParent;
				}
				
				mObject.SetActive(true);
				
                if (IS_STRAIGHT_SHOT)
                {
					// Straight shots keep the power's length but point it along this pad's forward
					// axis; otherwise MOVE_POWER is used as the velocity unchanged.
					mObject.rigidbody.velocity = transform.forward * MOVE_POWER.magnitude;
                }
                else
                {
					mObject.rigidbody.velocity = MOVE_POWER;
                }
				
                mShotFlg = true;
			}
		}
	}
}
