using UnityEngine;

/// <summary>
/// タイトルのラウンドワン関連表示
/// The entry label, the access dialog shown while the server is asked, and the dialog that starts
/// the tournament mode.
/// </summary>
public class TitleRound1 : MonoBehaviour
{
	#region Field

	/// <summary>
	/// 参加状態の表示
	/// </summary>
	[SerializeField]
	private TextMesh mEntryStateText;

	/// <summary>
	/// 通信中ダイアログ
	/// </summary>
	[SerializeField]
	private OnlineAccessDialog mAccessDialog;

	/// <summary>
	/// 大会モード開始ダイアログ
	/// </summary>
	[SerializeField]
	private GameObject mStartDialog;

	#endregion


	#region Method

	/// <summary>
	/// 参加状態の設定
	/// </summary>
	public void SetEntryState(string _state)
	{
		mEntryStateText.text = _state;
		Debug.Log("[round1] " + _state);
	}

	/// <summary>
	/// 通信中ダイアログの表示
	/// </summary>
	public void ShowAccessDialog()
	{
		mAccessDialog.Show(true, true);
	}

	/// <summary>
	/// 通信中ダイアログの非表示
	/// </summary>
	public void HideAccessDialog()
	{
		mAccessDialog.Hide();
	}

	/// <summary>
	/// 大会モード開始ダイアログを開く
	/// </summary>
	public void OpenRound1ModeStartDialog()
	{
		mStartDialog.SetActive(true);
		Debug.Log("[dialog] Round1ModeStartDialog");
	}

	#endregion
}
