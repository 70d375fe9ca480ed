/*
 * Scores curling-style rings. Each ring instance lists the parent objects of colliders inside its
 * trigger. The instance with MAIN_PROCESSING set totals those lists once GetStockNum(0) is below
 * zero, its own listed objects have slowed and the player has stopped. Each object scores once, by
 * the first ring in mCurlingCircle order that holds it.
 */
using UnityEngine;
using System.Collections.Generic;

public class Challenge_Curling : MonoBehaviour
{
		[SerializeField]
		private bool MAIN_PROCESSING;

		//クリアポイント
	[SerializeField]
	private int CLEAR_POINT;

	/// <summary>
	/// Indexed in step with mCurlingCircle, so it needs at least that many entries. With points 30,
	/// 20, 10, an object inside rings 0 and 1 adds 30.
	/// </summary>
	public int[] GET_POINT;

	//獲得ポイント
	private int mTotalePoint;

	//停止しているかしていないか
	public bool STOP_FLG;

		//サークル
		public Challenge_Curling[] mCurlingCircle;

		//停止速度
		private float STOP_SPEED = 0.05f;

		//内側にあるオブジェクト
		private List<GameObject> mInObj = new List<GameObject> ();

		void Update(){
		if (MAIN_PROCESSING) {
						if (SingletonCustom<Challenge_PlayerManager>.Instance.GetStockNum (0) < 0) {
								if (IsAllStop ()) {
										if (SingletonCustom<Challenge_PlayerManager>.Instance.IsPlayerStop (-1, false)) {
												// The total and this ring's list are rebuilt from
												// zero each time the scoring branch runs.
												mTotalePoint = 0;
												mInObj.Clear ();

									//当たっているサークルによって獲得できるポイントが変わります
												for (int i = 0; i < mCurlingCircle.Length; i++) {
														for (int j = 0; j < mCurlingCircle [i].GetInObj ().Count; j++) {
																// Objects already taken from an earlier ring fail
																// CheckHitObj, which is what stops them scoring
																// twice.
																if (CheckHitObj (mCurlingCircle [i].GetInObj () [j])) {
																		mInObj.Add (mCurlingCircle [i].GetInObj () [j]);
																		mTotalePoint += GET_POINT [i];
																}
														}
												}
												Debug.Log ("TotalePoint = " + mTotalePoint);
												if (mTotalePoint >= CLEAR_POINT) {
														SingletonCustom<Challenge_StageManager>.Instance.SetGameClear (true);
												}
										}
								}
						}
				}

		}

		void OnTriggerStay (Collider other)
		{
		// CheckHitObj is true only for objects not yet listed, so remaining in the trigger adds no
		// duplicates.
		if (CheckHitObj (other.transform.parent.gameObject)) {
						mInObj.Add (other.transform.parent.gameObject);
						Debug.Log ("mInObj " + mInObj.Count + " : " + other.transform.parent.gameObject.GetHashCode ());
				}
		}

		void OnTriggerExit ( Collider other){
				// Runs backward so RemoveAt does not skip the entry after a removed one.
				for (int i = mInObj.Count-1; i >= 0; i--) {
						if (mInObj [i] == other.transform.parent.gameObject) {
								mInObj.RemoveAt (i);
								Debug.Log ("mInObj " + i + " : " + other.transform.parent.gameObject.GetHashCode());
						}
				}
		}

		private bool IsAllStop(){
				for (int i = 0; i < mInObj.Count; i++) {
						// A speed above 0.05 counts as moving. An empty list counts as all
						// stopped.
						if (Vector3.Distance(mInObj[i].rigidbody.velocity,Vector3.zero) > STOP_SPEED) {
								return false;
						}
				}
				return true;
		}

		private bool CheckHitObj(GameObject _inObj){
				for (int i = 0; i < mInObj.Count; i++) {
						if (mInObj [i] == _inObj) {
								Debug.Log ("if(mInObj[i].Equals(_inObj))");
								return false;
						}
				}
				return true;
		}

		public List<GameObject> GetInObj(){
				return mInObj;
		}
}
