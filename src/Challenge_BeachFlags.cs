/*
 * Drives one enemy eraser that keeps shooting itself toward a flag while a round is running.
 * Update does nothing until the game has started and while any finish, clear or fail flag is set.
 * Otherwise it counts DELAY_TIME down, and at zero it sets the enemy's velocity toward the flag
 * once, guarded by mIsShot, then puts the enemy in its stop-check state. When the enemy reports
 * stopped, a random delay of 0.25 to 0.5 seconds starts and the next shot is armed.
 */
using UnityEngine;

public class Challenge_BeachFlags : MonoBehaviour
{
	[SerializeField]
    [Header("敵オブジェクト")]
    private Challenge_Enemy mEnemy;
	[Header("フラッグ")]
	[SerializeField]
	private GameObject mFlag;
	//発射までの遅延
	[SerializeField]
	[Header("敵遅延")]
	private float DELAY_TIME;
	//遅延の終了
	private bool mIsShot;

    void Start()
    {
		mEnemy.STATE_STOP_CHECK ();
		mIsShot = false;
	}

	void Update(){
		//ゲームを開始していない、クリアor失敗している場合抜ける終了判定が終わっているなら無視
		if (!SingletonCustom<Challenge_PlayerManager>.Instance.GetGameStartFlg()
		    || SingletonCustom<Challenge_PlayerManager>.Instance.GetFinishFlg()
		    || SingletonCustom<Challenge_StageManager>.Instance.IsGameClear()
		    || SingletonCustom<Challenge_StageManager>.Instance.IsGameFailed()
			|| SingletonCustom<Challenge_StageManager>.Instance.IsGameOnceFaile()) {
			return;
		}

		//一定時間待つ
		if (DELAY_TIME > 0) {
			DELAY_TIME -= Time.deltaTime;
			return;
		}
		
		if (!mIsShot) {
			//力を代入
			CalcManager.mCalcFloat = mEnemy.GetShootPower () / 17.0f;
			CalcManager.mCalcVector3 = Vector3.Normalize(mFlag.transform.position - mEnemy.transform.position) * CalcManager.mCalcFloat;
			//力を変数に格納
			Vector3 target = CalcManager.mCalcVector3;
			//角度を回転させて代入
			CalcManager.mCalcFloat = 0.0f;
			// With the angle set to zero the rotation leaves x and z unchanged, so the shot goes
			// straight at the flag.
			target.x = CalcManager.mCalcVector3.x * Mathf.Cos(CalcManager.mCalcFloat) - CalcManager.mCalcVector3.z * Mathf.Sin(CalcManager.mCalcFloat);
			target.z = CalcManager.mCalcVector3.x * Mathf.Sin(CalcManager.mCalcFloat) + CalcManager.mCalcVector3.z * Mathf.Cos(CalcManager.mCalcFloat);
			target.y = 0;

			//力を加えます
			mEnemy.rigidbody.velocity = target;
			//ベクトルの大きさによって回転を変更する処理
			CalcManager.mCalcVector3.y = CalcManager.Length(CalcManager.mVector3Zero, target);
			CalcManager.mCalcVector3.x = 0.0f;
			CalcManager.mCalcVector3.z = 0.0f;
			// Spin about y is the speed times -4, so faster shots turn faster.
			mEnemy.rigidbody.angularVelocity = CalcManager.mCalcVector3 * -4.0f;
			
			mEnemy.STATE_STOP_CHECK();
			
			mIsShot = true;
		}

		if (mEnemy.IsStop ()) {
			//ランダムで遅延を数値格納
			DELAY_TIME = Random.Range (0.25f, 0.5f);
			mIsShot = false;
		}
	}
}
