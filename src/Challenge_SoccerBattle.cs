/*
 * Drives the enemy erasers of the soccer stage: each one shoots straight at the ball, waits until
 * it stops, then shoots again after a random delay. Nothing runs before game start, or after
 * finish, clear or failure. Enemies stay in standby until the player's eraser leaves standby. All
 * of them then get a zero delay, so they fire together. Per-enemy arrays for delay, shot state and
 * freeze are sized in Awake to match mEnemy.
 */
using UnityEngine;

public class Challenge_SoccerBattle : MonoBehaviour {
	[SerializeField]
	private Challenge_Enemy[] mEnemy;
	[SerializeField]
	[Header("ボール")]
	private GameObject mBall;
	[Header("敵遅延")]
	[SerializeField]
	private Vector2 DELAY_TIME;

	private float[] mDelayTime;									// 攻撃する時間

	[SerializeField]
	private float ENEMY_ERROR = 5f;								// 誤差角度
	private float ENEMY_DIR_TILT;								// 誤差角度(ラジアン式)
	private bool[] mIsShot;										// 0=発射OK　or　1=発射済み
	private bool[] mFreezeFlg;
	private bool mIsStanby = false;

	void Awake () {
		ENEMY_DIR_TILT = Mathf.Deg2Rad * ENEMY_ERROR;
		for(int i = 0; i < mEnemy.Length; i++) {
			mEnemy[i].STATE_STOP_CHECK();
		}

		mDelayTime = new float[mEnemy.Length];
		mIsShot = new bool[mEnemy.Length];
		mFreezeFlg = new bool[mEnemy.Length];
		for(int i = 0; i < mDelayTime.Length; i++) {
			mDelayTime[i] = Random.Range(2f, 3.5f);
		}
		mIsStanby = true;
	}

	void Update () {
		if(!SingletonCustom<Challenge_PlayerManager>.Instance.GetGameStartFlg()
		   || SingletonCustom<Challenge_PlayerManager>.Instance.GetFinishFlg()
		   || SingletonCustom<Challenge_StageManager>.Instance.IsGameClear()
		   || SingletonCustom<Challenge_StageManager>.Instance.IsGameFailed()
		   || SingletonCustom<Challenge_StageManager>.Instance.IsGameOnceFaile()) {
			return;
		}

		if(mIsStanby) {
			if(SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser().IsStandby() == false) {
				mIsStanby = false;
				for(int i = 0; i < mEnemy.Length; i++) {
					mDelayTime[i] = 0;
				}
			}
			return;
		}

		for(int i = 0; i < mEnemy.Length; i++) {

			if(mDelayTime[i] > 0) {
				mDelayTime[i] -= Time.deltaTime;
				// Each enemy waits on its own timer; the others go on.
				continue;
			}
			if(mIsShot[i] == false) {

				//当たり角度の誤差計算
				CalcManager.mCalcFloat = mEnemy[i].GetShootPower() / 17f;
				CalcManager.mCalcVector3 = Vector3.Normalize(mBall.transform.position - mEnemy[i].transform.position) * CalcManager.mCalcFloat;

				//ここからz軸回転の計算
				Vector3 setVec = CalcManager.mCalcVector3;
				CalcManager.mCalcFloat = 0;
				setVec.x = CalcManager.mCalcVector3.x * Mathf.Cos(CalcManager.mCalcFloat) - CalcManager.mCalcVector3.z * Mathf.Sin(CalcManager.mCalcFloat);
				setVec.z = CalcManager.mCalcVector3.x * Mathf.Sin(CalcManager.mCalcFloat) + CalcManager.mCalcVector3.z * Mathf.Cos(CalcManager.mCalcFloat);//回転
				setVec.y = 0;//高さ設定なし

				//設定したいスピードに修正
				mEnemy[i].rigidbody.velocity = setVec;
				
				//スピン掛ける
				CalcManager.mCalcVector3.y = CalcManager.Length(CalcManager.mVector3Zero, setVec);
				CalcManager.mCalcVector3.x = 0;
				CalcManager.mCalcVector3.z = 0;
				mEnemy[i].rigidbody.angularVelocity = CalcManager.mCalcVector3 * -4.0f;

				mEnemy[i].STATE_STOP_CHECK();
				mIsShot[i] = true;
			}

			// Once the enemy reports stopped, it draws a new wait between DELAY_TIME.x and
			// DELAY_TIME.y and is ready to shoot again.
			if(mEnemy[i].IsStop()) {
				mDelayTime[i] = Random.Range(DELAY_TIME.x, DELAY_TIME.y);
				mIsShot[i] = false;
			}
		}
	}
}
