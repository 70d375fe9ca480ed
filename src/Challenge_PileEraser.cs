/*
 * Judges one eraser-pile shot from the state of the player's eraser. A dropped eraser fails, and a
 * stopped eraser clears when stock is below zero and no failure was marked. While stopped,
 * touching a player-tagged object fails. mCheclFlg limits the contact check to once per stop and
 * is cleared when the eraser returns to standby; mFirstShotFlg skips the very first stopped
 * contact.
 */
using UnityEngine;

public class Challenge_PileEraser : MonoBehaviour {
	private GameObject mPlayerEraser;							// ゴムと接触が必要なオブジェクト
	private bool mCheclFlg = false;								// 判定用フラグ
	private bool mFailedFlg = false;							// 失敗判定用フラグ
	private bool mFirstShotFlg = true;							// 初撃フラグ

	void Update() {
		if(SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser().IsStandby()) {
			mCheclFlg = false;
		}

		if(SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser().IsDrop()) {
			Debug.Log("プレイヤー落下");
			SingletonCustom<Challenge_StageManager>.Instance.SetGameFailed(true);
			SingletonCustom<Challenge_StageManager>.Instance.SetGameClear(false);
		}

		if(SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser().IsStop()) {
			Debug.Log("クリアチェック");
			// mFailedFlg keeps a stop that has already failed from also clearing.
			if(SingletonCustom<Challenge_PlayerManager>.Instance.GetStockNum() < 0 && !mFailedFlg) {
				Debug.Log("if (Challenge_PlayerManager.Instance.GetStockNum() < 0)");
				SingletonCustom<Challenge_StageManager>.Instance.SetGameClear(true);
			}
		}
	}

	// 停止中に衝突している時のゲームオーバー判定
	void OnCollisionStay(Collision _collision) {
		if(SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser().IsStop()) {
			if(!mCheclFlg) {
				Debug.Log("失敗チェック");
				if(!mFirstShotFlg) {
					if(_collision.transform.tag == Challenge_Data.TAG_PLAYER) {
						Debug.Log("失敗");
						// 失敗判定
						mFailedFlg = true;
						SingletonCustom<Challenge_StageManager>.Instance.SetGameFailed(true);
						SingletonCustom<Challenge_StageManager>.Instance.SetGameClear(false);
					}
				}
				// Cleared after the first stopped contact, whatever was touched, so only later
				// stops can fail.
				mFirstShotFlg = false;
			}
			mCheclFlg = true;
		}
	}
}
