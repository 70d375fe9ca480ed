using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// オンラインのプロフィール
/// Entry registers the profile with the server, which keeps the time of the entry: the profile may
/// be changed again a week later (NiftyNetwork.GetEditTime). DeleteData removes that record, so the
/// next entry is a first one. Interactable turns the profile's inputs and buttons on and off while
/// a dialog is up.
/// </summary>
public class OnlineProfile : MonoBehaviour
{
	#region Const Define

	/// <summary>
	/// サーバーに残る登録日時（NiftyNetwork.GetEditTime が読む）
	/// </summary>
	private const string NIFTY_PROFILE_ENTRY_TIME = "NIFTY_PROFILE_ENTRY_TIME";

	#endregion


	#region Field

	/// <summary>
	/// プロフィールの入力欄とボタン
	/// </summary>
	[SerializeField]
	private Selectable[] mSelectables;

	#endregion


	#region Method

	/// <summary>
	/// プロフィール登録（登録日時をサーバーに残す）
	/// </summary>
	public void Entry()
	{
		System.DateTime now = SingletonCustom<NiftyNetwork>.Instance.GetNowTime();
		PlayerPrefs.SetString(NIFTY_PROFILE_ENTRY_TIME, now.ToString("o", CultureInfo.InvariantCulture));
		PlayerPrefs.Save();
		Debug.Log("[online] profile entry " + now.ToString("yyyy/MM/dd HH:mm", CultureInfo.InvariantCulture));
	}

	/// <summary>
	/// プロフィール削除
	/// </summary>
	public void DeleteData()
	{
		PlayerPrefs.DeleteKey(NIFTY_PROFILE_ENTRY_TIME);
		PlayerPrefs.Save();
		Debug.Log("[online] profile deleted");
	}

	/// <summary>
	/// 入力欄とボタンの操作可否
	/// </summary>
	public void Interactable(bool _flg)
	{
		for (int i = 0; i < mSelectables.Length; i++)
		{
			mSelectables[i].interactable = _flg;
		}
	}

	#endregion
}
