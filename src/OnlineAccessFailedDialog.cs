/*
 * Shows a failure dialog by growing its frame from zero over 0.2 s, and hides it by shrinking the
 * frame and deactivating the dialog after 0.3 s; for TITLE or DISCONNECT, hiding also sends
 * Scene_Online to the title. A DISCONNECT dialog pauses the game by setting timeScale to 0 once
 * the 0.2 s opening tween has had time to finish.
 */
using UnityEngine;

public class OnlineAccessFailedDialog : MonoBehaviour
{
	public enum FAILED_TYPE
	{
		NONE,
		TITLE,
		DISCONNECT,
	};
	
	public FAILED_TYPE FailedType;

	[SerializeField] private Scene_Online sceneOnline;
	[SerializeField] private GameObject dialog;
	[SerializeField] private GameObject frame;
	[SerializeField] private TextMesh btText;
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	//!< ダイアログを出す
	public void Show (FAILED_TYPE type)
	{
		FailedType = type;
		dialog.SetActive(true);

		//!< 0から始める
		frame.transform.localScale = new Vector3(0, 0, frame.transform.localScale.z);
		
		//!< 徐々に拡大して開く
		iTween.ScaleTo(frame, iTween.Hash("x", 1, "y", 1, "time", 0.2f
		                                  , "islocal", true, "easetype", iTween.EaseType.easeOutQuad));

		//!< 接続なしの場合はpauseにする
		if( this.FailedType == FAILED_TYPE.DISCONNECT )
		{
			this.Invoke("ShowInvoke", 0.2f);
		}
	}

	public void ShowInvoke ()
	{
		Time.timeScale = 0;
	}
	//!< ダイアログを消す
	public void ClickHide ()
	{
		//!< ポーズを戻す
		this.CancelInvoke("ShowInvoke");
		Time.timeScale = 1;
		
		AudioManager.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK01);

		Hide();
	}

	public void Hide ()
	{
		//!< 徐々に縮小して閉じる
		iTween.ScaleTo(frame, iTween.Hash("x", 0, "y", 0, "time", 0.2f
		                                  , "islocal", true, "easetype", iTween.EaseType.easeOutQuad));
		
		//!< 終わったら非表示
			this.Invoke("HideInvoke", 0.3f);
	}

	/**
	 * ダイアログを隠します
	 *
	 */
	public void HideInvoke ()
	{
		dialog.SetActive(false);

		//!< ネットワーク切断だった場合はタイトルに戻る
		if(FailedType == FAILED_TYPE.TITLE || FailedType == FAILED_TYPE.DISCONNECT)
		{
			sceneOnline.ToTitle();
		}
	}
}
