/*
 * Declares the stage cleared when the player stays inside this trigger while every listed target
 * counts as fallen and IsStopCheck is false on every target, and the player's eraser reports
 * IsStop or IsStandby. OnTriggerStay runs these checks in that order, starting with the fall
 * count.
 */
using UnityEngine;

public class Challenge_CallFall : MonoBehaviour
{
		[SerializeField,Label("オブジェクト")]
		private Challenge_Object[] mTarget;
	
		/// <summary>
		/// Per-axis threshold: an axis counts as fallen when its value lies between this and 360
		/// minus it, so 30 accepts 30 through 330.
		/// </summary>
		[SerializeField,Label("倒れる判定用角度")]
		private Vector3 mFallRot;
	
		//倒れているオブジェクトの数
		private int mFallNum;
	
		//------------------------------------------
		//システム関数
		//------------------------------------------
	
		/**
	 * アップデート
	 */
		void Update(){
		}
	
		/**
	 * 倒れているか確認し、倒れていたらTRUE反対にしたらFALSE
	 */
		private bool IsAllTargetFall(){
				mFallNum = 0;
				// A target also counts when it sits below this object's Y. Any one matching test
				// is enough, and the target is still counted only once.
				for (int i = 0; i < mTarget.Length; i++) {
						//===================================================================
						//倒れているか倒れていないか
						//===================================================================
						if ((mTarget [i].transform.GetNegativeNumberRotation().x >= mFallRot.x && 
								mTarget [i].transform.GetNegativeNumberRotation().x <= 360 - mFallRot.x) ||
								(mTarget [i].transform.GetNegativeNumberRotation().y >= mFallRot.y &&
								mTarget [i].transform.GetNegativeNumberRotation().y <= 360 - mFallRot.y) ||
								(mTarget [i].transform.GetNegativeNumberRotation().z >= mFallRot.z &&
					mTarget [i].transform.GetNegativeNumberRotation().z <= 360 - mFallRot.z) ||
								mTarget[i].transform.position.y < transform.position.y) {
			
								//倒れているのでカウント
								mFallNum++;
						} 
		}
				// With an empty target array, a count of zero meets a length of zero, so this
				// returns true.
				if (mFallNum >= mTarget.Length) {
						return true;
				}
				return false;
		}
	
		/**
	 * トリガー処理
	 */
		void OnTriggerStay(Collider col){
				//プレイヤー以外入ってきたら終了
				if (col.transform.tag != Challenge_Data.TAG_PLAYER) {
						return;
				}
								if (IsAllTargetFall ()) {
										if (IsAllTargetStop ()) {
												if (SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser (-1).IsStop () || SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser (-1).IsStandby ()) {
														SingletonCustom<Challenge_StageManager>.Instance.SetGameClear (true);
												}
										}
								}
		}

		private bool IsAllTargetStop(){
				for (int i = 0; i < mTarget.Length; i++) {
					if(mTarget[i].IsStopCheck()){
						return false;
					}
				}
					return true;
		}
}
