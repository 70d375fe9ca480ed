/*
 * Shows the home-run result panel and pays out points for the area reached. StartMiniGameResult
 * drops the panel in from above and reads the result number from MiniGame_MiniGameManager. It
 * starts the counter at the saved total, adds the area's points to the save data, and shows that
 * area's label and sound. Finally it lets the counter run up to the new total. One second later,
 * Fase1 plays a closing sound chosen by the same result. Start hides the panel so it waits
 * inactive until opened.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Result_HomerunEraser : MiniGame_Result
{
    public GameObject HomeRun;
    public GameObject ThreeBase;
    public GameObject TwoBase;
    public GameObject Hit;
    public GameObject Out;
    public GameObject DoublePlay;
    public TextMesh PointText;
    public NumberSpriteManager havePoint;
    public MiniGame_Point miniGamePoint;

    /// <summary>
    /// These are the points per area, from 500 for a home run down to 30 for a double play.
    /// </summary>
    private int HOMERUN_POINT = 500;
    private int THREEBASE_POINT = 300;
    private int TWOBASE_POINT = 200;
    private int HIT_POINT = 100;
    private int OUT_POINT = 50;
    private int DOUBLE_POINT = 30;

    /// <summary>
    /// After the base start, MoveFrom makes the panel fall from a local y of 1100 to its placed
    /// position, with a bouncing ease over one second.
    /// </summary>
    public override void StartMiniGameResult() {
        base.StartMiniGameResult();

        // 上から落下表示
        iTween.MoveFrom(
            this.gameObject,
            iTween.Hash(
                "y", 1100,
                "isLocal", true,
                "time", 1,
                "easetype", iTween.EaseType.easeOutBounce
            )
        );

        Debug.Log( "StartMiniGameResult : ResultNum = " 
            + SingletonCustom<MiniGame_MiniGameManager>.Instance.GetResultNum() );
        int resultNum = SingletonCustom<MiniGame_MiniGameManager>.Instance.GetResultNum();
        // The saved total is read before AddEraserPoint so the counter starts from the old value:
        // 1200 before a HIT climbs to 1300.
        miniGamePoint.SetBeforePoint( GameSaveData.GetEraserPoint() );
        
        string getPoint = Define.IsEnglishLanguage() ? "P Get!" : "Pゲット！";

        // Each area adds its points, writes the amount with the localized suffix, shows its label
        // and plays a sound. A value matching no case adds nothing and shows no label.
        switch( resultNum ) {
            case (int)Homerun_Area.THREEBASE:
                Debug.Log( "ThreeBase" );
                GameSaveData.AddEraserPoint( THREEBASE_POINT );
                PointText.text = THREEBASE_POINT + getPoint;
                ThreeBase.SetActive( true );
                SingletonCustom<AudioManager>.Instance.SePlay(
                    AudioManager.SE_INDEX.BASEBALL_HIT, false, 0.0f, 1.0f, 1.0f
                );
                break;
            case (int)Homerun_Area.DOUBLE_PLAY:
                Debug.Log( "DoublePlay" );
                GameSaveData.AddEraserPoint( DOUBLE_POINT );
                PointText.text = DOUBLE_POINT + getPoint;
                DoublePlay.SetActive( true );
                SingletonCustom<AudioManager>.Instance.SePlay(
                    AudioManager.SE_INDEX.BASEBALL_OUT, false, 0.0f, 1.0f, 1.0f
                );
                break;
            // Only a home run also adds 1 to the online home-run achievement.
            case (int)Homerun_Area.HOMERUN:
                Debug.Log( "HomeRun" );
                GameSaveData.AddEraserPoint( HOMERUN_POINT );
                PointText.text = HOMERUN_POINT + getPoint;
                HomeRun.SetActive( true );
                SingletonCustom<AudioManager>.Instance.SePlay(
                    AudioManager.SE_INDEX.BASEBALL_HOMERUN, false, 0.0f, 1.0f, 1.0f
                );
                // 達成度を送信
                OnlineUserData.PlusAchieveInt( 
                    OnlineUserData.ACHIEVE_TYPE.HORMRUN, 1
                );
                break;
            case (int)Homerun_Area.OUT:
            // A result of -1 is paid and shown exactly like OUT.
            case -1:
                Debug.Log( "Out" );
                GameSaveData.AddEraserPoint( OUT_POINT );
                PointText.text = OUT_POINT + getPoint;
                Out.SetActive( true );
                SingletonCustom<AudioManager>.Instance.SePlay(
                    AudioManager.SE_INDEX.BASEBALL_OUT, false, 0.0f, 1.0f, 1.0f
                );
                break;
            case (int)Homerun_Area.TWOBASE:
                Debug.Log( "TwoBase" );
                GameSaveData.AddEraserPoint( TWOBASE_POINT );
                PointText.text = TWOBASE_POINT + getPoint;
                TwoBase.SetActive( true );
                SingletonCustom<AudioManager>.Instance.SePlay(
                    AudioManager.SE_INDEX.BASEBALL_HIT, false, 0.0f, 1.0f, 1.0f
                );
                break;
            case (int)Homerun_Area.HIT:
                Debug.Log( "Hit" );
                GameSaveData.AddEraserPoint( HIT_POINT );
                PointText.text = HIT_POINT + getPoint;
                Hit.SetActive( true );
                SingletonCustom<AudioManager>.Instance.SePlay(
                    AudioManager.SE_INDEX.BASEBALL_HIT, false, 0.0f, 1.0f, 1.0f
                );
                break;
        }

        // Read after the switch, so the counter's target includes the points just added.
        miniGamePoint.SetAfterPoint( GameSaveData.GetEraserPoint() );
        
        // Started by name with resultNum as its argument, so the closing sound follows the same
        // result.
        StartCoroutine( "Fase1", resultNum );
    }


    // 初期化
    void Start() {
        // 待機
        this.gameObject.SetActive( false );
    }
    
    IEnumerator Fase1( int result ) {
        yield return new WaitForSeconds( 1.0f );

        // Hits and extra bases get a clear sound, a home run the game-clear sound, a double play
        // game-over, and OUT or -1 a failure sound. Any other value plays nothing.
        switch( result ) {
            case (int)Homerun_Area.THREEBASE:
                Debug.Log( "ThreeBase" );
                SingletonCustom<AudioManager>.Instance.SePlay(
                    AudioManager.SE_INDEX.CHALLENGE_CLEAR, false, 0.0f, 1.0f, 1.0f
                );
                break;
            case (int)Homerun_Area.DOUBLE_PLAY:
                Debug.Log( "DoublePlay" );
                SingletonCustom<AudioManager>.Instance.SePlay(
                    AudioManager.SE_INDEX.GAME_OVER, false, 0.0f, 1.0f, 1.0f
                );
                break;
            case (int)Homerun_Area.HOMERUN:
                Debug.Log( "HomeRun" );
                SingletonCustom<AudioManager>.Instance.SePlay(
                    AudioManager.SE_INDEX.GAME_CLEAR, false, 0.0f, 1.0f, 1.0f
                );
                break;
            case (int)Homerun_Area.OUT:
            case -1:
                Debug.Log( "Out" );
                SingletonCustom<AudioManager>.Instance.SePlay(
                    AudioManager.SE_INDEX.CHALLENGE_FAILED, false, 0.0f, 1.0f, 1.0f
                );
                break;
            case (int)Homerun_Area.TWOBASE:
                Debug.Log( "TwoBase" );
                SingletonCustom<AudioManager>.Instance.SePlay(
                    AudioManager.SE_INDEX.CHALLENGE_CLEAR, false, 0.0f, 1.0f, 1.0f
                );
                break;
            case (int)Homerun_Area.HIT:
                Debug.Log( "Hit" );
                SingletonCustom<AudioManager>.Instance.SePlay(
                    AudioManager.SE_INDEX.CHALLENGE_CLEAR, false, 0.0f, 1.0f, 1.0f
                );
                break;
        }
    }
}
