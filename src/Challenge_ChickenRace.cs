/*
 * Runs a one-shot race against an enemy car. The car is launched once the player's eraser passes
 * IsStopCheck, and the result is decided once that eraser passes IsStopDecision. A dropped car
 * clears the stage. A stopped car is compared with the player by two capsule casts along -Z, and
 * the nearer hit decides between failure and clear. CalcManager.mCalcVector3 is a shared scratch
 * vector, so each component is written just before it is used.
 */
using UnityEngine;

public class Challenge_ChickenRace : MonoBehaviour
{
		[Header("敵の車")]
		[SerializeField]
		private Challenge_Object enemyCar;
		/// <summary>
		/// Set on launch and never cleared here, so the car is launched at most once.
		/// </summary>
		private bool isShot;
		private RaycastHit carLengthCheck;
		private float playerLength;

	    [Header("プレイヤーレイヤーマスク")]
		[SerializeField]
		private LayerMask playerLayerMask;
		[Header("敵レイヤーマスク")]
		[SerializeField]
		private LayerMask enemyLayerMask;

		void Start(){
				
		}

		void Update ()
		{

				// Once either result is set, nothing below runs again.
				if (SingletonCustom<Challenge_StageManager>.Instance.IsGameFailed ()
						|| SingletonCustom<Challenge_StageManager>.Instance.IsGameClear ()) {
					return;
				}

				if (!isShot) {
						if (SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser (-1).IsStopCheck ()) {
								isShot = true;
								CalcManager.mCalcVector3.x = 0f;
								CalcManager.mCalcVector3.y = 0f;
								CalcManager.mCalcVector3.z = 8.5f;
								enemyCar.rigidbody.velocity = CalcManager.mCalcVector3;
								CalcManager.mCalcVector3.x = 0f;
								CalcManager.mCalcVector3.y = 45f;
								CalcManager.mCalcVector3.z = 0f;
								enemyCar.rigidbody.angularVelocity = CalcManager.mCalcVector3;
								enemyCar.STATE_STOP_CHECK ();
						}
				}
				
				if (SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(-1).IsStopDecision ()) {
						if (enemyCar.IsDrop ()) {
								SingletonCustom<Challenge_StageManager>.Instance.SetGameClear (true);
						} else if (enemyCar.IsStop ()) {
								CalcManager.mCalcVector3.x = SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(-1).transform.position.x;
								CalcManager.mCalcVector3.y = transform.position.y;
								CalcManager.mCalcVector3.z = transform.position.z;
								// Sweeps a capsule 1 unit wide along -Z up to 10 units from this
								// object's line at the player's X; a player it does not reach is
								// counted the whole 10 units away.
								playerLength = 10f;
								if (Physics.CapsuleCast (CalcManager.mCalcVector3 + Vector3.left, CalcManager.mCalcVector3 + Vector3.right, 0.5f, Vector3.back, out carLengthCheck, 10f, playerLayerMask)) {
										playerLength = CalcManager.Length (CalcManager.mCalcVector3, carLengthCheck.point);
								}

										// The enemy cast starts from this object's Y and Z as
										// before, but at the car's X, so both distances use the
										// same reference line.
										CalcManager.mCalcVector3.x = enemyCar.transform.position.x;
										CalcManager.mCalcVector3.y = transform.position.y;
										CalcManager.mCalcVector3.z = transform.position.z;

								if (Physics.CapsuleCast (CalcManager.mCalcVector3 + Vector3.left, CalcManager.mCalcVector3 + Vector3.right, 0.5f, Vector3.back, out carLengthCheck, 10f, enemyLayerMask)) {
				
										// If the enemy cast hits nothing, neither result is set
										// and the check repeats next frame. An equal distance
										// clears the stage.
										if (CalcManager.Length (CalcManager.mCalcVector3, carLengthCheck.point) < playerLength) {
												Debug.Log ("失敗");
												SingletonCustom<Challenge_StageManager>.Instance.SetGameFailed (true);
										} else {
												SingletonCustom<Challenge_StageManager>.Instance.SetGameClear (true);
										}
								
								}
						}
				}
		}

}
