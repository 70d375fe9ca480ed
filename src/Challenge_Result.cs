/*
 * Runs the result screen shown after a challenge ends. ChallengeClear or ChallengeFailed picks the
 * clear or failed visuals, sets mClearFlg, saves the clear record, and starts the rectangle ad and
 * a delayed interstitial. Update then fades in the chosen mark after 0.6 seconds, and shows or
 * hides the rectangle ad as fades and dialogs come and go. Each button handler that changes scene
 * or takes a screenshot refuses while a scene fade runs, and also while IsCBCollaboClear holds, so
 * the collabo dialog opened on clearing that stage must be closed first. Eraser unlocks are kept
 * in PlayerPrefs, one key per set.
 */
using UnityEngine;
using System.Collections;

public class Challenge_Result : MonoBehaviour {
    public GameObject mClearAnchor;

	public GameObject mFailedAnchor;
	
	public tk2dSpriteController mClearMark;
	
	public tk2dSpriteController mFailedMark;
	
	public GameObject mOpenErasrDialogBack;

	public tk2dButtonController	mEveryPlayRecordButton;

    /// <summary>
    /// Set by ChallengeClear and ChallengeFailed. Update reads it to pick which mark to fade in,
    /// and IsCBCollaboClear requires it.
    /// </summary>
    private bool		mClearFlg;	//	チャレンジクリアフラグ

	public GameObject	mRetryButton;
	public GameObject	mNextButton;

    [Header("メニューに戻るボタンテキスト")]
    [SerializeField]
    private TextMesh mMenuButtonText = null;

    [Header("クラッカーエフェクト")]
    [SerializeField]
    private ParticleSystem mCrackerEffect = null;
	[SerializeField]
	[Header("紙吹雪エフェクト")]
	private ParticleSystem mConfettiEffect = null;
	
	/// <summary>
	/// Seconds for a mark's alpha to go from 0 to 1 once the 0.6-second wait in Update has passed.
	/// For example, at mTime 0.725 the alpha is (0.725 - 0.6) / 0.25 = 0.5.
	/// </summary>
	private float FADE_IN_TIME			=	0.25f;

    /// <summary>
    /// Indexed by player count minus 2, so a two-player battle uses element 0.
    /// </summary>
    public GameObject[] mPartyBattleClearAnchor;

    [System.Serializable]
    public struct PlayerNoList
    {
        /// <summary>
        /// One sprite per player, in the order of the ranks returned by GetPlayerRank.
        /// </summary>
        public tk2dSpriteController[] playerNo;
    }

    /// <summary>
    /// Indexed by player count minus 2, like mPartyBattleClearAnchor.
    /// </summary>
    public PlayerNoList[] mPlayerNo;

	/// <summary>
	/// Base key. The set index is appended, so set 2 uses this prefix followed by "2", which holds
	/// 1 once that set's eraser dialog has been shown.
	/// </summary>
	private static readonly string	PREF_OPEN_ERASER = "PREF_OPEN_ERASER";

	// Use this for initialization
	void Start () {
        // Battle and coop party modes replace the menu button text with the matching select label.
        // Other types keep the text set in the scene.
        if (Challenge_Data.CheckChallengeType(Challenge_Data.ChallengeType.PARTY_MODE_BATTLE))
        {
            mMenuButtonText.text = "対戦" + System.Environment.NewLine + "セレクト";
        }
        if (Challenge_Data.CheckChallengeType(Challenge_Data.ChallengeType.PARTY_MODE_COOP))
        {
            mMenuButtonText.text = "協力" + System.Environment.NewLine + "セレクト";
        }
    }
	
	/// <summary>
	/// Counts up from the first Update and is never reset, so the fade timing runs from when
	/// updates began.
	/// </summary>
	private float		mTime = 0;

    /// <summary>
    /// Mirrors the last show or hide request, so Update calls the ad only when the state changes.
    /// </summary>
    private bool        mIconAdFlg;

	// Update is called once per frame
	public void Update ()
	{
		mTime		+=	Time.deltaTime;

		// Nothing fades for the first 0.6 seconds, matching the 0.6-second delay on the iTween
		// scale-in of both marks.
		if(mTime < 0.6f)
		{
			return;
		}

		if(mClearFlg &&
			 mClearMark.ColorA < 1.0f)
		{
			// Linear fade clamped at 1. Full alpha is reached at mTime 0.85.
			mClearMark.ColorA	=	(mTime - 0.6f) / FADE_IN_TIME;
	
			if(mClearMark.ColorA > 1.0f)
			{
				mClearMark.ColorA	=	1.0f;
			}
		}
		else
		{
			mFailedMark.ColorA	=	(mTime - 0.6f) / FADE_IN_TIME;
			
			if(mFailedMark.ColorA > 1.0f)
			{
				mFailedMark.ColorA	=	1.0f;
			}
		}

        // The rectangle ad is hidden while a scene fade, a dialog or the screenshot dialog is up,
        // and shown again once none are.
        if(SingletonCustom<SceneManager>.Instance.GetFadeFlg()==true ||
           SingletonCustom<Tk2dDialogManager>.Instance.IsOpenDialog()==true ||
           SingletonCustom<ScreenShotManager>.Instance.IsDialogFlg()==true)
        {
            if(mIconAdFlg){CloseImobileIconAd();}
        }
        else
        {
            if(!mIconAdFlg){ShowImobileIconAd();}
        }
	}
	
	//	チャレンジクリア時
	public	void					ChallengeClear()
	{
		//	クリアエフェクト
		SingletonCustom<AudioManager>.Instance.SePlay( AudioManager.SE_INDEX.CHALLENGE_CLEAR );
		// Update needs this flag to fade the clear mark, and IsCBCollaboClear needs it to block
		// the buttons.
		mClearFlg =	true;

        if (Challenge_Data.CheckChallengeType(Challenge_Data.ChallengeType.PARTY_MODE_BATTLE))
        {
            SetPartyBattleClearData();
            // Shows the ranking layout for the current player count, for example element 0 for two
            // players.
            mPartyBattleClearAnchor[SingletonCustom<Challenge_PlayerManager>.Instance.GetPlayerNum() - 2].SetActive(true);
        }
        else
        {
            // Starts invisible. Update raises the alpha after 0.6 seconds while iTween scales it
            // down from 3x over 0.5 seconds after the same delay. The integer Random.Range tilts
            // it between -10 and 9 degrees.
            mClearMark.ColorA = 0;
            mClearMark.transform.SetLocalEulerAnglesZ(Random.Range(-10, 10));

            iTween.ScaleFrom(mClearMark.gameObject, iTween.Hash(
                iTween.PARAM_LIST.X, 3f,
                iTween.PARAM_LIST.Y, 3f,
                iTween.PARAM_LIST.TIME, 0.5f,
                iTween.PARAM_LIST.EASE_TYPE, iTween.EaseType.easeInQuart,
                iTween.PARAM_LIST.DELAY, 0.6f
                ));

            mClearAnchor.SetActive(true);

            // Particles and cracker sounds begin 1 second after the clear.
            StartCoroutine(_PlayCrackerEffect(1.0f));

        }

        // Single challenges offer the next button. Party modes offer retry; battle mode has
        // already enabled it in SetPartyBattleClearData.
        if (Challenge_Data.CheckChallengeType(Challenge_Data.ChallengeType.SINGLE))
        {
            mNextButton.SetActive(true);
        }
        else
        {
            mRetryButton.SetActive(true);
        }

        // Saved before the all-clear check below, so clearing the final stage of a set unlocks
        // that set's eraser in this same call. A party stage's slot counts its area as a single
        // stage's does.
        Challenge_Data.SetChallengeClearData(Challenge_Data.GetChallengeTye(), (Challenge_Data.CheckChallengeType(Challenge_Data.ChallengeType.SINGLE) ? 0 : Challenge_Data.GetSelectChallengeAreaNo() * Challenge_Data.CHALLENGE_ONESET_NUM) + Challenge_Data.GetSelectChallengeNo(), true);

		if(Challenge_Data.CheckChallengeType(Challenge_Data.ChallengeType.SINGLE) == true)
		{
			// Every set is checked, not just the current one. A set's eraser dialog appears only
			// the first time it is found all clear, because its flag is then saved as 1. If two
			// sets qualify at once, both dialogs start with the same 1.35-second delay.
			for(int i=0;i<Challenge_Data.CHALLENGE_SET_NUM;i++)
			{
				if(	Challenge_Data.IsAllClear(i) == true &&
					PlayerPrefs.GetInt(PREF_OPEN_ERASER + i, 0) == 0)
				{
					PlayerPrefs.SetInt(PREF_OPEN_ERASER + i, 1);
					PlayerPrefs.Save();
					
					// The backing appears at once and is hidden by ShowOpenEraserDialog after its
					// wait.
					mOpenErasrDialogBack.SetActive(true);
					
					StartCoroutine(ShowOpenEraserDialog(i, 1.35f));
				}
			}

            // Opens the collabo dialog when that stage is cleared and the dialog has never been
            // closed. The same condition blocks the buttons until its close button sets
            // isCBDialogOpen.
            if (IsCBCollaboClear())
            {
                StartCoroutine(ShowCBCollaboDialog(1.35f));
            }

			//	レビューダイアログの表示
			AdManager.Instance.ShowReviewDialog();
		}

        // Also sets mIconAdFlg, keeping Update's toggle in step.
        ShowImobileIconAd();

        // Waits 1.5 seconds, then shows an interstitial only if this object is still active.
        StartCoroutine(_ShowAd());
    }
	
	private	IEnumerator						_PlayCrackerEffect(float _waitTime)
	{
		yield return	new WaitForSeconds(_waitTime);

		mCrackerEffect.Play();
		mConfettiEffect.Play();

		// Two cracker sounds, at 0 and 0.25 seconds after the particles start.
		for(int i=0;i<2;i++)
		{
			StartCoroutine(_PlayCrackerSE(i* 0.25f));
		}
	}
		
	private	IEnumerator						_PlayCrackerSE(float _waitTime)
	{
		yield return	new WaitForSeconds(_waitTime);

		SingletonCustom<AudioManager>.Instance.SePlay( AudioManager.SE_INDEX.CRACKER );
	}

    /*==================================================*
	 * 	パーティバトル対戦順位保存用関数　
	 *==================================================*/
    private void SetPartyBattleClearData()
    {
        // Each player's sprite becomes text_player_ plus that player's rank, so rank 1 gives
        // text_player_1. GetPlayerRank must return at least GetPlayerNum entries.
        for(int i=0;i< SingletonCustom<Challenge_PlayerManager>.Instance.GetPlayerNum();i++)
        {
            mPlayerNo[SingletonCustom<Challenge_PlayerManager>.Instance.GetPlayerNum() - 2].playerNo[i].TextureName
                = "text_player_" + SingletonCustom<Challenge_StageManager>.Instance.GetPlayerRank()[i];
        }

        mRetryButton.SetActive(true);
    }

	/// <summary>
	/// _no selects the row of REWARD_ERASER_NAME. Column 1 holds the English name and column 0 the
	/// Japanese one.
	/// </summary>
	public	IEnumerator						ShowOpenEraserDialog(int _no,float _time = 0)
	{
		yield return	new WaitForSeconds(_time);
		
		if(Define.IsEnglishLanguage() == true)
		{
			SingletonCustom<Tk2dDialogManager>.Instance.OpenDialog("A special eraser" + System.Environment.NewLine  +
																"[" + Challenge_Data.REWARD_ERASER_NAME[_no,1] + "]" + System.Environment.NewLine +
																"came to be usable!",
																null,string.Empty,-1,false);
		}
		else
		{
			SingletonCustom<Tk2dDialogManager>.Instance.OpenDialog("スペシャル消しゴム" + System.Environment.NewLine  +
																"【" + Challenge_Data.REWARD_ERASER_NAME[_no,0] + "】" + System.Environment.NewLine +
																"が使えるように" + System.Environment.NewLine +
																"なりました!",
																null,string.Empty,-1,false);
		}
			
		SingletonCustom<Tk2dDialogManager>.Instance.SetLocalPosY(75);
		
		// Removes the backing that ChallengeClear showed, after the dialog is opened and moved to
		// local Y 75.
		mOpenErasrDialogBack.SetActive(false);
	}

	
	//	チャレンジ失敗時
	public	void					ChallengeFailed()
	{
		SingletonCustom<AudioManager>.Instance.SePlay( AudioManager.SE_INDEX.CHALLENGE_FAILED );
		
		// Same entry as the clear mark: invisible until Update fades it in after 0.6 seconds,
		// scaled down from 3x over 0.5 seconds.
		mFailedMark.ColorA	=	0;
		mFailedMark.transform.SetLocalEulerAnglesZ( UnityEngine.Random.Range( -10,10));
		
		iTween.ScaleFrom(mFailedMark.gameObject, iTween.Hash(
											iTween.PARAM_LIST.X,3f,
											iTween.PARAM_LIST.Y,3f,
  											iTween.PARAM_LIST.TIME,0.5f,
											iTween.PARAM_LIST.EASE_TYPE,iTween.EaseType.easeInQuart,
											iTween.PARAM_LIST.DELAY,0.6f
											));

		// Cleared so that Update fades the failed mark and IsCBCollaboClear stays false, leaving
		// the buttons usable.
		mClearFlg		=	false;

		mFailedAnchor.SetActive(true);

		mRetryButton.SetActive(true);

        ShowImobileIconAd();

        StartCoroutine(_ShowAd());
	}
	
	//	タイトルボタンが押された
	public	void	ClickTitleButton()
	{
		// Returns while a fade runs, so repeated taps cannot start a second transition.
		if( SingletonCustom<SceneManager>.Instance.GetFadeFlg() == true )
		{
			return;
		}
		
        // Blocked until the collabo dialog from this clear has been closed.
        if(IsCBCollaboClear())
        {
            return;
        }

		//	フェードしつつ，次シーンへ
		SingletonCustom<SceneManager>.Instance.NextScene( SceneManager.SCENE_TYPE.TITLE ,LoadingManager.FADE_TYPE.OUT);
		//	決定音の取得
		SingletonCustom<AudioManager>.Instance.SePlay( AudioManager.SE_INDEX.BUTTON_OK01 );
		//	鐘の音を停止
		SingletonCustom<AudioManager>.Instance.SeStop( AudioManager.SE_INDEX.SCHOOL_CHIME );
	}
	
	//	再挑戦ボタンが押された
	public	void	ClickRetryButton()
	{
		if( SingletonCustom<SceneManager>.Instance.GetFadeFlg() == true )
		{
			return;
		}
		
        if(IsCBCollaboClear())
        {
            return;
        }

		//	フェードしつつ，次シーンへ
		SingletonCustom<SceneManager>.Instance.NextScene( SceneManager.SCENE_TYPE.CHALLENGE ,LoadingManager.FADE_TYPE.OUT);

		//	決定音の取得
		SingletonCustom<AudioManager>.Instance.SePlay( AudioManager.SE_INDEX.BUTTON_OK01 );
		//	鐘の音を停止
		SingletonCustom<AudioManager>.Instance.SeStop( AudioManager.SE_INDEX.SCHOOL_CHIME );

		Scene_Challenge.gsChallengeRetry	=	true;
	}
	
	
	/// <summary>
	/// Shares a fixed promotional text in English or Japanese. Unlike the scene buttons, it skips
	/// the collabo check.
	/// </summary>
	public	void	ClickTwitterButton()
	{
		if( SingletonCustom<SceneManager>.Instance.GetFadeFlg() == true )
		{
			return;
		}
		
		if(Define.IsEnglishLanguage() == true)
		{
			AdManager.Instance.ShowShareTwitter("[DropEraser]" + System.Environment.NewLine + System.Environment.NewLine +
											     "Flick! Hit! Push!" + System.Environment.NewLine +
											     "Let's play application in good old DropEraser!" + System.Environment.NewLine + System.Environment.NewLine +
											     "AppURL : https://play.google.com/store/apps/details?id=jp.co.dravito.lormerio.droperaser");
		}
		else
		{
		    AdManager.Instance.ShowShareTwitter("[消しゴム落とし]" + System.Environment.NewLine + System.Environment.NewLine +
		                                         "弾いて！ぶつけて！突き落とせ！" + System.Environment.NewLine +
		                                         "懐かしの消しゴム落としをアプリで遊ぼう！" + System.Environment.NewLine + System.Environment.NewLine +
		                                         "アプリURL : https://play.google.com/store/apps/details?id=jp.co.dravito.lormerio.droperaser");
		}
			
		//	決定音の取得
		SingletonCustom<AudioManager>.Instance.SePlay( AudioManager.SE_INDEX.BUTTON_OK01 );
		
	}



	/// <summary>
	/// Same text as the other share button, but without the fade check.
	/// </summary>
	public	void	ClickLineButton()
	{
		if(Define.IsEnglishLanguage() == true)
		{
			AdManager.Instance.ShowShareLine("[DropEraser]" + System.Environment.NewLine + System.Environment.NewLine +
											  "Flick! Hit! Push!" + System.Environment.NewLine +
											  "Let's play application in good old DropEraser!" + System.Environment.NewLine + System.Environment.NewLine +
											  "AppURL : https://play.google.com/store/apps/details?id=jp.co.dravito.lormerio.droperaser");
		}
		else
		{
			AdManager.Instance.ShowShareLine("[消しゴム落とし]" + System.Environment.NewLine + System.Environment.NewLine +
											 "弾いて！ぶつけて！突き落とせ！" + System.Environment.NewLine +
											 "懐かしの消しゴム落としをアプリで遊ぼう！" + System.Environment.NewLine + System.Environment.NewLine +
											 "アプリURL : https://play.google.com/store/apps/details?id=jp.co.dravito.lormerio.droperaser");
		}

		//	決定音の取得
		SingletonCustom<AudioManager>.Instance.SePlay( AudioManager.SE_INDEX.BUTTON_OK01 );
		
	}

	public	void	ClickChallengeButton()
	{
		if( SingletonCustom<SceneManager>.Instance.GetFadeFlg() == true )
		{
			return;
		}
		
        if(IsCBCollaboClear())
        {
            return;
        }

		SingletonCustom<AudioManager>.Instance.SePlay( AudioManager.SE_INDEX.BUTTON_OK01 );

		// Returns to the select screen of the current mode: challenge select for single, party
		// mode select otherwise.
		if( Challenge_Data.CheckChallengeType( Challenge_Data.ChallengeType.SINGLE ) == true )
		{
			SingletonCustom<SceneManager>.Instance.NextScene( SceneManager.SCENE_TYPE.CHALLENGE_SELECT, LoadingManager.FADE_TYPE.OUT );
		}
		else
		{
			SingletonCustom<SceneManager>.Instance.NextScene( SceneManager.SCENE_TYPE.PARTY_MODE_SELECT, LoadingManager.FADE_TYPE.OUT );
		}
	}

	//	次へ進むボタンが押された
	public	void	ClickNextButton()
	{
		if( SingletonCustom<SceneManager>.Instance.GetFadeFlg() == true )
		{
			return;
		}
		
        if(IsCBCollaboClear())
        {
            return;
        }

		// Single stage numbers run across all sets. With 10 stages a set, stage 9 ends set 0
		// because (9 + 1) % 10 == 0. If CheckAreaOpen(9 / 10 = 0) is false, it returns to
		// challenge select. Otherwise it advances until the last stage, CHALLENGE_ONESET_NUM *
		// CHALLENGE_SET_NUM - 1, after which it also returns to select.
		if( Challenge_Data.CheckChallengeType( Challenge_Data.ChallengeType.SINGLE ) == true )
		{
			//	ワールド終わったら大目次へ
			if( (Challenge_Data.GetSelectChallengeNo() + 1) % Challenge_Data.CHALLENGE_ONESET_NUM == 0 &&
				CheckAreaOpen(Challenge_Data.ChallengeType.SINGLE,Challenge_Data.GetSelectChallengeNo() / Challenge_Data.CHALLENGE_ONESET_NUM) == false )
			{
				SingletonCustom<SceneManager>.Instance.NextScene( SceneManager.SCENE_TYPE.CHALLENGE_SELECT, LoadingManager.FADE_TYPE.OUT );
			}
			else if( Challenge_Data.GetSelectChallengeNo() < Challenge_Data.CHALLENGE_ONESET_NUM * Challenge_Data.CHALLENGE_SET_NUM - 1 )
			{
				Challenge_Data.SetSelectChallengeNo( Challenge_Data.GetSelectChallengeNo() + 1 );
				SingletonCustom<SceneManager>.Instance.NextScene( SceneManager.SCENE_TYPE.CHALLENGE, LoadingManager.FADE_TYPE.OUT );
			}
			else
			{
				SingletonCustom<SceneManager>.Instance.NextScene(SceneManager.SCENE_TYPE.CHALLENGE_SELECT,LoadingManager.FADE_TYPE.OUT);
			}
		}
		else
		{
			// Party numbers count within one set, so after stage CHALLENGE_ONESET_NUM - 1 it
			// returns to party select.
			if( Challenge_Data.GetSelectChallengeNo() < Challenge_Data.CHALLENGE_ONESET_NUM - 1 )
			{
				Challenge_Data.SetSelectChallengeNo( Challenge_Data.GetSelectChallengeNo() + 1 );
				SingletonCustom<SceneManager>.Instance.NextScene( SceneManager.SCENE_TYPE.CHALLENGE, LoadingManager.FADE_TYPE.OUT );
			}
			else
			{
				SingletonCustom<SceneManager>.Instance.NextScene(SceneManager.SCENE_TYPE.PARTY_MODE_SELECT,LoadingManager.FADE_TYPE.OUT);
			}
		}

		//	決定音の取得
		SingletonCustom<AudioManager>.Instance.SePlay( AudioManager.SE_INDEX.BUTTON_OK01 );
		//	鐘の音を停止
		SingletonCustom<AudioManager>.Instance.SeStop( AudioManager.SE_INDEX.SCHOOL_CHIME );
	}
	
	/// <summary>
	/// Counts the cleared stages in set _no under the current challenge type. It returns true only
	/// when at least CHALLENGE_OPEN_NEED of its CHALLENGE_ONESET_NUM stages are cleared, checked on
	/// the loop's last pass.
	/// </summary>
	public	bool			CheckAreaOpen(Challenge_Data.ChallengeType _typ,int _no)
	{
		int clear_num	=	0;
		
		for(int i=0;i < Challenge_Data.CHALLENGE_ONESET_NUM;i++)
		{
			if( Challenge_Data.GetChallengeClearData( Challenge_Data.GetChallengeTye(), _no * Challenge_Data.CHALLENGE_ONESET_NUM + i ) == true )
			{
				clear_num++;
			}

			//	クリア条件を満たしていた
			if( i == Challenge_Data.CHALLENGE_ONESET_NUM - 1 &&
				clear_num >= Challenge_Data.CHALLENGE_OPEN_NEED )
			{
				return true;
			}
		}

		return false;
	}

    private void ShowImobileIconAd()
    {
        mIconAdFlg = true;
        AdManager.Instance.ShowAdMobRectangle(AdManager.RECTANGLE_TYPE.RESULT);
    }

    private void CloseImobileIconAd()
    {
        mIconAdFlg = false;
        AdManager.Instance.HideAdMobRectangle(AdManager.RECTANGLE_TYPE.RESULT);
    }

    private IEnumerator _ShowAd()
    {
        // Checked both before and after the wait, so no interstitial appears once the result
        // screen is hidden.
        if(gameObject.activeSelf)
        {
            yield return new WaitForSeconds(1.5f);

            if (gameObject.activeSelf)
            {
                    AdManager.Instance.iMobileSetPercentage(30);
                    AdManager.Instance.ShowInterstitial(1);

            }
        }
    }


    /// <summary>
    /// Hides the rectangle ad whenever this screen is disabled, since Update no longer runs to do
    /// it.
    /// </summary>
    void OnDisable()
    {
        AdManager.Instance.HideAdMobRectangle(AdManager.RECTANGLE_TYPE.RESULT);
    }

    /// <summary>
    /// Waits _time seconds (1.35 when called from ChallengeClear), then opens the singleton dialog.
    /// </summary>
    public IEnumerator ShowCBCollaboDialog(float _time = 0){
		yield return	new WaitForSeconds(_time);
        SingletonCustom<ClusterBattleCollaboDialog>.Instance.Open();
	}

    // クラスタバトルコラボダイアロクを表示
    // ※ クラスタバトルコラボダイアログが表示されていない＆ステージ記念ステージ
    private bool IsCBCollaboClear()
    {
        // True only after clearing stage CB_COLLABO_STAGE_NO while the stored flag says the dialog
        // was never closed. Only the stage number is compared, not the challenge type.
        return mClearFlg && !ClusterBattleCollaboDialog.isCBDialogOpen && 
            Challenge_Data.GetSelectChallengeNo() == Challenge_Data.CB_COLLABO_STAGE_NO;

    }

	public	void	ClickScreenShotButton()
	{
		if( SingletonCustom<SceneManager>.Instance.GetFadeFlg() == true )
		{
			return;
		}
		
        if(IsCBCollaboClear())
        {
            return;
        }

		// Forwards to the parent object's ClickScreenShotButton through SendMessage, which needs a
		// receiver there.
		transform.parent.gameObject.SendMessage("ClickScreenShotButton");
	}
}
