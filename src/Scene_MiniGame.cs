/*
 * Runs the mini game scene from setup to result. Init sets the camera height stored for the
 * selected mini game, starts music and banners, and enters StateCreateStage. That state builds the
 * stage, then either resumes a retry straight into the end-of-game watch or shows the title
 * dialog. Pressing OK requests the current time over the network, and CallbackTime allows one play
 * per calendar day, recorded in PlayerPrefs, before the start countdown. StateCheckGameEnd waits
 * for the manager to report failure or clear, StateGameEnd starts the closing direction, and
 * Update opens the result once that direction ends.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

// ミニゲームシーンの管理
public class Scene_MiniGame : StateBaseClass
{
    // PlayerPrefs
    public static readonly string PREF_SELECT_MINIGAME_NO = "PREF_SELECT_MINIGAME_NO";
    public static readonly string TAG_TARGET_OBJ = "TargetObj";
    public static readonly string TAG_PLAYER = "MyPack";
    private static readonly string PREF_MINIGAME_RETRY = "PREF_MINIGAME_RETRY";

    // メインカメラ
    public Camera m3DCamera;
    public Vector3 m3DCameraPntBackUp;

    // ポーズオブジェクト
    public GameObject mPauseObject;

    // 開始演出オブジェクト
    public MiniGame_Start mStartDirection;

    // ゲーム終了フラグ
    private bool mGameEndFlg;

    // スクリーンショット用
    private Texture2D mScreenShotTex;
    public GameObject mScreenShotButton;

    // ホームランダイヤログ
    public GameObject mHomerunTitleDialog;
    public GameObject mHomerunTimeDialog;

    // 演出用オブジェクト
    public MiniGame_HomerunEraser mHomerunEraser;

    // ダイヤログ
    public MiniGame_Dialog mMiniGameDialog;

    // アクセスフラグ
    private bool accessFlg;

    // 選んだミニゲームを設定
    public static void SetSelectMiniGameNo( int _no ) {
        // Kept in PlayerPrefs rather than a field, so it outlives scene loads. It reads back as 0
        // when nothing is stored.
        PlayerPrefs.SetInt( PREF_SELECT_MINIGAME_NO, _no );
        PlayerPrefs.Save();
    }

    // 選んだミニゲームを取得
    public static int GetSelectMiniGameNo() {
        return PlayerPrefs.GetInt(
            PREF_SELECT_MINIGAME_NO, 0
        );
    }

    // リトライするか取得/設定
    public static bool gsMiniGameRetry {
        // Stored as 1 or 0; any other value, or no entry, reads as false.
        get {
            return PlayerPrefs.GetInt(
                PREF_MINIGAME_RETRY, 0
            ) == 1;
        }

        // Saved at once, so the flag set by ClickRetryButton is still there when the reloaded
        // scene runs StateCreateStage.
        set {
            PlayerPrefs.SetInt(
                PREF_MINIGAME_RETRY, value ? 1 : 0
            );
            PlayerPrefs.Save();
        }
    }

    // 初期化
    public override void Init() {
        // ホームランダイヤログを閉じる
        mHomerunTitleDialog.SetActive( false );
        mHomerunTimeDialog.SetActive( false );

        // カメラ位置設定
        CalcManager.mCalcVector3 = m3DCamera.transform.localPosition;
        // CalcManager.mCalcVector3 serves as a shared scratch vector. The camera's local position
        // is copied in, only y is replaced with the mini game's camera height, and the result is
        // written back.
        CalcManager.mCalcVector3.y 
            = MiniGame_Data.mMiniGameData[GetSelectMiniGameNo()].mCameraPos;
        m3DCamera.transform.localPosition = CalcManager.mCalcVector3;

        // カメラの範囲を設定
        SingletonCustom<GlobalCameraManager>.Instance.SetCameraGlobalRect( m3DCamera );

        // BGM再生
        SingletonCustom<AudioManager>.Instance.BgmStop( AudioManager.BGM_INDEX.MAX_NUM );
        SetState( StateCreateStage, true );
        SingletonCustom<AudioManager>.Instance.BgmPlay(
            AudioManager.BGM_INDEX.MAIN_00, true , 0.0f, 0.5f, 1.0f 
        );

        // フラグ初期化
        mGameEndFlg = false;

        // 広告設定
        AdManager.Instance.ShowBanner( AdManager.BANNER_POS.TOP, false );
        AdManager.Instance.ShowBanner( AdManager.BANNER_POS.BOTTOM, true );
        AdManager.Instance.FelloActive( false );

        // スクリーンショット初期化
        mScreenShotTex = new Texture2D(
            Screen.width, Screen.height, TextureFormat.ARGB32, false
        );
    }


    // ステージ生成
    public void StateCreateStage() {
        // ステージ生成
        SingletonCustom<MiniGame_MiniGameManager>.Instance.CreateStage();

        // プレイヤー設定
        SingletonCustom<MiniGame_PlayerManager>.Instance.SetCamera( m3DCamera );
        // After the eraser appears, a retry waits 1.0 and goes straight to the end-of-game watch,
        // then clears the flag. This skips the title dialog and the daily time check. A normal
        // start waits 0.5 for the title dialog.
        SingletonCustom<MiniGame_PlayerManager>.Instance.APPEAR_ERASER();

        // 前のゲームから再度起動された場合
        if( gsMiniGameRetry ) {
            // 待ち時間
            mIntervalTime = 1.0f;

            // チェック処理
            SetState( StateCheckGameEndInit, StateCheckGameEnd );

            // リトライするか設定
            gsMiniGameRetry = false;

        // 通常起動時
        } else {
            // 待ち時間
            mIntervalTime = 0.5f;

            // ＯＫ待ち
            SetState( StateHelpWaitInit, StateHelpWait );
        }
    }


    // ヘルプ待ち
    public void StateHelpWaitInit() {
        // 表示
        mHomerunTitleDialog.SetActive( true );
        // Starting from scale zero lets the tween grow the dialog to full size over 0.4 seconds.
        mHomerunTitleDialog.transform.localScale = new Vector3( 0.0f, 0.0f, 1.0f );

        // 拡大表示
        iTween.ScaleTo(
            mHomerunTitleDialog,
            iTween.Hash(
                "x", 1,
                "y", 1,
                "time", 0.4f,
                "islocal", true,
                "easetype", iTween.EaseType.easeOutQuad
            )
        );
    }


    /// <summary>
    /// Nothing runs each frame; the scene moves on from here through the OK handlers.
    /// </summary>
    public void StateHelpWait() { }


    // タイトルダイヤログ : OK
    public void ClickHelpOK() {
        // accessFlg blocks repeat taps while a time request is pending. Only CallbackTime clears
        // it, so OK stays ignored until a reply arrives.
        if( accessFlg == true ) {
            return;
        }

        // パーソル再生
        SingletonCustom<AudioManager>.Instance.SePlay(
            AudioManager.SE_INDEX.BUTTON_OK02, false, 0.0f, 1.0f, 1.0f
        );

        // 現在時刻をチェック
        SingletonCustom<NiftyNetwork>.Instance.CallNowTime(
            CallbackTime, false
        );
        accessFlg = true;
        Debug.Log( "CallNowTime" );
    }


    /// <summary>
    /// Takes the same path as a successful CallbackTime, but without requesting the time or
    /// recording the day, so the daily play is not used up.
    /// </summary>
    public void DebugClickHelpOK() {
            SingletonCustom<AudioManager>.Instance.SePlay(
            AudioManager.SE_INDEX.BUTTON_OK02, false, 0.0f, 1.0f, 1.0f
        );

        // 表示(アニメーション)
        iTween.ScaleTo(
            mHomerunTitleDialog,
            iTween.Hash(
                "x", 0,
                "y", 0,
                "time", 0.4f,
                "islocal", true,
                "easetype", iTween.EaseType.easeOutQuad
            )
        );

        // 待ち時間
        mIntervalTime = 0.5f;

        // チェック処理
        SetState( StateStartDirectionInit, StateStartDirection );

        // ゲームオーバーを消して続行
        mHomerunTimeDialog.SetActive( false );
    }


    // タイトルダイヤログ : NO
    public void ClickHelpNo() {
        // ロード中は無効
        if( SingletonCustom<SceneManager>.Instance.GetFadeFlg() == true ) {
            return;
        }

        SingletonCustom<SceneManager>.Instance.NextScene(
            SceneManager.SCENE_TYPE.TITLE,
            LoadingManager.FADE_TYPE.OUT,
            false
        );

        // パーソル再生
        SingletonCustom<AudioManager>.Instance.SePlay(
            AudioManager.SE_INDEX.BUTTON_OK02, false, 0.0f, 1.0f, 1.0f
        );
    }


    // タイムダイアログクリック
    public void ClickTimeDialog() {
        SingletonCustom<AudioManager>.Instance.SePlay(
            AudioManager.SE_INDEX.BUTTON_OK01, false, 0.0f, 1.0f, 1.0f
        );
        // This only hides the time dialog. The title dialog stays up and no new state is set, so
        // OK can be pressed again.
        mHomerunTimeDialog.SetActive( false );
    }


    // ゲーム開始演出初期化
    public void StateStartDirectionInit() {}


    // ゲーム開始演出
    public void StateStartDirection() {
        // カウントダウンスタート
        mStartDirection.STATE_START();

        // チェック処理
        SetState( StateCheckGameEndInit, StateCheckGameEnd );

        // 待ち時間
        mIntervalTime = 1.0f;
    }


    // ゲームステート初期化
    public void StateCheckGameEndInit() {
        // Both the normal start and the retry path enter through this init, so the end flag is
        // reset for each.
        mGameEndFlg = false;

        // プレイヤーを動かせるように
        SingletonCustom<MiniGame_PlayerManager>.Instance.SetGameStartFlg( true );
    }

    // ゲームステート
    public void StateCheckGameEnd() {
        // ゲーム失敗
        if( SingletonCustom<MiniGame_MiniGameManager>.Instance.IsGameFailed() == true ) {
            // Failure and clear take the same path: switch to StateGameEnd, mark the game ended so
            // pause is refused, and hide the screenshot button.
            SetState( StateGameEnd, true );
            mGameEndFlg = true;

            // 待ち時間
            mIntervalTime = 1.0f;
            mScreenShotButton.SetActive( false );

        // ゲームクリア
        } else if( SingletonCustom<MiniGame_MiniGameManager>.Instance.IsGameClear() == true ) {
            SetState( StateGameEnd, true );
            mGameEndFlg = true;

            // 待ち時間
            mIntervalTime = 1.0f;
            mScreenShotButton.SetActive( false );
        }
    }


    // ゲーム終了ステート
    public void StateGameEnd() {
        // Raising mDirectionFlg hands over to Update, which waits for mDirectionEndFlg.
        // SetState(null, true) leaves no state, so this runs once.
        mHomerunEraser.mDirectionFlg = true;

        Debug.Log( "StateGameEnd" );
        SetState( null, true );
    }


    // 一時停止ボタンクリック
    public void ClickPauseButton() {
        // ゲーム終了後は使えない
        if( mGameEndFlg == true ) {
            return;
        }

        mPauseObject.SetActive( true );
        SetPauseFlg( PAUSE_LEVEL.GAME );
    }


    // スクリーンショットボタンクリック
    public void ClickScreenShotButton() {
        SetPauseFlg( PAUSE_LEVEL.GAME );

        // パーソル再生
        SingletonCustom<AudioManager>.Instance.SePlay(
            AudioManager.SE_INDEX.BUTTON_OK01, false, 0.0f, 1.0f, 1.0f
        );

        // スクリーンショット
        StartCoroutine( ScreenShot() );
    }


    // スクリーンショットコルーチン
    IEnumerator ScreenShot() {
        // レンダリング終了を待つ
        yield return new WaitForEndOfFrame();

        // スクリーンショット
        string path = SingletonCustom<ScreenShotManager>.Instance.Shot( ref mScreenShotTex, "JPG" );

        // スクリーンショット表示
        yield return new WaitForEndOfFrame();
        // As in MiniGame_MiniGame, the capture waits for a fully rendered frame, and the preview
        // appears a frame later.
        SingletonCustom<ScreenShotManager>.Instance.SetTexturePath( path );
        SingletonCustom<ScreenShotManager>.Instance.ShowScreenShot( true );
    }



    // ミニゲーム終了監視
    void Update() {
        // Escape goes through ClickPauseButton, so it is refused once the game has ended.
        base.Update();    

        // ポーズ
        if( Input.GetKeyDown( KeyCode.Escape ) == true ) {
            ClickPauseButton();
        }

        // ゲーム終了演出中
        if( mHomerunEraser.mDirectionFlg == true
            && mHomerunEraser.mDirectionEndFlg == true ) {
            // The flag is lowered before opening, so the result opens only once.
            mHomerunEraser.mDirectionFlg = false;

            SingletonCustom<MiniGame_MiniGameManager>.Instance.OpenMiniGameResult();
        }
    }


    // リトライボタンクリック
    public void ClickRetryButton() {
        // ゲームクリア、ゲーム失敗時後
        if( mGameEndFlg == true ) {
            // ロード中は無効
            if( SingletonCustom<SceneManager>.Instance.GetFadeFlg() == true ) {
                // The fade check applies only after the game has ended; during play, a retry is
                // accepted here.
                return;
            }
        }
        
        // パーソル再生
        SingletonCustom<AudioManager>.Instance.SePlay(
            AudioManager.SE_INDEX.BUTTON_OK01, false, 0.0f, 1.0f, 1.0f
        );

        // シーン再生成
        SingletonCustom<SceneManager>.Instance.NextScene(
            SceneManager.SCENE_TYPE.MINI_GAME, LoadingManager.FADE_TYPE.OUT, false
        );

        // リトライする
        gsMiniGameRetry = true;
    }

    // 現在時刻を取得できた時のコールバック
    public void CallbackTime( NiftyNetwork.ReturnTime time ) {
        // Cleared first, so every reply, including a failed one, lets OK be pressed again.
        accessFlg = false;

        // 情報を取得できなかった時は時刻をチェックしない
        if( time.success ) {
            // 日付チェック
            if( CheckDayGame( time.dateTime.Value ) ) {
                // ミニゲームをプレイ可能にする
                SetDayGameNum( time.dateTime.Value );

                // 表示(アニメーション)
                iTween.ScaleTo(
                    mHomerunTitleDialog,
                    iTween.Hash(
                        "x", 0,
                        "y", 0,
                        "time", 0.4f,
                        "islocal", true,
                        "easetype", iTween.EaseType.easeOutQuad
                    )
                );

                // 待ち時間
                mIntervalTime = 0.5f;

                // チェック処理
                SetState( StateStartDirectionInit, StateStartDirection );
            } else {
                // ゲームオーバー表示
                mHomerunTimeDialog.SetActive( true );

                // 選手のモーションをストップ
                mHomerunEraser.SetLastPlay();
            }
        // 通信失敗
        } else {
            // On a failed request the dialog is shown, and the scene stays in StateHelpWait with
            // the title dialog up.
            mMiniGameDialog.Show( MiniGame_Dialog.FAILED_TYPE.NONE );
            return;
        }
    }

    // 日付記録
    private void SetDayGameNum( DateTime dateTime ) {
        // The per-date key marks that date as played. The year, month and day keys keep the last
        // played date.
        PlayerPrefs.SetInt( "DEFINE_MINI_GAME_" + dateTime.ToString( "yyyy/MM/dd" ), 1 );
        PlayerPrefs.SetInt( "DEFINE_MINI_GAME_YEAR", dateTime.Year );
        PlayerPrefs.SetInt( "DEFINE_MINI_GAME_MONTH", dateTime.Month );
        PlayerPrefs.SetInt( "DEFINE_MINI_GAME_DAY", dateTime.Day );
    }

    // 日付チェック
    private bool CheckDayGame( DateTime dateTime ) {

        // 最初は通す
        bool check = true;

        // 1日に一回プレイできる
        int num = PlayerPrefs.GetInt( 
            "DEFINE_MINI_GAME_" + dateTime.ToString( "yyyy/MM/dd" ), 0
        );
        // Any non-zero value stored for that date means the day's play is used. The first OK on a
        // date finds 0 and passes, and SetDayGameNum stores 1. A later OK the same day then finds
        // 1 and fails.
        if( num != 0 ) {
            check = false;
        }

        return check;
    }
}
