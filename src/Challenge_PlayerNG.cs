/*
 * Turns contact between this object and the player eraser into a one-time failure, through both
 * trigger and collision events. IS_NOW_TURN_PLAYER makes every handler ignore contacts whose
 * object GetMyEraser does not map to the current eraser. STOP_CHECK_FLG limits failure to a
 * stopped eraser, and SetFailed can skip failures that come after clear.
 */
using UnityEngine;

// タグを認識して失敗チェックを行います

public class Challenge_PlayerNG : MonoBehaviour {
	public bool STOP_CHECK_FLG;								// エレイサーが止まっていないとゲームオーバー

	[SerializeField]
	[Header("クリア後に失敗しない")]
	private bool  IS_IGNORE_FAILED_AFTER_CLEAR = false;		// クリアしてからタグが触れても失敗にしない
	[SerializeField]
	[Header("現在のプレイヤーのみ判定")]
	private bool IS_NOW_TURN_PLAYER = true;	
	public void Update() {
	}

	void OnTriggerEnter(Collider other) {
		// Compares the current eraser with the one GetMyEraser finds for the touching object; any
		// mismatch ends the handler.
		if(IS_NOW_TURN_PLAYER &&  SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser() != SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(other.gameObject)){
			return;
		}
		if(STOP_CHECK_FLG) {
			// Trigger handlers read the tag from the collider's parent and the stop state from the
			// current eraser, while the collision handlers read the collided transform's own tag
			// and its Challenge_Player.
			if(other.transform.parent.tag == Challenge_Data.TAG_PLAYER && SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser().IsStop()) {
				Debug.Log("失敗");
				SetFailed();
			}
		}else {
			if(other.transform.parent.tag == Challenge_Data.TAG_PLAYER) {
				Debug.Log("失敗");
				SetFailed();
			}
		}
	}

	void OnTriggerStay(Collider other) {
		if(IS_NOW_TURN_PLAYER &&  SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser() != SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(other.gameObject)){
			return;
		}
		// Without STOP_CHECK_FLG, staying in contact adds nothing, because a matching tag already
		// failed on enter.
		if(STOP_CHECK_FLG && other.transform.parent.tag == Challenge_Data.TAG_PLAYER && SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser().IsStop()) {
			Debug.Log("失敗");
			SetFailed();
		}
	}
	void OnTriggerExit(Collider other) {
		
	}

	void OnCollisionEnter(Collision _col) {

		if(IS_NOW_TURN_PLAYER &&  SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser() != SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(_col.gameObject)){
			return;
		}
		if(STOP_CHECK_FLG) {
			if(_col.transform.tag == Challenge_Data.TAG_PLAYER) {
				if(_col.transform.GetComponent<Challenge_Player>().IsStop()) {
					Debug.Log("失敗");
					SetFailed();
				}
			}
		}else {
			if(_col.transform.tag == Challenge_Data.TAG_PLAYER) {
				Debug.Log("if(_col.transform.tag == Scene_Challenge.TAG_PLAYER) : " + _col.gameObject.name);
				SetFailed();
			}
		}
	}
	void OnCollisionStay(Collision _col) {
		if(IS_NOW_TURN_PLAYER &&  SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser() != SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(_col.gameObject)){
			return;
		}
		if(STOP_CHECK_FLG && _col.transform.tag == Challenge_Data.TAG_PLAYER && _col.transform.GetComponent<Challenge_Player>() != null) {
			if(_col.transform.GetComponent<Challenge_Player>().IsStop()) {
				Debug.Log("失敗");
				SetFailed();
			}
		}
	}

	void OnCollisionExit(Collision _col) {
		
	}

	/// <summary>
	/// 失敗にするのを守ります
	/// </summary>
	void SetFailed(){
		// Skips only when the stage is cleared and IS_IGNORE_FAILED_AFTER_CLEAR is on; a cleared
		// stage with the flag off still fails.
		if(!SingletonCustom<Challenge_StageManager>.Instance.IsGameClear() || !IS_IGNORE_FAILED_AFTER_CLEAR){
			SingletonCustom<Challenge_StageManager>.Instance.SetGameOnceFailed(true);
		}
	}
}
