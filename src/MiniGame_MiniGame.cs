/*
 * Judges whether the selected mini game has been cleared, and shows its result. STATE_CLEAR_CHECK
 * looks up the clear type of the mini game chosen in Scene_MiniGame and hands the matching check
 * method to SetState. Each check inspects mTarget, mObject or the player's eraser. When its
 * condition holds, it reports a clear to MiniGame_MiniGameManager and usually calls
 * SetState(null). The home-run check writes mResultNum instead, which SetResultNum also writes and
 * GetResultNum exposes. The class also places and opens the result object and handles the
 * screenshot and share buttons.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

// ミニゲーム管理
public class MiniGame_MiniGame : StateBaseClass
{
    //　プレイヤーアンカー
    public GameObject mPlayerAnchor;
    //　ミニゲームオブジェクト配列
    public MiniGame_Object[] mTarget;
    /// <summary>
    /// These objects are what IsAllStop waits on, kept apart from mTarget, which the clear checks
    /// count or test.
    /// </summary>
    public MiniGame_Object[] mObject;
    /// <summary>
    /// This is the per-axis threshold in degrees for StateFallMiniGameEC: a target counts as fallen
    /// when an axis lies between this value and 360 minus it.
    /// </summary>
    public Vector3 mFallRot;
    [SerializeField]
    private bool PLAYER_STAY = false;
    public bool PLAYER_STAY_ADD_RIGIDBODY = false;
    /// <summary>
    /// This is the per-axis band for StateRotMiniGameEC. A clear needs every axis of every target
    /// to lie outside the range from this value to 360 minus it.
    /// </summary>
    [SerializeField]
    private Vector3 mCheckRot;
    /// <summary>
    /// A value of -1 means unset; Init then replaces it with the number of targets.
    /// </summary>
    [SerializeField]
    private int QUOTA_FALL_NUM = -1;

    private int mFallNum;
    public bool PLAYER_RESET_POS = false;
    // リザルトオブジェクト
    [SerializeField]
    private MiniGame_Result mResultObj;
    /// <summary>
    /// This is the home-run result, where -1 marks a dropped or stalled eraser.
    /// PointCheck_HomerunEraser writes its area only while this is zero or more, so a -1 stays.
    /// </summary>
    private int mResultNum = 0;
    /// <summary>
    /// Its z is the line the eraser crosses while moving toward negative z. Stopping beyond it
    /// counts as a miss.
    /// </summary>
    [SerializeField]
    private Transform mCheckAnchor;

    // スクリーンショット用
    Texture2D mScreenShotTex;

    /// <summary>
    /// Runs the base setup first, then fills in the quota: five targets with the quota left at -1
    /// give a quota of 5. It then allocates the screen-sized texture that ScreenShot passes to the
    /// capture.
    /// </summary>
    public override void Init() {
        base.Init();

        // 設定してなかったら撃ち落とし数＝倒す位置の数
        if( QUOTA_FALL_NUM == -1 ) {
            QUOTA_FALL_NUM = mTarget.Length;
        }

        // スクリーンショット初期化
        mScreenShotTex = new Texture2D(
            Screen.width, Screen.height, TextureFormat.ARGB32, false
        );
    }

    // クリアするかチェック
    public void STATE_CLEAR_CHECK() {
        // イベント
        switch( MiniGame_Data.mMiniGameData[Scene_MiniGame.GetSelectMiniGameNo()].mClearType ) {
            // なし
            case (int)MiniGame_Data.CLEAR_TYPE_TABLE.OTHER :
                // OTHER leaves the current state as it is.
                break;
            // ホームランイレーザー
            case (int)MiniGame_Data.CLEAR_TYPE_TABLE.HOMERUN_ERASER :
                SetState( StateMiniGameECHomeRunEraser );
                break;
            case (int)MiniGame_Data.CLEAR_TYPE_TABLE.TARGET_DESTROY :
                SetState( StateDestroyMiniGameEC );
                break;
            case (int)MiniGame_Data.CLEAR_TYPE_TABLE.TARGET_FALL :
                SetState( StateFallMiniGameEC );
                break;
            case (int)MiniGame_Data.CLEAR_TYPE_TABLE.TARGET_FALL_OUT :
                SetState( StateFallOutMiniGameEC );
                break;
            case (int)MiniGame_Data.CLEAR_TYPE_TABLE.GET_POINT :
                SetState( StateGetPointMiniGameEC );
                break;
            case (int)MiniGame_Data.CLEAR_TYPE_TABLE.TARGET_ROT :
                SetState( StateRotMiniGameEC );
                break;
            case (int)MiniGame_Data.CLEAR_TYPE_TABLE.ALL_DELETE :
                SetState( StateAllDeleteMiniGameEC );
                break;
        }
    }


    // ホームランイレーザー消しゴム判定
    private void StateMiniGameECHomeRunEraser() {
        // A dropped eraser is a miss wherever it is.
        if( SingletonCustom<MiniGame_PlayerManager>.Instance.GetMyEraser().IsDrop() ) {
            mResultNum = -1;
        }

        //　消しゴムが所定の位置より小さいかdisableになったら
        // ーＺで負の方向に進むのでmCheckAnchor.position.zより小さいとおかしい
        Vector3 pos = SingletonCustom<MiniGame_PlayerManager>.Instance.GetMyEraser().transform.position;
        // Coming to rest past the anchor line is also a miss. An eraser still moving, or short of
        // the line, leaves the result unchanged.
        if( pos.z < mCheckAnchor.position.z ) {
            if( SingletonCustom<MiniGame_PlayerManager>.Instance.GetMyEraser().IsStop() ) {
                mResultNum = -1;
            }
        }
    }


    // サッカー判定
    private void StateSoccerMiniGameEC() {
    }


    // 撃ち落とし判定
    private void StateDestroyMiniGameEC() {
        // 落としていないものが一個でもあったら
        for( int i = 0; i < mTarget.Length; i++ ) {
            // Any target not yet dropped ends this pass; an empty mTarget clears at once.
            if( mTarget[i].IsDrop() == false ) {
                return;
            }
        }
        
        // ミニゲームクリア
        SingletonCustom<MiniGame_MiniGameManager>.Instance.SetGameClear( true );
        // SetState(null) follows SetGameClear so that this check is not left in place.
        SetState( null );
    }

    
    // 倒し判定
    private void StateFallMiniGameEC() {
        // Nothing is judged until every object in mObject is dropped or stopped, so a target still
        // tipping over is not counted mid-fall.
        if( IsAllStop() == false ) {
            return;
        }

        mFallNum = 0;
        // The count restarts at zero each pass, and the continue counts a target at most once.
        // With mFallRot.x = 60, an x rotation of 90 lies in 60 to 300 and counts, while 20 or 340
        // does not.
        for( int i = 0; i < mTarget.Length; i++ ) {
            // 指定の値に倒したので
            Debug.Log( "Rot = " + mTarget[i].transform.GetNegativeNumberRotation() );
            Debug.Log( "Check = " + mFallRot );

            // 指定の範囲に倒れていたら数える
            if( mTarget[i].transform.GetNegativeNumberRotation().x >= mFallRot.x
                && mTarget[i].transform.GetNegativeNumberRotation().x <= 360.0f - mFallRot.x ) {
                mFallNum++;
                Debug.Log( "mFallNum = " + mFallNum );
                continue;
            }
            
            if( mTarget[i].transform.GetNegativeNumberRotation().y >= mFallRot.y
                && mTarget[i].transform.GetNegativeNumberRotation().y <= 360.0f - mFallRot.y ) {
                mFallNum++;
                Debug.Log( "mFallNum = " + mFallNum );
                continue;
            }
            
            if( mTarget[i].transform.GetNegativeNumberRotation().z >= mFallRot.z
                && mTarget[i].transform.GetNegativeNumberRotation().z <= 360.0f - mFallRot.z ) {
                mFallNum++;
                Debug.Log( "mFallNum = " + mFallNum );
                continue;
            }
        }

        // mFallNumが指定の数以上だったらクリア
        if( mFallNum >= QUOTA_FALL_NUM ) {
            // ミニゲームクリア
            SingletonCustom<MiniGame_MiniGameManager>.Instance.SetGameClear( true );
            SetState( null );
        }
    }


    // 取得ポイント数判定
    public void StateGetPointMiniGameEC() {
    }


    // 落とし判定
    private void StateFallOutMiniGameEC() {
        // Clears when every target is at rest or dropped and none has been deactivated. This state
        // stays in place, which lets IsDefenseMiniGameFinish keep detecting it with IsState.
        if( IsTargetAllStop() == true && IsTargetAllActive() == true ) {
            SingletonCustom<MiniGame_MiniGameManager>.Instance.SetGameClear( true );
        }
    }


    // 時計判定
    private void StateRotMiniGameEC() {
        // 止まってなかったらはじく
        if( IsAllStop() == false ) {
            return;
        }
        
        // Any axis of any target inside its band means the clock has not been turned back far
        // enough. With mCheckRot.z = 30, a z of 10 or 340 passes but 180 ends the pass.
        for( int i = 0; i < mTarget.Length; i++ ) {
            // 時計をまわせてない
            if( mTarget[i].transform.GetNegativeNumberRotation().x >= mCheckRot.x &&
                mTarget[i].transform.GetNegativeNumberRotation().x <= 360.0f - mCheckRot.x ) {
                return;
            }
            
            // 時計をまわせてない
            if( mTarget[i].transform.GetNegativeNumberRotation().y >= mCheckRot.y &&
                mTarget[i].transform.GetNegativeNumberRotation().y <= 360.0f - mCheckRot.y ) {
                return;
            }
            
            // 時計をまわせてない
            if( mTarget[i].transform.GetNegativeNumberRotation().z >= mCheckRot.z &&
                mTarget[i].transform.GetNegativeNumberRotation().z <= 360.0f - mCheckRot.z ) {
                return;
            }
        }
        
        // ミニゲームクリア
        SingletonCustom<MiniGame_MiniGameManager>.Instance.SetGameClear( true );
        SetState( null );
    }


    // 全クリア判定
    private void StateAllDeleteMiniGameEC() {
        // 止まってなかったらはじく
        if( IsAllStop() == false ||
            SingletonCustom<MiniGame_PlayerManager>.Instance.IsPlayerStop() == false ) {
            return;
        }

        // Objects and player must both be still; then any target still active blocks the clear, so
        // every target has to be deactivated.
        for( int i = 0; i < mTarget.Length; i++ ) {
            // 表示されているものが一個でもあったら
            if( mTarget[i].gameObject.activeSelf ) {
                return;
            }
        }

        // ミニゲームクリア
        SingletonCustom<MiniGame_MiniGameManager>.Instance.SetGameClear( true );
        SetState( null );
    }


    // 対象のオブジェクトが画面内にあるか
    public bool IsTargetAllActive() {
        // Returns false at the first deactivated target, and true for an empty array.
        for( int i = 0; i < mTarget.Length; i++ ) {
            if( mTarget[i].gameObject.activeSelf == false ) {
                return false;
            }
        }

        return true;
    }


    // 対象のオブジェクトが止まっているか
    public bool IsTargetAllStop() {
        // A target counts as settled if it is dropped or stopped. An empty array gives true.
        for( int i = 0; i < mTarget.Length; i++ ) {
            if( mTarget[i].IsDrop() == false && mTarget[i].IsStop() == false ) {
                return false;
            }
        }

        return true;
    }


    // 全オブジェクトが止まっているか
    public bool IsAllStop() {
        // Same test as IsTargetAllStop, but over mObject.
        for( int i = 0; i < mObject.Length; i++ ) {
            if( mObject[i].IsDrop() == false && mObject[i].IsStop() == false ) {
                return false;
            }
        }

        return true;
    }


    public bool IsPlayerStay() {
        return PLAYER_STAY;
    }


    /// <summary>
    /// Outside the fall-out check this reports finished. Inside it, finished means the same
    /// condition that check clears on.
    /// </summary>
    public bool IsDefenseMiniGameFinish() {
        if( IsState( StateFallOutMiniGameEC ) ) {
            return IsTargetAllStop() && IsTargetAllActive();
        }

        return true;
    }


    // リザルトオブジェクトを開く
    public void OpenMiniGameResult( Vector3 _resultPos ) {
        // リザルトオブジェクトを表示
        mResultObj.transform.position = _resultPos;
        // The object is moved and activated before MiniGame_Result.OpenMiniGameResult runs, so the
        // result opens at _resultPos.
        mResultObj.gameObject.SetActive( true );

        // リザルトを開く
        mResultObj.OpenMiniGameResult();
    }


    // 現在のリザルトを取得
    public int GetResultNum() {
        return mResultNum;
    }


    // 現在のリザルトを設定
    public int SetResultNum( int _resultNum ) {
        return( mResultNum = _resultNum );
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
        // The capture waits for WaitForEndOfFrame, so the frame is fully rendered. The preview
        // appears one frame later, so it is never in the captured image.
        SingletonCustom<ScreenShotManager>.Instance.SetTexturePath( path );
        SingletonCustom<ScreenShotManager>.Instance.ShowScreenShot( true );
    }

    // シェアボタンクリック
    public void ClickTwitterButton() {
        // ロード中は無効
        if( SingletonCustom<SceneManager>.Instance.GetFadeFlg() == true ) {
            return;
        }

        // シェア用の文字列を作成
        if( Define.IsEnglishLanguage() ) {
            // Both language versions share the same line layout, and ClickLineButton repeats the
            // same text, so keep them in step.
            AdManager.Instance.ShowShareTwitter(
                "[DropEraser]" + Environment.NewLine + 
                Environment.NewLine + 
                "Flick! Hit! Push!" + Environment.NewLine + 
                "Let's play application in good old DropEraser!" +  Environment.NewLine +
                Environment.NewLine + 
                "AppURL : https://play.google.com/store/apps/details?id=jp.co.dravito.lormerio.droperaser"
            );
        } else {
            AdManager.Instance.ShowShareTwitter(
                "[消しゴム落とし]" + Environment.NewLine + 
                Environment.NewLine + 
                "弾いて！ぶつけて！突き落とせ！" + Environment.NewLine + 
                "懐かしの消しゴム落としをアプリで遊ぼう！" +  Environment.NewLine +
                Environment.NewLine + 
                "アプリURL : https://play.google.com/store/apps/details?id=jp.co.dravito.lormerio.droperaser"
            );
        }

        // パーソル再生
        SingletonCustom<AudioManager>.Instance.SePlay(
            AudioManager.SE_INDEX.BUTTON_OK01, false, 0.0f, 1.0f, 1.0f
        );
    }


    // シェアボタンクリック
    public void ClickLineButton() {
        // シェア用の文字列を作成
        if( Define.IsEnglishLanguage() ) {
            // Same text as ClickTwitterButton, sent through ShowShareLine.
            AdManager.Instance.ShowShareLine(
                "[DropEraser]" + Environment.NewLine + 
                Environment.NewLine + 
                "Flick! Hit! Push!" + Environment.NewLine + 
                "Let's play application in good old DropEraser!" +  Environment.NewLine +
                Environment.NewLine + 
                "AppURL : https://play.google.com/store/apps/details?id=jp.co.dravito.lormerio.droperaser"
            );
        } else {
            AdManager.Instance.ShowShareLine(
                "[消しゴム落とし]" + Environment.NewLine + 
                Environment.NewLine + 
                "弾いて！ぶつけて！突き落とせ！" + Environment.NewLine + 
                "懐かしの消しゴム落としをアプリで遊ぼう！" +  Environment.NewLine +
                Environment.NewLine + 
                "アプリURL : https://play.google.com/store/apps/details?id=jp.co.dravito.lormerio.droperaser"
            );
        }

        // パーソル再生
        SingletonCustom<AudioManager>.Instance.SePlay(
            AudioManager.SE_INDEX.BUTTON_OK01, false, 0.0f, 1.0f, 1.0f
        );
    }
}
