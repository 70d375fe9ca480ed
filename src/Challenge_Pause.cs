/*
 * Drives the pause popup of a challenge. Each button handler ignores clicks while SceneManager
 * reports a fade, plays the OK sound, and then resumes play, restarts the challenge, opens help,
 * toggles sound, or leaves for a select or title scene. Start relabels the menu button in party
 * battle and party coop modes. OnEnable refreshes the sound button texture and the bottom banner
 * each time the popup is shown. The texture choice by sound state and language is written out in
 * both OnEnable and ClickSoundButton, so a texture name change must be made in both places.
 */
using System;
using UnityEngine;

public class Challenge_Pause : MonoBehaviour
{
    // サウンドボタン
    public tk2dButtonController mSoundButton;

    // メニューボタンテキスト
    [Header("メニューに戻るボタンテキスト")]
    [SerializeField]
    private TextMesh mMenuButtonText;

    /// <summary>
    /// 開始時の処理
    /// </summary>
    private void Start()
    {
        // 複数対戦モードかどうか
        if(Challenge_Data.CheckChallengeType(Challenge_Data.ChallengeType.PARTY_MODE_BATTLE))
        {
            // Two-line label joined with Environment.NewLine, with the character size set to 8
            // alongside it; other modes keep the label as authored.
            mMenuButtonText.text = "対戦" + Environment.NewLine + "セレクト";
            mMenuButtonText.characterSize = 8;
        }

        // 複数協力モードかどうか
        if(Challenge_Data.CheckChallengeType(Challenge_Data.ChallengeType.PARTY_MODE_COOP))
        {
            // Same layout as the battle case; because this check runs after it, the coop text is
            // the one kept if both checks pass.
            mMenuButtonText.text = "協力" + Environment.NewLine + "セレクト";
            mMenuButtonText.characterSize = 8;
        }
    }

    /// <summary>
    /// Runs every time the popup is activated, not just once, so the sound button matches the
    /// current SE flag whenever the menu opens. Opening it also plays the OK sound and shows the
    /// bottom banner.
    /// </summary>
    public void OnEnable()
    {
        // サウンドがオフの場合
        if (!SingletonCustom<AudioManager>.Instance.GetSeFlg())
        {
            // 英語の場合
            if (Define.IsEnglishLanguage())
            {
                // テクスチャを切り替える
                mSoundButton.TextureName = "btn_sound_off_english";
            }
            else
            {
                // テクスチャを切り替える
                mSoundButton.TextureName = "btn_sound_off";
            }

            // BGMを全て止める
            SingletonCustom<AudioManager>.Instance.BgmStop(AudioManager.BGM_INDEX.MAX_NUM);
        }
        else
        {
            // 英語の場合
            if (Define.IsEnglishLanguage())
            {
                // テクスチャを切り替える
                mSoundButton.TextureName = "btn_sound_on_english";
            }
            else
            {
                // テクスチャを切り替える
                mSoundButton.TextureName = "btn_sound_on";
            }


        }
        // SEを再生する
        SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK01);

        // バナー広告を画面下部に表示
        AdManager.Instance.ShowBanner(AdManager.BANNER_POS.BOTTOM, true);
    }

    /// <summary>
    /// セレクトボタンを押したとき
    /// </summary>
    public void ClickSteseleButton()
    {
        // フェード中は無効
        if (SingletonCustom<SceneManager>.Instance.GetFadeFlg())
        {
            // Returns before the sound plays, so a click during a fade has no effect at all.
            return;
        }

        // SEを再生する
        SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK01);

        // 一対一対戦の場合
        if (Challenge_Data.CheckChallengeType(Challenge_Data.ChallengeType.SINGLE))
        {
            // チャレンジセレクト画面に移動
            SingletonCustom<SceneManager>.Instance.NextScene(SceneManager.SCENE_TYPE.CHALLENGE_SELECT, LoadingManager.FADE_TYPE.OUT, false);
        }
        else
        {
            // 複数人対戦の場合

            // チャレンジセレクト画面に移動
            SingletonCustom<SceneManager>.Instance.NextScene(SceneManager.SCENE_TYPE.PARTY_MODE_SELECT, LoadingManager.FADE_TYPE.OUT, false);
        }
    }

    /// <summary>
    /// レジュームボタンを押したとき
    /// </summary>
    public void ClickResumeButton()
    {
        // フェード中は無効
        if (SingletonCustom<SceneManager>.Instance.GetFadeFlg())
        {
            // During a fade the popup stays open and the game stays paused.
            return;
        }

        // SEを再生する
        SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK01);

        // ポーズ用のポップアップ画面を閉じる
        gameObject.SetActive(false);

        // ポーズフラグをOFFにする
        StateBaseClass.SetPauseFlg(StateBaseClass.PAUSE_LEVEL.NONE);

        // 上部のバナー広告を消し、下部に表示
        AdManager.Instance.ShowBanner(AdManager.BANNER_POS.TOP, false);
        // Leaves the play screen with only the bottom banner shown.
        AdManager.Instance.ShowBanner(AdManager.BANNER_POS.BOTTOM, true);
    }

    /// <summary>
    /// リトライボタンを押したとき
    /// </summary>
    public void ClickRetryButton()
    {
        // フェード中は無効
        if (SingletonCustom<SceneManager>.Instance.GetFadeFlg())
        {
            return;
        }

        // SEを再生する
        SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK01);

        // チャレンジ画面に移動
        SingletonCustom<SceneManager>.Instance.NextScene(SceneManager.SCENE_TYPE.CHALLENGE, LoadingManager.FADE_TYPE.OUT, false);
        // Set right after the scene change is requested. QuickDraw_Enemy.Start reads this static
        // flag and waits 1.0 s instead of 2.0 s before its first launch in the restarted run.
        Scene_Challenge.gsChallengeRetry = true;
    }

    /// <summary>
    /// ヘルプボタンを押したとき
    /// </summary>
    public void ClickHelpButton()
    {
        // フェード中は無効
        if (SingletonCustom<SceneManager>.Instance.GetFadeFlg())
        {
            // Help runs on the Scene_Help singleton, which starts again from the first page;
            // nothing here deactivates the pause popup underneath.
            return;
        }

        //seを再生する
        SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK01);

        // ヘルプシーンのHelpを表示
        SingletonCustom<Scene_Help>.Instance.ShowHelp();
    }

    /// <summary>
    /// サウンドボタンボタンを押したとき
    /// </summary>
    public void ClickSoundButton()
    {
        // フェード中は無効
        if (SingletonCustom<SceneManager>.Instance.GetFadeFlg())
        {
            return;
        }

        // BGM and SE flags are flipped together, so they stay in step as long as they started in
        // step.
        SingletonCustom<AudioManager>.Instance.ReverseBgmFlg();
        // The state shown afterwards is read from the SE flag only.
        SingletonCustom<AudioManager>.Instance.ReverseSeFlg();

        //サウンドがオフの場合
        if (!SingletonCustom<AudioManager>.Instance.GetSeFlg())
        {
            // 英語の場合
            if (Define.IsEnglishLanguage())
            {
                //テクスチャを切り替える
                mSoundButton.TextureName = "btn_sound_off_english";
            }
            else
            {
                //テクスチャを切り替える
                mSoundButton.TextureName = "btn_sound_off";
            }

            // BGMを全て止める
            SingletonCustom<AudioManager>.Instance.BgmStop(AudioManager.BGM_INDEX.MAX_NUM);
        }
        else
        {
            // 英語の場合
            if (Define.IsEnglishLanguage())
            {
                //テクスチャを切り替える
                mSoundButton.TextureName = "btn_sound_on_english";
            }
            else
            {
                //テクスチャを切り替える
                mSoundButton.TextureName = "btn_sound_on";
            }

            // BGMを再生する
            SingletonCustom<AudioManager>.Instance.BgmPlay(AudioManager.BGM_INDEX.MAIN_00, true, 0f, 0.5f, 1f);
        }

        // SEを再生する
        SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK01);
    }

    /// <summary>
    /// タイトルボタンを押したとき
    /// </summary>
    public void ClickTitleButton()
    {
        // フェード中は無効
        if (SingletonCustom<SceneManager>.Instance.GetFadeFlg())
        {
            // Returns silently, like the other handlers.
            return;
        }

        // SEを再生する
        SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK01);

        // タイトル画面に移動
        SingletonCustom<SceneManager>.Instance.NextScene(SceneManager.SCENE_TYPE.TITLE, LoadingManager.FADE_TYPE.OUT, false);
    }

    /// <summary>
    /// チャレンジボタンを押したとき
    /// </summary>
    public void ClickChallengeButton()
    {
        // フェード中は無効
        if (SingletonCustom<SceneManager>.Instance.GetFadeFlg())
        {
            // Outside a fade this matches ClickSteseleButton: a SINGLE challenge returns to the
            // challenge select scene, and every other type returns to the party mode select scene.
            return;
        }

        // SEを再生する
        SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK01);

        // 一対一対戦の場合
        if (Challenge_Data.CheckChallengeType(Challenge_Data.ChallengeType.SINGLE))
        {
            // チャレンジセレクト画面に移動
            SingletonCustom<SceneManager>.Instance.NextScene(SceneManager.SCENE_TYPE.CHALLENGE_SELECT, LoadingManager.FADE_TYPE.OUT, false);
        }
        else
        {
            // 複数人対戦の場合

            // チャレンジセレクト画面に移動
            SingletonCustom<SceneManager>.Instance.NextScene(SceneManager.SCENE_TYPE.PARTY_MODE_SELECT, LoadingManager.FADE_TYPE.OUT, false);
        }
    }
}
