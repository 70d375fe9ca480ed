/*
 * Fails the game when the player eraser stops inside this trigger, or comes back into it after
 * having left. A reset-type copy instead clears mEffectFlg on the linked mResetProcess whenever
 * anything enters it. Re-entry then no longer fails until the player leaves the watched trigger
 * again. Player checks read the tag of the collider's parent.
 */
using UnityEngine;

// ピンボールに入ったかを確認して失敗判定
// リセットタイプがオンの場合は再度失敗チェックが行われるように初期化 オフの場合はエレイサーがど真ん中に止まった事を確認して失敗判定

public class Challenge_PinballFailed : MonoBehaviour {
	[SerializeField]
	private bool RESET_PROCESS = false;							// リセット処理を行うオブジェクトかどうか
	[SerializeField]
	private Challenge_PinballFailed mResetProcess;				// リセット処理に入れるオブジェクト
	private bool mEffectFlg = false;									// エフェクトが出るかどうか

	void OnTriggerEnter(Collider other)
	{
		Debug.Log("OnTriggerEnter");
		if(RESET_PROCESS) {
			mResetProcess.mEffectFlg = false;
		}else if(other.transform.parent.tag == Challenge_Data.TAG_PLAYER && mEffectFlg) {
			SingletonCustom<Challenge_StageManager>.Instance.SetGameFailed(true);
		}
	}

	void OnTriggerStay(Collider other)
	{
		if(RESET_PROCESS) {
			return;
		}

		if(other.transform.parent.tag == Challenge_Data.TAG_PLAYER) {
			if(other.transform.parent.GetComponent<Challenge_Player>().IsStop()) {
				SingletonCustom<Challenge_StageManager>.Instance.SetGameFailed(true);
			}
		}
	}

	void OnTriggerExit(Collider other)
	{
		// Leaving arms the re-entry failure checked in OnTriggerEnter.
		if(other.transform.parent.tag == Challenge_Data.TAG_PLAYER && mEffectFlg == false) {
			mEffectFlg = true;
		}
	}
}
