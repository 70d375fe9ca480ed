using UnityEngine;

/// <summary>
/// イベント告知ダイアログ
/// Shown by Show; its close button hides it and runs the callback given to Show.
/// </summary>
public class EventDialog : MonoBehaviour
{
	#region Field

	/// <summary>
	/// 閉じた時のコールバック
	/// </summary>
	private System.Action mCallBack;

	#endregion


	#region Method

	/// <summary>
	/// 表示
	/// </summary>
	public void Show(System.Action _callBack)
	{
		mCallBack = _callBack;
		gameObject.SetActive(true);
		Debug.Log("[dialog] EventDialog");
	}

	/// <summary>
	/// 閉じるボタン
	/// </summary>
	public void ClickCloseButton()
	{
		SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK01);
		gameObject.SetActive(false);
		if (mCallBack != null)
		{
			mCallBack();
		}
	}

	#endregion
}
