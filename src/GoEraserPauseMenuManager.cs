/*
 * Runs the pause menu of the eraser mode through button callbacks. Every click handler returns at
 * once while SceneManager reports a fade, and otherwise plays BUTTON_OK01 before it acts. Resume
 * and ClickSoundButton both pick the sound button art from AudioManager's SE flag. Closing the
 * menu hands control back to GoEraserPlayerManager, and the title and retry buttons leave through
 * SceneManager scene changes.
 */
using UnityEngine;

/// <summary>
/// おめかし消しゴムモードのメニュー内のコントロールを管理するクラス
/// </summary>
public class GoEraserPauseMenuManager : StateBaseClass
{
    /// <summary>
    /// Its TextureName switches among four sprites: on or off, each with an English variant chosen
    /// by Define.IsEnglishLanguage.
    /// </summary>
    public tk2dButtonController mSoundButton;

    /// <summary>
    /// The art is chosen from the SE flag alone; when that flag is off, BGM_INDEX.MAX_NUM is also
    /// passed to BgmStop.
    /// </summary>
    public override void Resume()
    {
        if (!SingletonCustom<AudioManager>.Instance.GetSeFlg())
        {
            if (Define.IsEnglishLanguage())
            {
                mSoundButton.TextureName = "btn_sound_off_english";
            }
            else
            {
                mSoundButton.TextureName = "btn_sound_off";
            }
            SingletonCustom<AudioManager>.Instance.BgmStop(AudioManager.BGM_INDEX.MAX_NUM);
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
        SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK01, false, 0.0f, 1.0f, 1.0f);
        // The bottom banner is shown while the menu is open; ClickResumeButton shows it again and
        // hides the top one.
        AdManager.Instance.ShowBanner(AdManager.BANNER_POS.BOTTOM, true);
    }

    /// <summary>
    /// おめかし消しゴムモードに戻る処理
    /// </summary>
    public void ClickResumeButton()
    {
        // A click during a fade is dropped, so no second action starts while a scene transition is
        // running.
        if (SingletonCustom<SceneManager>.Instance.GetFadeFlg()) { return; }
        SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK01, false, 0.0f, 1.0f, 1.0f);

        // The menu object is hidden and the pause level is set to NONE before
        // GoEraserPlayerManager is told to resume.
        this.gameObject.SetActive(false);
        SetPauseFlg(PAUSE_LEVEL.NONE);
        SingletonCustom<GoEraserPlayerManager>.Instance.ResumePause();

        AdManager.Instance.ShowBanner(AdManager.BANNER_POS.TOP, false);
        AdManager.Instance.ShowBanner(AdManager.BANNER_POS.BOTTOM, true);
    }

    /// <summary>
    /// おめかし消しゴムモードのルール説明に戻る処理
    /// </summary>
    public void ClickHelpButton()
    {
        if (SingletonCustom<SceneManager>.Instance.GetFadeFlg()) { return; }
        SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK01, false, 0.0f, 1.0f, 1.0f);
        SingletonCustom<Scene_Help>.Instance.ShowHelp();
    }

    /// <summary>
    /// おめかし消しゴムモードのBGM及びSEのON・OFF切り替え・決定SE再生処理
    /// </summary>
    public void ClickSoundButton()
    {
        if (SingletonCustom<SceneManager>.Instance.GetFadeFlg()) { return; }
        // The BGM and SE flags flip together; after that, the button art and the BGM stop or
        // restart follow the SE flag alone.
        SingletonCustom<AudioManager>.Instance.ReverseBgmFlg();
        SingletonCustom<AudioManager>.Instance.ReverseSeFlg();

        if (!SingletonCustom<AudioManager>.Instance.GetSeFlg())
        {
            if (Define.IsEnglishLanguage())
            {
                mSoundButton.TextureName = "btn_sound_off_english";
            }
            else
            {
                mSoundButton.TextureName = "btn_sound_off";
            }
            SingletonCustom<AudioManager>.Instance.BgmStop(AudioManager.BGM_INDEX.MAX_NUM);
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
            // Turning sound on starts MAIN_00 through BgmPlay.
            SingletonCustom<AudioManager>.Instance.BgmPlay(AudioManager.BGM_INDEX.MAIN_00, true, 0.0f, 0.5f, 1.0f);
        }
        SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK01, false, 0.0f, 1.0f, 1.0f);
    }

    /// <summary>
    /// おめかし消しゴムモードを終了しタイトル画面に戻る処理
    /// </summary>
    public void ClickTitleButton()
    {
        if (SingletonCustom<SceneManager>.Instance.GetFadeFlg()) { return; }
        SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK01, false, 0.0f, 1.0f, 1.0f);

        // Going to the title starts a fade-out scene change to TITLE.
        SingletonCustom<SceneManager>.Instance.NextScene(
						SceneManager.SCENE_TYPE.TITLE,
						LoadingManager.FADE_TYPE.OUT,
						false);
    }

    /// <summary>
    /// おめかし消しゴムモードを再プレイする処理
    /// </summary>
    public void ClickRetryButton()
    {
        if (SingletonCustom<SceneManager>.Instance.GetFadeFlg()) { return; }
        SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK01, false, 0.0f, 1.0f, 1.0f);

        // Retry loads GO_ERASER_MODE again with a fade-out, so the run restarts in a fresh scene.
        SingletonCustom<SceneManager>.Instance.NextScene(
						SceneManager.SCENE_TYPE.GO_ERASER_MODE,
						LoadingManager.FADE_TYPE.OUT,
						false);
    }
}
