using UnityEngine;

/// <summary>
/// 招待ダイアログ
/// </summary>
public class InviteDialog : MonoBehaviour
{
	#region pref_key

	/// <summary>
	/// 初回ログイン日と最終ログイン日（yyyy/MM/dd）
	/// </summary>
	public const string SAVE_FIRST_LOGIN_TIME = "SAVE_FIRST_LOGIN_TIME";
	public const string SAVE_LOGIN_TIME = "SAVE_LOGIN_TIME";

	#endregion


	#region Field

	/// <summary>
	/// ダイアログ本体
	/// </summary>
	[SerializeField]
	private GameObject mDialog;

	/// <summary>
	/// 招待ボタンの「！」マーク
	/// </summary>
	[SerializeField]
	private GameObject mExclamation;

	#endregion


	#region Method

	/// <summary>
	/// 招待ダイアログの最初のページを開く
	/// </summary>
	public void OpenFirstDialog()
	{
		mDialog.SetActive(true);
		Debug.Log("[dialog] InviteDialog");
	}

	/// <summary>
	/// 「！」マークの表示
	/// </summary>
	public void ShowExclalmation(bool _flg)
	{
		mExclamation.SetActive(_flg);
	}

	/// <summary>
	/// 閉じるボタン
	/// </summary>
	public void ClickCloseButton()
	{
		SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK01);
		mDialog.SetActive(false);
	}

	#endregion
}
