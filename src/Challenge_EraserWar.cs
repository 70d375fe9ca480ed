/*
 * Runs timed attacks by groups of enemy erasers against the player. Each group has one current
 * attacker, and each slot of the group keeps its own countdown. Whenever a countdown reaches zero,
 * the current attacker shoots at the player with a small random tilt and the role passes to the
 * next eraser in the group. The game-state gate matches the enemy manager's, and erasers that have
 * dropped or are still settling pause their countdown.
 */
using UnityEngine;

/// <summary>
/// チャレンジEW.
/// </summary>
public class Challenge_EraserWar : MonoBehaviour {

	/// <summary>
	/// バトルエレイザー構造体.
	/// </summary>
	[System.Serializable]
	public struct BATTLE_ERASER {
		public Challenge_Enemy[] mEraser;
		//止まってるかチェック.
		public void STATE_STOP_CHECK() {
			for (int i = 0; i < mEraser.Length; i++) {
				mEraser[i].STATE_STOP_CHECK ();
			}
		}
	}

	/// <summary>
	/// バトル用のリスト.
	/// </summary>
	[SerializeField]
	private BATTLE_ERASER[] mBattleEraserList;

	/// <summary>
	/// 攻撃するケシゴムNo.
	/// </summary>
	private int[] mAtaackEraserNo;

	/// <summary>
	/// 攻撃間隔.
	/// </summary>
	private float ATTACK_INTERVAL = 3.0f;

	/// <summary>
	/// 攻撃間隔時間.
	/// </summary>
	private float[,] mAtaackInterval;

	/// <summary>
	/// エネミーのずれ角度.
	/// </summary>
	[SerializeField]
	private float ENEMY_ERROR = 5.0f;	//5°.

	/// <summary>
	/// エネミーのずれ角度ラジアン.
	/// </summary>
	private float ENEMY_DIR_TILT;


	void Start () {

		ENEMY_DIR_TILT = (Mathf.PI/180)*ENEMY_ERROR;

		//攻撃するケシゴムNo配列.
		mAtaackEraserNo = new int[mBattleEraserList.Length];

		//攻撃間隔配列.
		mAtaackInterval = new float[mBattleEraserList.Length,2];

		//ランダムな値にセットしておく.
		for (int i = 0; i < mAtaackEraserNo.Length; i++) {
			// Random.Range(0, 2) yields 0 or 1, so the first attacker is one of the group's first
			// two erasers.
			mAtaackEraserNo [i] = Random.Range (0, 2);
		}

		//ランダムな位置にそれぞれ間隔を分けておく.
		for (int i = 0; i < mAtaackEraserNo.Length; i++) {
			for (int j = 0; j < 2; j++) {
				// Staggered starts: group 0 fires at 0.5 and 1.5 s and group 1 at 1.5 and 2.5 s,
				// so the shots do not all come at once at the start.
				mAtaackInterval[i,j] = 0.5f+(i+j);
			}
		}

		//停止確認.
		for (int i = 0; i < mBattleEraserList.Length; i++) {
			for (int j = 0; j < mBattleEraserList [i].mEraser.Length; j++) {
				mBattleEraserList [i].mEraser [j].STATE_STOP_CHECK ();
			}
		}
	}
	
	void Update () {

		//ゲームスタート時間になっていない場合.
		if (SingletonCustom<Challenge_PlayerManager>.Instance.GetGameStartFlg()==false||

			//ゲーム失敗 or ゲームクリアなら以下の処理は行わない.
			SingletonCustom<Challenge_StageManager>.Instance.IsGameFailed()||SingletonCustom<Challenge_StageManager>.Instance.IsGameClear()||	SingletonCustom<Challenge_StageManager>.Instance.IsGameOnceFaile()) {

			return;
		}

		//戦闘中.
		for (int i = 0; i < mBattleEraserList.Length; i++) {
			//片方のケシゴムが落ちているか停止中なら探索しない.
			for (int j = 0; j < mBattleEraserList [i].mEraser.Length; j++) {

				//落ちているか、停止中ならやめる.
				if (mBattleEraserList [i].mEraser [j].IsDrop () || mBattleEraserList [i].mEraser [j].IsStopCheck () || mBattleEraserList [i].mEraser [mAtaackEraserNo [i]].IsDrop ()) {
					// Erasers that dropped or are still settling pause their own countdown, and a
					// group whose attacker has dropped stops, so a dropped eraser is never shot.
					continue;
				}

				//攻撃間隔を減らし、時間が来たら射出.
				mAtaackInterval [i, j] -= Time.deltaTime;
				// The slot whose timer ran out triggers the group's current attacker, which need
				// not be eraser j.
				if (mAtaackInterval [i, j] <= 0.0f) {

					// Speed is shoot power over 17, and the aim is always at the player. The spin
					// below is always scaled by rotation power, where the enemy manager makes that
					// adjustment optional.
					CalcManager.mCalcFloat = mBattleEraserList [i].mEraser [mAtaackEraserNo [i]].GetShootPower () / 17.0f;  //威力調整.
					CalcManager.mCalcVector3 = Vector3.Normalize (SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(-1).transform.position - mBattleEraserList [i].mEraser [mAtaackEraserNo [i]].transform.position) * CalcManager.mCalcFloat;

					Vector3 mVec = CalcManager.mCalcVector3;

					//射出方向のずれ.
					//ずれを計上.
					CalcManager.mCalcFloat = Random.Range (-ENEMY_DIR_TILT, ENEMY_DIR_TILT);
					mVec.x = CalcManager.mCalcVector3.x * Mathf.Cos (CalcManager.mCalcFloat) - CalcManager.mCalcVector3.z * Mathf.Sin (CalcManager.mCalcFloat);
					mVec.z = CalcManager.mCalcVector3.x * Mathf.Sin (CalcManager.mCalcFloat) + CalcManager.mCalcVector3.z * Mathf.Cos (CalcManager.mCalcFloat);
					mVec.y = 0;		//縦成分は0にしておく

					//射出.
					mBattleEraserList [i].mEraser [mAtaackEraserNo [i]].GetComponent<Rigidbody> ().velocity = mVec;

					//回転方向の反量.
					CalcManager.mCalcVector3.y = CalcManager.Length (CalcManager.mVector3Zero, mVec) * mBattleEraserList [i].mEraser [mAtaackEraserNo [i]].GetRotPower();
					CalcManager.mCalcVector3.x = 0;		//横成分は0にしておく
					CalcManager.mCalcVector3.z = 0;		//縦成分は0にしておく
					mBattleEraserList [i].mEraser [mAtaackEraserNo [i]].GetComponent<Rigidbody> ().angularVelocity = (CalcManager.mCalcVector3 * -4);

					//撃ったケシゴム残停止.
					mBattleEraserList [i].mEraser [mAtaackEraserNo [i]].STATE_STOP_CHECK ();

					//撃ったケシゴム交代.
					mAtaackEraserNo [i] = (mAtaackEraserNo [i] + 1) % mBattleEraserList [i].mEraser.Length;
					// The attacker index wraps with modulo, and then every eraser in the group
					// gets the stop check, not only the one that shot.
					mBattleEraserList[i].STATE_STOP_CHECK ();


					//攻撃間隔値を再設定.
					mAtaackInterval [i, j] = ATTACK_INTERVAL;
				}
			}
		}
	}
}
