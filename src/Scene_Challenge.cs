/*
 * Root state machine of the challenge scene, driving a stage through its phases with the
 * StateBaseClass SetState calls. Init builds the stage. A first play then shows a help dialog and
 * waits for its OK callback, while a retry skips it. The start presentation plays next, then the
 * code polls for failure or clear, and after that creates and shows the result UI. The retry flag
 * is kept in PlayerPrefs so that it survives the scene reload that ClickRetryButton triggers.
 * Pause and screenshot buttons work beside the state flow.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

/// <summary>
/// チャレンジシーンのルート
/// </summary>
public class Scene_Challenge : StateBaseClass
{
	public Camera m3DCamera;                              // カメラ
		public Vector3 m3DCameraPntBackUp;

		private GameObject mPauseObjectPref;                    // ポーズ
		private GameObject mPauseObject;
		
		private Challenge_Result mResultObjectPref;             // 結果
		private Challenge_Result mResultObject;

		private PartyBattle_Result mPartyBattleResultPref;             // 結果
		private PartyBattle_Result mPartyBattleResult;                 // 結果

		private Challenge_Start mStartDirectionPref;            // ゲーム開始演出
		private Challenge_Start mStartDirection;

		private Texture2D       mScreenShotTex;                 // スクリーンショット用

	/// <summary>
	/// スクリーンショットボタン.
	/// </summary>
	public GameObject mScreenShotButton;

	/// <summary>
	/// リトライボタン.
	/// </summary>
	public GameObject mRetryButton;

	/// <summary>
	/// 最初に読み込まれた時.Startが未だの時
	/// </summary>
	[NonSerialized]
	public bool IsRoot = true;

	static readonly string PREF_CHALLENGE_RETRY = "PREF_CHALLENGE_RETRY";
	/// <summary>
	/// The flag is stored as an int, where 1 means true and a missing key reads as false. The
	/// setter saves at once so the value is already on disk when the scene reloads.
	/// </summary>
	public static bool gsChallengeRetry
	{
		get
		{
			return PlayerPrefs.GetInt(PREF_CHALLENGE_RETRY, 0) == 1;
		}
		set
		{
			PlayerPrefs.SetInt(PREF_CHALLENGE_RETRY, value ? 1 : 0);
			PlayerPrefs.Save();
		}
	}
	/// <summary>
	/// Reports true once the player manager's start flag is set or the stage manager reports any
	/// failed, cleared or once-failed result.
	/// </summary>
	public static bool IsDuringGame()
	{
		return SingletonCustom<Challenge_PlayerManager>.Instance.GetGameStartFlg() || SingletonCustom<Challenge_StageManager>.Instance.IsGameFailed() || SingletonCustom<Challenge_StageManager>.Instance.IsGameClear() || SingletonCustom<Challenge_StageManager>.Instance.IsGameOnceFaile();
	}

		public override void Init()
		{
			SingletonCustom<AudioManager>.Instance.BgmStop(AudioManager.BGM_INDEX.MAX_NUM);

			// StateCreateStage is the first state of every load of this scene.
			SetState(new StateMethod(StateCreateStage), true);

			SingletonCustom<AudioManager>.Instance.BgmPlay(AudioManager.BGM_INDEX.MAIN_00, true, 0.0f, 0.5f, 1.0f);

			SingletonCustom<Challenge_StageManager>.Instance.SetGameEnd(false);

				AdManager.Instance.ShowBanner(AdManager.BANNER_POS.TOP, false);
				AdManager.Instance.ShowBanner(AdManager.BANNER_POS.BOTTOM, true);
				AdManager.Instance.FelloActive(false);

				// One screen-sized RGB24 texture without mipmaps is made here and passed by ref to
				// every capture. Screenshots therefore depend on Init having run.
				mScreenShotTex = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
				SingletonCustom<GlobalCameraManager>.Instance.SetCameraGlobalRect(m3DCamera);

				// チャレンジ以外では非表示
				mRetryButton.SetActive(Challenge_Data.CheckChallengeType(Challenge_Data.ChallengeType.SINGLE));
		}

		/// <summary>
		/// ステージ生成
		/// </summary>
		public void StateCreateStage(){

			// ステージ生成
			SingletonCustom<Challenge_StageManager>.Instance.CreateStage();
			// This must follow CreateStage, because the camera height comes from the stage that
			// was just built.
			TransformExtension.SetLocalPositionY(m3DCamera.transform, SingletonCustom<Challenge_StageManager>.Instance.GetCameraPosY());
			Debug.Log("ステージ生成");
			
			// カメラ設定（プレイヤーマネージャー)
			SingletonCustom<Challenge_PlayerManager>.Instance.SetCamera(m3DCamera);
			
			// プレイヤー出現
			SingletonCustom<Challenge_PlayerManager>.Instance.APPEAR_ERASER();

			// On a retry the help dialog is skipped. The stage either replays the start
			// presentation or shows the turn cut-in with no delay and goes straight to the end
			// check. The flag is then cleared so that the next load without a retry shows help
			// again.
			if (gsChallengeRetry)
			{
				mIntervalTime = 1.0f;
				if (SingletonCustom<Challenge_StageManager>.Instance.IsRestartDirection())
				{
					mIntervalTime = 0.5f;
					// ゲーム開始演出
					SetState(new StateMethod(StateStartDirectionInit), new StateMethod(StateStartDirection), false);
				}
				else
				{
					// ターン演出
					SingletonCustom<Challenge_PlayerManager>.Instance.ShowTurnCutIn(-1, 0.0f);

					// ゲーム終了チェック
					SetState(new StateMethod(StateCheckGameEndInit), new StateMethod(StateCheckGameEnd), false);
				}
				gsChallengeRetry = false;
			}
			else
			{
				mIntervalTime = 0.5f;
				// StateHelpWait does nothing, so leaving this state depends entirely on the dialog
				// calling ClickHelpOK.
				SetState(new StateMethod(StateHelpWaitInit), new StateMethod(StateHelpWait), false);
			}
				}

		/// <summary>
		/// 説明待機
		/// </summary>
		public void StateHelpWaitInit()
		{

			// The collaboration stage uses its own explanation text and passes 1.25f as the last
			// argument instead of 1. It picks mExplanationEN when the clear data for the selected
			// challenge is set and mExplanationJPN otherwise.
			if( Challenge_Data.GetSelectChallengeNo() == Challenge_Data.CB_COLLABO_STAGE_NO )
			{
				// 全クリアしてるか
				if( Challenge_Data.GetChallengeClearData( Challenge_Data.GetChallengeTye(), Challenge_Data.GetSelectChallengeNo() ) )
				{
					SingletonCustom<Tk2dDialogManager>.Instance.OpenDialog( Challenge_Data.mChallengeData[Challenge_Data.GetSelectChallengeNo()].mExplanationEN, gameObject, "ClickHelpOK", -1, false, 1.25f );
				}
				else
				{
				SingletonCustom<Tk2dDialogManager>.Instance.OpenDialog (Challenge_Data.mChallengeData [Challenge_Data.GetSelectChallengeNo ()].mExplanationJPN, gameObject, "ClickHelpOK", -1, false, 1.25f);
				}
			}
			else
			SingletonCustom<Tk2dDialogManager>.Instance.OpenDialog( SingletonCustom<Challenge_StageManager>.Instance.GetExplanation(), gameObject, "ClickHelpOK", -1, false, 1 );

		}

		/// <summary>
		/// 説明返答待機
		/// </summary>
		public void StateHelpWait()
		{

		}

		/// <summary>
		/// The dialog invokes this by the string "ClickHelpOK", so renaming the method breaks that
		/// callback.
		/// </summary>
		public void ClickHelpOK()
		{

				mIntervalTime = 0.5f;

				// ゲーム開始演出
				SetState( new StateMethod( StateStartDirectionInit ), new StateMethod( StateStartDirection ), false );
			
		}

		/// <summary>
		/// ゲーム開始演出初期化
		/// </summary>
		public void StateStartDirectionInit()
		{
			// 演出オブジェクト生成
			if( mStartDirection == null )
			{
				// The prefab is loaded from Resources once and cached, and the instance is created
				// once, offset by the prefab's own position and parented to this root.
				if( mStartDirectionPref == null )
				{
					mStartDirectionPref = ( Resources.Load("Challenge/Direction/StartDirection") as GameObject ).GetComponent<Challenge_Start>();
				}
				mStartDirection = Instantiate( mStartDirectionPref, transform.position + mStartDirectionPref.transform.position, Quaternion.identity ) as Challenge_Start;
				mStartDirection.transform.parent = transform;
			}
			
			// ゲーム開始演出
			mStartDirection.STATE_START( SingletonCustom<Challenge_StageManager>.Instance.GetStartDelayTime() );

			// ターン演出
			SingletonCustom<Challenge_PlayerManager>.Instance.ShowTurnCutIn( -1, ( mStartDirection ) ? mStartDirection.GetDirectionTime() - 1.0f : 0.0f ); // 開始演出よりちょっと前に出す

		}
		
		/// <summary>
		/// ゲーム開始演出
		/// </summary>
		public void StateStartDirection()
		{
			// 演出終了
			if( mStartDirection.IsGameStart() )
			{
				// ゲーム終了チェック
				SetState( new StateMethod( StateCheckGameEndInit ), new StateMethod( StateCheckGameEnd ), false );
			}
		}

		/// <summary>
		/// ゲーム終了チェック初期化
		/// </summary>
		public void StateCheckGameEndInit()
		{
			// Setting the start flag releases every ReflectMove that waits on GetGameStartFlg.
			SingletonCustom<Challenge_StageManager>.Instance.SetGameEnd(false);
			SingletonCustom<Challenge_PlayerManager>.Instance.SetGameStartFlg(true);

			// This attaches AutoDestroyMaterials to each child Renderer and ParticleSystem and
			// marks each of them as non-root.
			if (IsRoot)
			{
				foreach (Renderer renderer in GetComponentsInChildren<Renderer>())
				{
					renderer.gameObject.AddComponent<AutoDestroyMaterials>().IsRoot = false;
				}

				foreach (var emitter  in GetComponentsInChildren<ParticleSystem>())
				{
					emitter.gameObject.AddComponent<AutoDestroyMaterials>().IsRoot = false;
				}
			}
		}

		/// <summary>
		/// ゲーム終了待機
		/// </summary>
		public void StateCheckGameEnd()
		{
			// An immediate failure skips the end wait and goes straight to the failed result.
			if( SingletonCustom<Challenge_StageManager>.Instance.IsGameOnceFaile() )
			{
				SingletonCustom<Challenge_StageManager>.Instance.SetGameEnd(true);
				
				SetState( new StateMethod( StateGameFinishInit ), new StateMethod( StateGameFailed ), false );
				mIntervalTime = 1.0f;
				Debug.Log("即終了");
			}
			else if( SingletonCustom<Challenge_StageManager>.Instance.IsGameFailed() 
			    || SingletonCustom<Challenge_StageManager>.Instance.IsGameClear() )
			{
				// A normal failure or clear first passes through StateGameEndWait so play can come
				// to rest.
				SetState( new StateMethod( StateGameEndWait ), true );
			}
			
		}
		
		/// <summary>
		/// ゲーム終了待機.
		/// 終了直後一瞬止まるための処理
		/// </summary>
		public void StateGameEndWait()
		{
			// mStateTime is reset each frame that IsStopCheck returns true. The 1.0 checks below
			// therefore only pass once it has returned false and the time has grown again.
			if( SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser( -1 ).IsStopCheck() )
			{
				mStateTime = 0.0f;
			}
			
			if( SingletonCustom<Challenge_StageManager>.Instance.IsGameOnceFaile() )
			{
				// ゲーム終了
				SingletonCustom<Challenge_StageManager>.Instance.SetGameEnd(true); // 一応念のため、もう一度
				SingletonCustom<Challenge_StageManager>.Instance.SetGameEnd(true); // 一応念のため、もう一度
				SetState( new StateMethod( StateGameFinishInit ), new StateMethod( StateGameFailed ), false );
				
			}
			else if( SingletonCustom<Challenge_StageManager>.Instance.IsGameClear() )
			{
				if( mStateTime >= 1.0f ){
					SingletonCustom<Challenge_StageManager>.Instance.SetGameEnd(true);
					SetState( new StateMethod( StateGameFinishInit ), new StateMethod( StateGameClear ), false );
				}
			}
			else if( SingletonCustom<Challenge_StageManager>.Instance.IsGameFailed() )
			{
				// ステートタイムが一秒以上経過したら
				if( mStateTime >= 1.0f )
				{
					Debug.Log("終了");
					// ゲーム終了
					SingletonCustom<Challenge_StageManager>.Instance.SetGameEnd(true);
					SetState( new StateMethod( StateGameFinishInit ), new StateMethod( StateGameFailed ), false );
				}
			}
			else
			{
				// When no result is reported any more, the end flag is cleared and the code
				// returns to polling in StateCheckGameEnd.
				SingletonCustom<Challenge_StageManager>.Instance.SetGameEnd(false);
				SetState( new StateMethod( StateCheckGameEnd ), true );
			}
			
		}
		
		/// <summary>
		/// ゲーム終了クリア初期化
		/// </summary>
		public void StateGameFinishInit()
		{
			// 自分の順位が未確定の場合の補完処理
			if( !Challenge_Data.CheckChallengeType( Challenge_Data.ChallengeType.SINGLE ) )
			{
				// For non-single modes, an unset rank (-1) of the last player is filled in. The
				// formula gives 0+1+…+(n-1), so with ranks 0 to n-1 the missing one is that total
				// minus the known ranks. For example, with n=4 the total is 6, the others hold 0,
				// 1 and 3 (sum 4), and the last player gets 2.
				if( SingletonCustom<Challenge_StageManager>.Instance.GetPlayerRank()[ SingletonCustom<Challenge_PlayerManager>.Instance.GetPlayerNum() - 1 ] == -1 )
				{
					// 決まっている他人の順位
					int rankNum = 0;
					for( int i = 0; i < SingletonCustom<Challenge_PlayerManager>.Instance.GetPlayerNum(); ++i )
					{
						if( SingletonCustom<Challenge_StageManager>.Instance.GetPlayerRank()[i] != -1 )
						{
							rankNum += SingletonCustom<Challenge_StageManager>.Instance.GetPlayerRank()[i];
						}
					}
					
					// 登録
					SingletonCustom<Challenge_StageManager>.Instance.SetPlayerRank( SingletonCustom<Challenge_PlayerManager>.Instance.GetPlayerNum() - 1,
																					( ( 1 + ( SingletonCustom<Challenge_PlayerManager>.Instance.GetPlayerNum() - 1 ) ) * ( SingletonCustom<Challenge_PlayerManager>.Instance.GetPlayerNum() - 1 ) / 2 ) - rankNum );
				}
			}
			
			// パーティー対戦演出
			if( Challenge_Data.CheckChallengeType( Challenge_Data.ChallengeType.PARTY_MODE_BATTLE )
				&& IsState( new StateMethod(StateGameClear) )
				&& mPartyBattleResult == null )
			{
				// The party battle result is made only in party battle mode, when the current
				// state method is StateGameClear, and only once.
				if( mPartyBattleResultPref == null )
				{
					mPartyBattleResultPref = ( Resources.Load("Challenge/UI/PartyBattleResult") as GameObject ).GetComponent<PartyBattle_Result>();
				}
				mPartyBattleResult = Instantiate( mPartyBattleResultPref, transform.position + mPartyBattleResultPref.transform.position, Quaternion.identity ) as PartyBattle_Result;
				mPartyBattleResult.transform.parent = transform;
			}
			
			// リザルト
			if( mResultObject == null )
			{
				// The result UI is loaded lazily and instantiated once, then reused for both
				// failure and clear.
				if( mResultObjectPref == null )
				{
					mResultObjectPref = ( Resources.Load("Challenge/UI/ResultAnchor") as GameObject ).GetComponent<Challenge_Result>();
				}
				mResultObject = Instantiate( mResultObjectPref, transform.position + mResultObjectPref.transform.position, Quaternion.identity ) as Challenge_Result;
				mResultObject.transform.parent = transform;
			}
		}
		
		/// <summary>
		/// ゲーム終了時失敗
		/// </summary>
		public void StateGameFailed()
		{
			Debug.Log("StateGameFailed");
			mScreenShotButton.SetActive( false );
			mResultObject.gameObject.SetActive( true );
			mResultObject.ChallengeFailed();
			// Passing a null state ends the state flow for this load.
			SetState( null, true );
		}
		
		/// <summary>
		/// ゲーム終了時クリア
		/// </summary>
		public void StateGameClear()
		{
			Debug.Log("StateGameClear");
			// The clear result waits until any party battle presentation has finished.
			if( mPartyBattleResult == null || !mPartyBattleResult.IsInProduction() )
			{
				mScreenShotButton.SetActive( false );
				mResultObject.gameObject.SetActive( true );
				mResultObject.ChallengeClear();
				SetState( null, true );
			}
		}

		/// <summary>
		/// ポーズボタンクリック時
		/// </summary>
		public void ClickPauseButton()
		{
			// Pausing is ignored once the stage manager reports that the game has ended.
			if( SingletonCustom<Challenge_StageManager>.Instance.IsGameEnd() )
			{
				return;
			}

			if( mPauseObject == null )
			{
				if( mPauseObjectPref == null )
				{
					mPauseObjectPref = Resources.Load("Challenge/UI/PauseAnchor") as GameObject;
				}
				mPauseObject = Instantiate( mPauseObjectPref, transform.position + mPauseObjectPref.transform.position, Quaternion.identity ) as GameObject;
				mPauseObject.transform.parent = transform;
			}
			mPauseObject.SetActive( true );
			Debug.Log("mPauseObject.SetActive(true)");
			// The GAME pause level halts ReflectMove and makes SmallFire and Smoke destroy
			// themselves.
			SetPauseFlg( PAUSE_LEVEL.GAME );
		}
		/// <summary>
		/// This pauses, hides the result UI and its ads so they are not captured, and then captures
		/// in a coroutine.
		/// </summary>
		public void ClickScreenShotButton(){
			SetPauseFlg( PAUSE_LEVEL.GAME );
			SingletonCustom<AudioManager>.Instance.SePlay( AudioManager.SE_INDEX.BUTTON_OK01, false, 0.0f, 1.0f, 1.0f );
			if (mResultObject != null){
				if (mResultObject.gameObject.activeSelf){
					AdManager.Instance.ShowIMobileIcon(0, false);
					AdManager.Instance.ShowIMobileIcon(1, false);
					AdManager.Instance.HideAdMobRectangle(AdManager.RECTANGLE_TYPE.RESULT);
				}
				mResultObject.gameObject.SetActive( false );
			}
			StartCoroutine(ScreenShot());
		}
		private IEnumerator ScreenShot() {
			// Waiting for the end of the frame lets rendering finish before the screen is read.
			yield return new WaitForEndOfFrame();
			var path = SingletonCustom<ScreenShotManager>.Instance.Shot(ref mScreenShotTex, "JPG");
			yield return new WaitForEndOfFrame ();
			SingletonCustom<ScreenShotManager>.Instance.SetTexturePath(path);
			SingletonCustom<ScreenShotManager>.Instance.ShowScreenShot(true);
			// The result UI is shown again, unless a party battle presentation is still running.
			if (mResultObject != null){
				if (mPartyBattleResult == null){
					mResultObject.gameObject.SetActive( true );
				}else{
					if (!mPartyBattleResult.IsInProduction()){
						mResultObject.gameObject.SetActive( true );
					}
				}
			}
		}
		
		void Update(){
			// base.Update runs the state machine. Escape, which also carries the Android back key
			// in Unity, acts like the pause button.
			base.Update ();
			
			if( Input.GetKeyDown( KeyCode.Escape ) )
			{
				
				ClickPauseButton(); 
				
			}
		}

	/// <summary>
	/// リトライボタン
	/// </summary>
	public void ClickRetryButton()
	{
		// ゲームが終了しているか、フェード中なら無視
		if (SingletonCustom<Challenge_StageManager>.Instance.IsGameEnd() ||
		    SingletonCustom<SceneManager>.Instance.GetFadeFlg())
		{
			// A retry is ignored after the game has ended or while a fade is running.
			return;
		}

		SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK01, false, 0.0f, 1.0f, 1.0f);

		// This reloads the challenge scene. The retry flag set below is read by StateCreateStage
		// on the next load, and SoccerBallDelete destroys its objects while the flag is true.
		SingletonCustom<SceneManager>.Instance.NextScene(
			SceneManager.SCENE_TYPE.CHALLENGE, LoadingManager.FADE_TYPE.OUT, false);

		AdManager.Instance.ShowIMobileIcon(0, false);
		AdManager.Instance.ShowIMobileIcon(1, false);
		AdManager.Instance.HideAdMobRectangle(AdManager.RECTANGLE_TYPE.RESULT);

		// チャレンジ成功失敗をリトライ時まで記憶
		gsChallengeRetry = true;

	}


}
