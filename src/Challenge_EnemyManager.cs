/*
 * Runs turn-based shots for a set of enemy erasers against the player. Once the game has started
 * and is neither cleared nor failed, it waits until the player's eraser and every standing enemy
 * are still, then has the current enemy shoot once with a small random tilt. When that enemy stops
 * or drops, it reports the end of the enemy turn to the stage manager and moves on to the next
 * enemy that has not dropped. A freeze flag or an unmet move condition holds shots back.
 */
using UnityEngine;
using RMC.PerformOrder;

/// <summary>
/// チャレンジ敵マネージャ―クラス.
/// </summary>
public class Challenge_EnemyManager : SingletonCustom<Challenge_EnemyManager> {

	/// <summary>
	/// エネミー配列.
	/// </summary>
	[SerializeField, Header("敵オブジェクト")]
	private Challenge_Enemy[] mEnemy;

	/// <summary>
	/// ターゲット配列.
	/// </summary>
	[SerializeField, Header("ターゲット")]
	private Challenge_Object[] mTarget;

	/// <summary>
	/// エネミー移行No.
	/// </summary>
	private int mEnemyMoveNo;

	/// <summary>
	/// エネミーのずれ角度.
	/// </summary>
	[SerializeField]
	private float ENEMY_ERROR = 5.0f;	//5°.

	/// <summary>
	/// エネミーのずれ角度ラジアン.
	/// </summary>
	private float ENEMY_DIR_TILT;

	/// <summary>
	/// 射出フラグ.
	/// </summary>
	private bool mShotFlg;

	/// <summary>
	/// 凍結フラグ.
	/// </summary>
	private bool mFreezeFlg;

	/// <summary>
	/// 回転威力調整.
	/// </summary>
	[SerializeField, Header("回転威力調整")]
	private bool ROT_ADJUST;

	/// <summary>
	/// 条件移動調整.
	/// </summary>
	[SerializeField, Header("条件付き移動開始")]
	private bool MOVE_CONDITIONS;

	/// <summary>
	/// 停止している状態を処理を開始する？.
	/// </summary>
	[SerializeField,Header("オブジェクト停止時をまつ")]
	private bool IS_WAIT_OBJ_STOP;

	/// <summary>
	/// 条件移動.
	/// </summary>
	bool isMoveConditions = true;

	/// <summary>
	/// 初期処理.
	/// </summary>
	void Awake() {

		// Degrees to radians: the default 5 gives about 0.087 rad, which bounds the random shot
		// tilt.
		ENEMY_DIR_TILT = (Mathf.PI / 180) * ENEMY_ERROR;

		for (int i = 0; i < mEnemy.Length; i++) {
			mEnemy [i].STATE_STOP_CHECK ();
		}

		mEnemyMoveNo = 0;
	}

	/// <summary>
	/// 更新処理.
	/// </summary>
	void Update() {


		//ゲームスタート時間になっていない場合.
		if (SingletonCustom<Challenge_PlayerManager>.Instance.GetGameStartFlg()==false||

			//ゲーム失敗 or ゲームクリアなら以下の処理は行わない.
			SingletonCustom<Challenge_StageManager>.Instance.IsGameFailed()||SingletonCustom<Challenge_StageManager>.Instance.IsGameClear()||	SingletonCustom<Challenge_StageManager>.Instance.IsGameOnceFaile()) {

			return;
		}

		//フリーズフラグが立っていたら射出しない.
		if(mFreezeFlg){
			// While frozen, the enemy turn is reported as finished and any pending shot is
			// dropped.
			SingletonCustom<Challenge_StageManager>.Instance.SetEnemyStopFlg (true);
			mShotFlg = false;
		}else if(SingletonCustom<Challenge_StageManager>.Instance.IsEnemy()         	//エネミーがいて.
			&&SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(-1).IsStop()//プレイヤーが停止状態で.
			&&IsAllEnemyStop()                                                       	//全てのエネミーが停止していて.
			&& SingletonCustom<Challenge_StageManager>.Instance.IsEnemyStop() == false  //エネミーが停止していないなら.
		){
			//オブジェクトが停止している場合.
			if(IS_WAIT_OBJ_STOP == false || SingletonCustom<Challenge_StageManager>.Instance.IsAllStop()){

				//まだ射出していなくて、エネミーダウン中ではない場合.
				if (mShotFlg == false && mEnemy [mEnemyMoveNo].IsDrop() == false) {

					//条件が合っていない場合.
					if (MOVE_CONDITIONS == false || isMoveConditions==false) {

						Debug.Log ("弾く");

						// CalcManager's fields are shared scratch values that are overwritten step
						// by step below; a shoot power of 170 gives a speed of 10.
						CalcManager.mCalcFloat = mEnemy [mEnemyMoveNo].GetShootPower () / 17.0f;  //威力調整.
						if (mTarget.Length > 0) {
							// Random.Range with ints excludes the upper bound, so any index in
							// mTarget can be picked.
							CalcManager.mCalcVector3 = Vector3.Normalize (mTarget [Random.Range (0, mTarget.Length)].transform.position - mEnemy [mEnemyMoveNo].transform.position) * CalcManager.mCalcFloat;
						} else {
							CalcManager.mCalcVector3 = Vector3.Normalize (SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser (-1).transform.position - mEnemy [mEnemyMoveNo].transform.position) * CalcManager.mCalcFloat;
						}

						Vector3 mVec = CalcManager.mCalcVector3;

						// Rotates the aim about the Y axis by a random angle within the tilt while
						// keeping its XZ length; the vertical part is then dropped so the shot
						// stays flat.
						CalcManager.mCalcFloat = Random.Range (-ENEMY_DIR_TILT, ENEMY_DIR_TILT);
						mVec.x = CalcManager.mCalcVector3.x * Mathf.Cos (CalcManager.mCalcFloat) - CalcManager.mCalcVector3.z * Mathf.Sin (CalcManager.mCalcFloat);
						mVec.z = CalcManager.mCalcVector3.x * Mathf.Sin (CalcManager.mCalcFloat) + CalcManager.mCalcVector3.z * Mathf.Cos (CalcManager.mCalcFloat);
						mVec.y = 0;		//縦成分は0にしておく

						//射出.
						mEnemy [mEnemyMoveNo].rigidbody.velocity = mVec;

						//回転方向の反量.
						CalcManager.mCalcVector3.y = CalcManager.Length (CalcManager.mVector3Zero, mVec);
						CalcManager.mCalcVector3.x = 0;		//横成分は0にしておく
						CalcManager.mCalcVector3.z = 0;		//縦成分は0にしておく

						//回転威力調整してから設定する場合.
						if (ROT_ADJUST) {
							CalcManager.mCalcVector3.y *= mEnemy [mEnemyMoveNo].GetRotPower ();
						}

						// Spin about Y is the shot speed times -4: speed 10 gives -40. When
						// ROT_ADJUST is set, the speed is first scaled by the enemy's rotation
						// power.
						mEnemy [mEnemyMoveNo].rigidbody.angularVelocity = CalcManager.mCalcVector3 * -4;
					}

					// This is also reached when the move condition blocks the shot, so the turn
					// counts as taken even though no velocity was set.
					mEnemy [mEnemyMoveNo].STATE_STOP_CHECK ();
					mShotFlg = true;
				}

				//止まっているか、落ちていたら.
				if (mEnemy [mEnemyMoveNo].IsStop () || mEnemy [mEnemyMoveNo].IsDrop ()) {
					Debug.Log ("ターン切り替え");
					// One knocked off before its turn (it has not shot) hands the turn on to the
					// next standing enemy instead of ending it.
					SingletonCustom<Challenge_StageManager>.Instance.SetEnemyStopFlg (mShotFlg || IsAllEnemyDestroy ());
					mShotFlg = false;
					// The do-while wraps with modulo and ends because at least one enemy is still
					// standing. With three enemies, current enemy 2 and enemy 0 dropped, the next
					// enemy is 1.
					if (IsAllEnemyDestroy () == false) {
						do {
							mEnemyMoveNo = (mEnemyMoveNo + 1) % mEnemy.Length;
						} while (mEnemy [mEnemyMoveNo].IsDrop ());
					}
				}
			}
		}

		//エネミーのターンでもエネミーがstop&&プレイヤーが落ちた場合.
		if (SingletonCustom<Challenge_StageManager>.Instance.IsEnemyStop() == false && SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser (-1).IsDrop () == true) {
			// This runs even on frames where no shot logic ran: a player eraser that drops before
			// the enemy turn ends counts as a single failure.
			SingletonCustom<Challenge_StageManager>.Instance.SetGameOnceFailed (true);
		}
	}

	/// <summary>
	/// ALLエネミーが落ちたか確認.
	/// </summary>
	/// <returns><c>true</c>, 通過, <c>false</c> 通過していない.</returns>
	public bool IsAllEnemyDestroy(){
		
		for (int i = 0; i < mEnemy.Length; i++) {
			if (mEnemy [i].IsDrop () == false) {
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// ALLエネミーが停止状態か確認.
	/// </summary>
	/// <returns><c>true</c>, 通過, <c>false</c> 通過していない.</returns>
	public bool IsAllEnemyStop(){
		
		for (int i = 0; i < mEnemy.Length; i++) {
			// Dropped enemies count as stopped, so they never hold up the next turn.
			if (mEnemy [i].IsStop () == false && mEnemy [i].IsDrop () == false) {
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// 凍結フラグを設定.
	/// </summary>
	public void SetFreezeFlg(bool _flg){
		mFreezeFlg = _flg;
	}

	/// <summary>
	/// トリガー処理.
	/// </summary>
	/// <param name="_col">コライダー</param>
	public void OnTriggerEnter(Collider _col){

		//プレイヤーに当たったら.
		if (_col.tag == Challenge_Data.TAG_PLAYER) {

			// Nothing here sets isMoveConditions back to true, so once the player has touched this
			// trigger every later turn shoots.
			Debug.Log ("isMoveConditions = false;");

			//射出許可フラグをオフにする。
			isMoveConditions = false;
		}
	}
}
