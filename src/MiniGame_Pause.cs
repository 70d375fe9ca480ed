/*
 * Drives the mini-game pause menu: enabling it matches the sound button art to the current sound
 * setting and shows the bottom banner, and each button handler plays the confirm sound and then
 * resumes play, retries, opens help, toggles sound or moves to another scene. Every click handler
 * first returns early while SceneManager reports a fade, so taps during a scene transition do
 * nothing. Resuming deactivates this object and clears the pause level through StateBaseClass.
 */
using UnityEngine;

/**
* @brief ミニゲームポーズクラス
* @data 2013/07/03
*/
public class MiniGame_Pause : MonoBehaviour
{
	public tk2dButtonController mSoundButton;

	/**
	* @brief 初期化
	*/
	public void OnEnable()
	{
		// The texture name comes from the SE flag and the language, with an _english suffix for
		// English; when sound is off, BGM is also stopped with MAX_NUM.
		if( AudioManager.Instance.GetSeFlg() == false )
		{//!< オンオフをチェック
			if (Define.IsEnglishLanguage())
			{
				mSoundButton.TextureName = "btn_sound_off_english";
			}
			else
			{
				mSoundButton.TextureName = "btn_sound_off";
			}
			AudioManager.Instance.BgmStop(AudioManager.BGM_INDEX.MAX_NUM);	//!< サウンドオフならBGM停止
		}
		else
		{
			if (Define.IsEnglishLanguage())
			{
				mSoundButton.TextureName = "btn_sound_on_english";
			}
			else
			{
				mSoundButton.TextureName = "btn_sound_on";
			}
		}
		AudioManager.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK01);

		AdManager.Instance.ShowBanner(AdManager.BANNER_POS.BOTTOM, true);
	}
	/**
	* @brief ステージ選択ボタンをクリック
	*/
	public void ClickSteseleButton()
	{
		if( SceneManager.Instance.GetFadeFlg() == true )
		{	//!< フェード中かチェック
			return;
		}

		AudioManager.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK01);
		SceneManager.Instance.NextScene( SceneManager.SCENE_TYPE.CHALLENGE_SELECT, LoadingManager.FADE_TYPE.OUT);
	}
	/**
	* @brief 再開ボタンをクリック
	*/
	public void ClickResumeButton()
	{
		if( SceneManager.Instance.GetFadeFlg() == true )
		{	//!< フェード中かチェック
			return;
		}
		AudioManager.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK01);
		this.gameObject.SetActive(false);
		// The pause level is cleared after the menu is hidden so the game state can run again,
		// then the top banner is hidden and the bottom one shown.
		StateBaseClass.SetPauseFlg(StateBaseClass.PAUSE_LEVEL.NONE);
		AdManager.Instance.ShowBanner(AdManager.BANNER_POS.TOP, false);
		AdManager.Instance.ShowBanner(AdManager.BANNER_POS.BOTTOM, true);		//!< ポーズ画面を閉じたら下部バナー表示
	}
	/**
	* @brief リトライボタンをクリック
	*/
	public void ClickRetryButton()
	{
		if( SceneManager.Instance.GetFadeFlg() == true )
		{	//!< フェード中かチェック
			return;
		}
		AudioManager.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK01);
		SceneManager.Instance.NextScene( SceneManager.SCENE_TYPE.MINI_GAME, LoadingManager.FADE_TYPE.OUT);

		// gsMiniGameRetry is a static field on Scene_MiniGame, so its value outlives the scene
		// change requested just above.
		Scene_MiniGame.gsMiniGameRetry = true;
	}
	/**
	* @brief ヘルプボタンをクリック
	*/
	public void ClickHelpButton()
	{
		if( SceneManager.Instance.GetFadeFlg() == true )
		{	//!< フェード中かチェック
			return;
		}
		AudioManager.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK01);

		Scene_Help.Instance.ShowHelp();
	}
	/**
	* @brief サウンドボタンをクリック
	*/
	public void ClickSoundButton()
	{
		if( SceneManager.Instance.GetFadeFlg() == true )
		{	//!< フェード中かチェック
			return;
		}
		// BGM and SE flags are flipped together, and the button texture then follows only the new
		// SE flag; turning sound on restarts MAIN_00 looping.
		AudioManager.Instance.ReverseBgmFlg();
		AudioManager.Instance.ReverseSeFlg();

		if( AudioManager.Instance.GetSeFlg() == false )
		{//!< オンオフをチェック
			if (Define.IsEnglishLanguage())
			{
				mSoundButton.TextureName = "btn_sound_off_english";
			}
			else
			{
				mSoundButton.TextureName = "btn_sound_off";
			}
			AudioManager.Instance.BgmStop(AudioManager.BGM_INDEX.MAX_NUM);//!< サウンドオフならBGM停止
		}
		else
		{
			if (Define.IsEnglishLanguage())
			{
				mSoundButton.TextureName = "btn_sound_on_english";
			}
			else
			{
				mSoundButton.TextureName = "btn_sound_on";
			}
			AudioManager.Instance.BgmPlay(AudioManager.BGM_INDEX.MAIN_00, true, 0, 0.5f, 1.0f);	//!< サウンドオンならBGM再生
		}
		AudioManager.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK01);
	}
	/**
	* @brief タイトルボタンをクリック
	*/
	public void ClickTitleButton()
	{
		if( SceneManager.Instance.GetFadeFlg() == true )
		{	//!< フェード中かチェック
			return;
		}
		
		AudioManager.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK01);
		SceneManager.Instance.NextScene( SceneManager.SCENE_TYPE.TITLE, LoadingManager.FADE_TYPE.OUT);
	}
	/**
	* @brief ステージ選択へ遷移
	*/
	public void ClickChallengeButton()
	{
		if( SceneManager.Instance.GetFadeFlg() == true )
		{	//!< フェード中かチェック
			return;
		}
		AudioManager.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK01);
		SceneManager.Instance.NextScene( SceneManager.SCENE_TYPE.CHALLENGE_SELECT, LoadingManager.FADE_TYPE.OUT);
	}
}
