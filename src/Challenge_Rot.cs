/*
 * Spins this rigidbody at a fixed angular velocity once START_DERAY seconds have passed. It holds
 * the body still before the game starts (when START_WAIT is set) and after clear or failure.
 */
using UnityEngine;

// 指定数字を回転の加速値に増加させる

public class Challenge_Rot : MonoBehaviour {
	public Vector3 ROT_SPEED;									// 回転の加速値

	[SerializeField]
	private float START_DERAY;									// 動き出すまでの時間
	private float mTime;										// 秒単位を記録
	[SerializeField]
	private bool START_WAIT;									// ゲーム開始まで待つかどうか
	private bool isStart = false;								// 動き出したかどうか
	private Vector3 mCenterOfMass;									// モデル中心座標

	void Start () {
		// Puts the centre of mass at the body's local origin, so the spin turns about that point.
		mCenterOfMass = rigidbody.centerOfMass = Vector3.zero;
	}
	
	void Update () {
		if(START_WAIT && !SingletonCustom<Challenge_PlayerManager>.Instance.GetGameStartFlg())
		{
			rigidbody.angularVelocity = CalcManager.mVector3Zero;
			return;
		}

		if(SingletonCustom<Challenge_StageManager>.Instance.IsGameFailed() || SingletonCustom<Challenge_StageManager>.Instance.IsGameClear())
		{
			rigidbody.angularVelocity = CalcManager.mVector3Zero;
			return;
		}

		// The delay timer only advances while the game is running, since both checks above return
		// first.
		mTime += Time.deltaTime;

		if(mTime >= START_DERAY) {
			if(isStart == false) {
				isStart = true;
				rigidbody.AddTorque(ROT_SPEED.x, ROT_SPEED.y, ROT_SPEED.z);
			}
			// Set every frame after the delay, so the spin stays at ROT_SPEED rather than growing
			// from the torque above.
			rigidbody.angularVelocity = ROT_SPEED;
		}
	}
}
