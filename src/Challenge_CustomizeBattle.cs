/*
 * Runs a battle against enemy erasers, built from saved custom data when it exists or taken from
 * preplaced ones otherwise. Each frame the stage clears once all enemies have dropped. On the
 * enemy's turn, with everyone stopped, the current enemy is shot toward the player's eraser with a
 * small random aim error. When it stops or drops, the enemy-stop flag is set and the index moves
 * to the next enemy still in play. CreateCustomEraser assembles an eraser from prefab parts.
 */
using UnityEngine;

public class Challenge_CustomizeBattle : MonoBehaviour
{
		//敵と戦う　敵も自作自演で装飾する
	
		[SerializeField]
		private Challenge_Enemy[] mPreCustomize;
		private Challenge_Enemy[] mEnemy;

		/// <summary>
		/// Index into mEnemy of the enemy that shoots next. It wraps around and skips dropped
		/// enemies.
		/// </summary>
		private int mEnemyMoveNo;

		/// <summary>
		/// Maximum aim error in degrees on either side of the line to the player. Awake converts it
		/// to radians in ENEMY_DIR_TILT, so 5 becomes about 0.087.
		/// </summary>
		[SerializeField]
		private float ENEMY_ERROR = 5.0f;

		//敵の行動決定ベクトル
		private float ENEMY_DIR_TILT;

		//射出したかしていないか
		private bool mShotFlg;

		//時間停止フラグ
		private bool mFreezeFlg;

		[Header("回転威力調整")]
		[SerializeField]
		private bool ROT_ADJUST;

		//=====================================
		//プレイヤー機
		//=====================================
		[SerializeField]
		private Challenge_Enemy baseCustomEraserPrefab;

		[SerializeField]
		private CustomObject[] customEraserObject;

		void Awake ()
		{
				ENEMY_DIR_TILT = Mathf.Deg2Rad * ENEMY_ERROR;

				string customData = CustomDataManager.GetCustomEraserData (CustomDataManager.ERASER_FIRST_NO);
	
				// A null or empty string means there is no saved eraser, so the preplaced enemies
				// are used.
				if (customData != null && customData != string.Empty) {
						mEnemy = new Challenge_Enemy[1];
						// The single enemy is built at this object's pose, centered and with
						// colliders enabled, then parented here and given the stored mass.
						mEnemy[0] = CreateCustomEraser (CustomDataManager.ConvertCustomEraserData (customData), transform.position, transform.rotation, true, true);
						mEnemy[0].transform.parent = transform;
						mEnemy[0].rigidbody.mass = PuckStatusManager.GetPuckStatus (CustomDataManager.ERASER_FIRST_NO).mMass;
				} else {
						mEnemy = mPreCustomize;
						for (int i = 0; i < mEnemy.Length; i++) {
								mEnemy[i].gameObject.SetActive (true);
						}
				}

				for (int i = 0; i < mEnemy.Length; i++) {
						mEnemy [i].STATE_STOP_CHECK ();
				}

				mEnemyMoveNo = 0;
		}

		void Update ()
		{
				//全滅した場合ゲームクリアフラグをtrue
				if (IsAllEnemyDestroy ()) {
						SingletonCustom<Challenge_StageManager>.Instance.SetGameClear (true);
						return;
				}

				// While frozen, the enemy-stop flag is held set and any pending shot is cancelled,
				// so the shooting branch never runs.
				if (mFreezeFlg) {
						SingletonCustom<Challenge_StageManager>.Instance.SetEnemyStopFlg (true);
						mShotFlg = false;
				} else {
								// The enemy moves only on its turn, after the player's eraser and
								// every enemy have stopped (dropped enemies count as stopped), and
								// while the enemy-stop flag is clear.
								if (SingletonCustom<Challenge_StageManager>.Instance.IsEnemy () && SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser (-1).IsStop () 
								    && IsAllEnemyStop () && !SingletonCustom<Challenge_StageManager>.Instance.IsEnemyStop ()) {
				Debug.Log ("敵が移動可能の場合");

										//シュートしていなければ行う
				if (!mShotFlg) {
										Debug.Log ("弾く");
										// Shot speed is the shoot power divided by 17, so a power
										// of 34 gives 2.
										CalcManager.mCalcFloat = (mEnemy[mEnemyMoveNo].GetShootPower() / 17);

				CalcManager.mCalcVector3 = Vector3.Normalize (SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser (-1).transform.position - mEnemy [mEnemyMoveNo].transform.position) * CalcManager.mCalcFloat;

					UnityEngine.Vector3 directionPos = CalcManager.mCalcVector3;
					CalcManager.mCalcFloat = UnityEngine.Random.Range (-ENEMY_DIR_TILT, ENEMY_DIR_TILT);
					// Rotates the aim about Y by the random angle. With speed 2 along +Z and an
					// angle of 5 degrees, x becomes about -0.174 and z about 1.992.
					directionPos.x = (CalcManager.mCalcVector3.x * UnityEngine.Mathf.Cos (CalcManager.mCalcFloat) - CalcManager.mCalcVector3.z * UnityEngine.Mathf.Sin (CalcManager.mCalcFloat));
					directionPos.z = (CalcManager.mCalcVector3.x * UnityEngine.Mathf.Sin (CalcManager.mCalcFloat) + CalcManager.mCalcVector3.z * UnityEngine.Mathf.Cos (CalcManager.mCalcFloat));
					directionPos.y = 0;

					mEnemy [mEnemyMoveNo].rigidbody.velocity = directionPos;

					//測定値
					CalcManager.mCalcVector3.y = CalcManager.Length (CalcManager.mVector3Zero, 
					                                                 directionPos);

									CalcManager.mCalcVector3.x = 0.0f;
									CalcManager.mCalcVector3.z = 0.0f;

				if (ROT_ADJUST) {
									CalcManager.mCalcVector3.y *= mEnemy [mEnemyMoveNo].GetRotPower ();
								}

				// The spin is four times the horizontal shot speed, in the opposite sense. Speed 2
				// with no adjustment gives an angular velocity of (0, -8, 0).
				mEnemy [mEnemyMoveNo].rigidbody.angularVelocity = CalcManager.mCalcVector3 * -4;
										mEnemy [mEnemyMoveNo].STATE_STOP_CHECK ();
										mShotFlg = true;
								}
				
				if (mEnemy [mEnemyMoveNo].IsStop () || mEnemy [mEnemyMoveNo].IsDrop ()) {
						Debug.Log ("ターン切り替え");
						
						SingletonCustom<Challenge_StageManager>.Instance.SetEnemyStopFlg (true);
						
						mShotFlg = false;//ターン切り替え
						// This guard is needed because the loop below ends only when it finds an
						// enemy that has not dropped. With three enemies, current index 2 and
						// enemy 0 dropped, the index moves to 0 and then to 1.
						if (!IsAllEnemyDestroy ()) {
								do {
										mEnemyMoveNo = (mEnemyMoveNo + 1) % mEnemy.Length;
								} while(mEnemy [mEnemyMoveNo].IsDrop ());
						}
				}
				}
			}

				// Checked every frame, including while frozen, but skipped once every enemy has
				// dropped because of the early return.
				if (!SingletonCustom<Challenge_StageManager>.Instance.IsEnemyStop () && SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser (-1).IsDrop ()) {
						SingletonCustom<Challenge_StageManager>.Instance.SetGameOnceFailed(true);
				}
		}

		/// <summary>
		/// An empty enemy array counts as all destroyed.
		/// </summary>
		public bool IsAllEnemyDestroy ()
		{
				for (int i = 0; i < mEnemy.Length; i++) {
						if (!mEnemy [i].IsDrop ()) {
								return false;
						}
				}

				return true;
		}

		public bool IsAllEnemyStop(){
				for (int i = 0; i < mEnemy.Length; i++) {
						if (!mEnemy[i].IsStop() && !mEnemy[i].IsDrop()) {
								return false;
						}
				}
				return true;
		}

		public void SetFreezeFlg (bool _flg)
		{
				mFreezeFlg = _flg;
		}

		/**
		 * カスタム消しゴムの生成
		 * @param _data エンジンに渡す消しゴムのデータ
		 * @param _pos 消しゴムを生成するポジション
		 * @param _rot 消しゴムを生成するローテーション
		 * @param _centerFlg センターの調整を使うかどうか
		 * @param _isCollider コライダーの有効、無効
		 */
		public Challenge_Enemy CreateCustomEraser (CustomDataManager.CustomEraserData _data, Vector3 _pos, Quaternion _rot, bool _centerFlg = true, bool _isCollider = true)
		{
				// プレイヤー機のプレハブ生成
				Challenge_Enemy enemy = (Challenge_Enemy)Instantiate (baseCustomEraserPrefab, 
				                                      _pos, 
				                                      _rot);
				
				// カスタム消しゴムが作成された場合
				if (_data.objData != null) {
						// オブジェクトの親を変更
						CustomObject[] tempCustomObject = new CustomObject[_data.objData.Length];
						
						// Each part is instantiated by its objNo, parented to the new eraser, and
						// reset to its saved local position, zero rotation and unit scale before
						// the adjustments below.
						for (int i = 0; i < _data.objData.Length; i ++) {
								
								// オブジェクトのカスタマイズ
								CustomObject temp = (CustomObject)Instantiate (customEraserObject [_data.objData [i].objNo]);
								temp.transform.parent = enemy.gameObject.transform;
								temp.transform.localPosition = _data.objData [i].localPos;
								temp.transform.localEulerAngles = Vector3.zero;
								temp.transform.localScale = Vector3.one;
								
								// コライダー無効
								if (!_isCollider) {
										foreach (Transform child in temp.transform) {
												if (child.GetComponent<MeshCollider> () != null) {
														child.GetComponent<MeshCollider> ().enabled = false;
												}
										}
								}
						
								// 45度に回転させているオブジェクト以外N度回転
								switch (_data.objData [i].rotNo) {
								// A rotNo of 0 to 3 selects quarter turns about Y. Any other value
								// leaves the part unrotated.
								case 0:
										break;
								case 1:
										temp.transform.AddLocalEulerAnglesY (90.0f);
										break;
								case 2:
										temp.transform.AddLocalEulerAnglesY (180.0f);
										break;
								case 3:
										temp.transform.AddLocalEulerAnglesY (270.0f);
										break;
								}
						
								// 壁スキン
								if (_data.objData [i].standNo != 0) {
										if (_data.objData [i].standNo == 1) {
												temp.transform.AddLocalEulerAnglesZ (90.0f);
										}
								
										else if (_data.objData [i].standNo == 2) {
												temp.transform.AddLocalEulerAnglesX (-90.0f);
										}
				
										// オフセット必要なデータ（Y軸方向の回転は除く）
										if (temp.IsStandOffset ()) {
												// オフセット計算 移動方法は回転を考慮に入れず
												float offset = CustomGridManager.TOTAL_GRID_SIZE / CustomGridManager.MAX_GRID_NUM_X / 2.0f;
												// The offset is half of TOTAL_GRID_SIZE divided by
												// MAX_GRID_NUM_X, so a size of 10 over 5 cells moves
												// each direct child down by 1.
												foreach (Transform child in temp.transform) {
														child.AddLocalPositionY (-offset);
												}
										}
								}
						
								// 反転消しゴム対応
								if (_data.objData [i].reverseNo == 1) {
										// 図形以外の場合は上下回転
										if (_data.objData [i].objNo != 3) {
												temp.transform.AddLocalEulerAnglesZ (180.0f);
										} else {
												// 図形の場合
												foreach (Transform child in temp.transform) {
														// For objNo 3, each mesh-collider child turns 180
														// degrees about world X around a point raised by
														// (scaleNo + 2.5) / 2 cells. A scaleNo of 1 raises
														// the point by 1.75 cells.
														if (child.GetComponent<MeshCollider> ()) {
																Vector3 pos = new Vector3 (child.transform.position.x, 
		                                  child.transform.position.y + (_data.objData [i].scaleNo + 
																					 2.5f) / 2.0f * 
																			(CustomGridManager.TOTAL_GRID_SIZE / 
																				CustomGridManager.MAX_GRID_NUM_X), 
		                                  child.transform.position.z);
																child.RotateAround (pos, new Vector3 (1, 0, 0), 180);
														}
												}
										}
								}
						
								// 図形の場合
								if (_data.objData [i].scaleNo > 0) {
										if (_data.objData [i].objNo == 3) {
												// The per-axis step is the scale ratio divided by
												// the element count. An axis whose count is zero or
												// less keeps that count as its step. The step is
												// then applied scaleNo times.
												Vector3 scale = temp.GetElementNum ();
												if (scale.x > 0) {
														scale.x = 1.0f / temp.GetElementNum ().x * temp.GetScaleRatio ().x;
												}
												if (scale.y > 0) {
														scale.y = 1.0f / temp.GetElementNum ().y * temp.GetScaleRatio ().y;
												}
												if (scale.z > 0) {
														scale.z = 1.0f / temp.GetElementNum ().z * temp.GetScaleRatio ().z;
												}
												for (int j = 0; j < _data.objData [i].scaleNo; j ++) {
														foreach (Transform child in temp.transform) {
																if (child.GetComponent<MeshCollider> ()) {
																		child.AddLocalScale (scale.x, scale.y, scale.z);
																}
														}
												}
										}
								}
								if (_data.colorNo != 0) {
										temp.ChangeColor (_data.colorNo);
								}
								tempCustomObject [i] = temp;
						}
				
						if (_centerFlg) {
								// 本体と中身の調整
								for (int i = 0; i < tempCustomObject.Length; i++) {
										// centerPos is a 2D offset: its x shifts each part's local
										// X and its y shifts each part's local Z.
										tempCustomObject [i].transform.SetLocalPositionX (tempCustomObject [i].transform.localPosition.x + _data.centerPos.x);
										tempCustomObject [i].transform.SetLocalPositionZ (tempCustomObject [i].transform.localPosition.z + _data.centerPos.y);
								}
						}
				}
				// When objData is null, the bare prefab instance is returned unchanged.
				return enemy;
		}
}
