using UnityEngine;

/// <summary>
/// タイトルのモード選択メニュー
/// The single-player menu leads to the challenge and the mini game through the title; the
/// multi-player menu leads to the party mode.
/// </summary>
public class TitleModeSelect : MonoBehaviour
{
	#region Field

	/// <summary>
	/// 1人用メニューと複数人用メニュー
	/// </summary>
	[SerializeField]
	private GameObject mSingleMenu;
	[SerializeField]
	private GameObject mMultiMenu;

	/// <summary>
	/// タイトル
	/// </summary>
	private Scene_Title mTitle;

	#endregion


	#region Method

	/// <summary>
	/// メニュー表示（1人用か複数人用かは保存されたフラグで決まる）
	/// </summary>
	public void ShowMenu(Scene_Title _title)
	{
		mTitle = _title;
		bool single = PlayerPrefs.GetInt("SINGLE_MODE_FLG", 1) == 1;
		gameObject.SetActive(true);
		mSingleMenu.SetActive(single);
		mMultiMenu.SetActive(!single);
		Debug.Log("[menu] " + (single ? "single" : "multi"));
	}

	/// <summary>
	/// チャレンジボタン（1人用で入る）
	/// </summary>
	public void ClickChallengeButton()
	{
		mTitle.ClickChallengeButton();
	}

	/// <summary>
	/// ミニゲームボタン
	/// </summary>
	public void ClickMiniGameButton()
	{
		mTitle.ClickMiniGameButton();
	}

	/// <summary>
	/// パーティーモードボタン（1人用からは対戦で入り、パーティーからは前のタイプのまま）
	/// </summary>
	public void ClickPartyModeButton()
	{
		if (SingletonCustom<SceneManager>.Instance.GetFadeFlg())
		{
			return;
		}
		if (Challenge_Data.CheckChallengeType(Challenge_Data.ChallengeType.SINGLE)) Challenge_Data.SetChallengeType(Challenge_Data.ChallengeType.PARTY_MODE_BATTLE);
		SingletonCustom<SceneManager>.Instance.NextScene(SceneManager.SCENE_TYPE.PARTY_MODE_SELECT, LoadingManager.FADE_TYPE.OUT, false);
		SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK02, false, 0.0f, 1.0f, 1.0f);
	}

	/// <summary>
	/// 閉じるボタン
	/// </summary>
	public void ClickCloseButton()
	{
		SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK01, false, 0.0f, 1.0f, 1.0f);
		gameObject.SetActive(false);
	}

	#endregion
}
