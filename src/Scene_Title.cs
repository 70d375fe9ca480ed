/*
 * Runs the title screen: an idle animation where erasers take turns knocking each other over, the
 * mode and menu buttons, a few notice badges, and one-shot event rewards. Init saves the erasers'
 * starting poses, unlocks some base erasers and opens the login bonus dialog. When that dialog
 * closes, its callback runs the event check, fills in the recommended-app icon and opens the
 * invite dialog. Resume refreshes the sound, score and badge state each time the screen is shown,
 * and Update redraws the points and advances the eraser animation. Counters and one-shot flags
 * persist across launches in PlayerPrefs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Tapjoy;

/// <summary>
/// Title state. The scene fields are set in the Inspector. The mode select, continue and event
/// dialogs are created from Resources the first time they are needed, parented under this object,
/// and reused after that.
/// </summary>
public class Scene_Title : StateBaseClass
{

	#region Enum

	/// <summary>
	/// タイトルの背景けしごむタイプ
	/// </summary>
	private enum TITLE_ERASER_TYPE
	{
		/// <summary>
		/// Also serves as the animation state: it names the eraser that attacks in the next clash.
		/// GREEN is the starting state and the state every RED or BIG clash returns to.
		/// </summary>
		GREEN=0,
		RED,
		BIG
	}

	#endregion


	#region Const Define

	/// <summary>
	/// イベントが発生するポイントのライン
	/// </summary>
	private const	int		EVENT_PRESENT_POINT = 3000;

	/// <summary>
	/// ガチャアイコンに表示される「！」マークの表示頻度
	/// </summary>
	private const	int	SHOW_EXCLAMATION_COUNT_NUM = 5;

	#endregion


	#region Field

	/// <summary>
	/// けしごむオブジェクト
	/// </summary>
	public			GameObject				mGreenEraser;
	/// <summary>
	/// At Init, the red eraser's position becomes the shared "back" pose. The big eraser has no
	/// pose of its own and is placed on that same back position.
	/// </summary>
	public			GameObject				mRedEraser;
	public			GameObject				mBigEraser;


	/// <summary>
	/// ライトオブジェクト
	/// </summary>
	public			GameObject				mGreenLight;
	/// <summary>
	/// Both lights are always scaled together. They sit at scale (0,0,1) between clashes, so they
	/// are hidden until a clash expands them.
	/// </summary>
	public			GameObject				mRedLight;

	/// <summary>
	/// 動作アンカーオブジェクト
	/// </summary>
	public			GameObject				mEraserMoveAnchor;
	/// <summary>
	/// The back eraser slides to the move anchor, and the front eraser flies and spins to the flip
	/// anchor.
	/// </summary>
	public			GameObject				mEraserFlipAnchor;

	/// <summary>
	/// 動作インターバル
	/// </summary>
	public			float					ERASER_ANIM_INTERVAL = 1f;
	/// <summary>
	/// ERASER_FIRST_INTERVAL is the wait before the first clash after a reset. ERASER_ANIM_INTERVAL
	/// is the wait between later clashes.
	/// </summary>
	public			float					ERASER_FIRST_INTERVAL = 1f;
	/// <summary>
	/// Countdown in seconds, reduced by Time.deltaTime in EraserAnimation. A new clash starts when
	/// it goes below zero.
	/// </summary>
	private			float					mEraserAnimInterval = 0.0f;

	/// <summary>
	/// アニメーション時間
	/// </summary>
	public			float					MOVE_TIME = 1f;
	/// <summary>
	/// With every value at 1: the back eraser moves during 0–1s, the front eraser flies and spins
	/// during 1–2s, the lights grow during 1–2s and shrink during 2–3s. If ERASER_ANIM_INTERVAL is
	/// shorter than DELAY_TIME plus the light times, the next clash snaps both erasers back to
	/// their poses while the old tweens are still running.
	/// </summary>
	public			float					CLASH_TIME = 1f;
	public			float					DELAY_TIME = 1f;
	public			float					ROT_ANGLE = 360f;
	public			float					LIGHT_EXPAND_TIME = 1f;
	public			float					LIGHT_REDUCE_TIME = 1f;


	/// <summary>
	/// アニメータタイプ
	/// </summary>
	public	int								BIGERASER_APPER_PROBABILITY = 30;
	/// <summary>
	/// Which eraser attacks next. ResetEraserAnimation sets it back to GREEN.
	/// </summary>
	private			TITLE_ERASER_TYPE		mEraserCrashType;


	/// <summary>
	/// デフォルトポジション
	/// </summary>
	private			Vector3					mBackEraserDefPos;
	/// <summary>
	/// Captured once in Init and restored on every reset and every clash, so tweens always start
	/// from the same place.
	/// </summary>
	private			Vector3					mFrontEraserDefPos;
	private			Quaternion				mEraserDefRot;

	/// <summary>
	/// エンドレスステージ数
	/// </summary>
	public	NumberSpriteManager		mEndlessData;

	/// <summary>
	/// サウンドボタン
	/// </summary>
	public	tk2dButtonController	mSoundButton;

	/// <summary>
	/// コンティニュー表示用アンカー
	/// </summary>
	private ContinueDialog			mContinueAnchor;

	/// <summary>
	/// ポイントデータマネージャー
	/// </summary>
	public NumberSpriteManager mPointdata;

	/// <summary>
	/// 開始フラグ
	/// </summary>
	private bool mStartFlg;

    /// <summary>
    /// イベントダイアログオブジェクト
    /// </summary>
    private EventDialog eventDialogObj;

	/// <summary>
	/// Gacha "!" badge. Resume shows it only every fifth visit and only when the player has at
	/// least 500 points.
	/// </summary>
	[SerializeField]
	private tk2dSpriteController gachaExclamationIcon;

	[SerializeField]
	private tk2dButton schoolSeriesButton;
	/// <summary>
	/// Local euler angles captured in Init. Resume restores them before starting a new
	/// punch-rotation loop.
	/// </summary>
	private Vector3 schoolSeriesButtonDefoRot;

	/// <summary>
	/// "New" mark on the school series button. SCHOOL_SERIES_CHECK_CNT makes it show on one Resume
	/// out of five.
	/// </summary>
	[Header("学校シリーズチェック")][SerializeField]
	private tk2dSpriteController schoolSeriesCheck;


	/// <summary>
	/// タイトルのモード選択物体群
	/// （アプリ審査時に３人用を表示しないため用の措置）
	/// </summary>
	private TitleModeSelect titleModeSelect;

	/// <summary>
	/// Stays visible until the single-player button is pressed once. ClickSingleButton writes
	/// PREF_SINGLE_NEW_TEXT for that.
	/// </summary>
	[Header("１人用Newテキスト")] [SerializeField]
	private GameObject newTextSingle;

	/// <summary>
	/// タイトルのラウンドワン関連情報
	/// </summary>
	[SerializeField]
	private TitleRound1 titleRound1;

	/// <summary>
	/// 招待ダイアログ
	/// </summary>
	[SerializeField]
	private InviteDialog inviteDialog;

	/// <summary>
	/// Index shared by UpdateRecommendAppIcon, which picks the texture, and
	/// ClickRecommendAppButton, which picks the link. The two switches must stay in step. It is
	/// static, so the value persists for the whole process.
	/// </summary>
	public static int showRecommendAppNo;

	[SerializeField]
	[Header("おすすめアプリアイコン")]
	private tk2dButtonController recommendAppIcon;

	/// <summary>
	/// Index of the recommendation caption, 0–2. Any other value falls back to caption 0.
	/// </summary>
	public static int showRecommendTextNo;

	[Header("おすすめアプリテキスト")]
	[SerializeField]
	private tk2dSpriteController recommendAppText;


	#endregion


	#region pref_key
	/// <summary>
	/// PlayerPrefs keys. Each one stores either a 0/1 one-shot flag or a small counter.
	/// </summary>
	private		string PREF_FIRST_ANNIVERSARY_POINT_FLG = "PREF_FIRST_ANNIVERSARY_POINT_FLG";

	private	string	PREF_TWO_MILLION_FLG			= "PREF_TWO_MILLION_FLG";

	private	string	PREF_CUSTOM_5000				= "PREF_CUSTOM_5000";

	private	string	PREF_CUSTOM_THOUSAND_2000		= "PREF_CUSTOM_THOUSAND_2000";

	private	string	PREF_TWO_POINT_FIVE_MILLION_FLG	= "PREF_TWO_POINT_FIVE_MILLION_FLG";

	private	string	PREF_CHRISTMAS_PRESENT_2016		= "PREF_CHRISTMAS_PRESENT_2016";
	private	string	PREF_CHRISTMAS_PRESENT_2016_SECOND		= "PREF_CHRISTMAS_PRESENT_2016_SECOND";

	private	string	PREF_LARGE_UPDATE_2017			= "PREF_LARGE_UPDATE_2017";

	private	string	PREF_THREE_MILLION_FLG			= "PREF_THREE_MILLION_FLG";

	private	string	PREF_TGS2017_FLG				= "PREF_TGS2017_FLG";

	private	string	PREF_2018_NEW_YEAR				= "PREF_2018_NEW_YEAR";

	private	string	PREF_4M_DL						= "PREF_4M_DL";

	/// <summary>
	/// Visit counter for the gacha badge. It cycles 0–4 and defaults to 5 before its first write.
	/// </summary>
	private string PREF_GACHA_EXCLAMATION_COUNT = "PREF_GACHA_EXCLAMATION_COUNT";

	/// <summary>
	/// Visit counter for the school series mark, kept in 0–4 by "% 5".
	/// </summary>
	private string SCHOOL_SERIES_CHECK_CNT = "SCHOOL_SERIES_CHECK_CNT";

	/// <summary>
	/// 0 until the single-player button is first pressed, then 1.
	/// </summary>
	private string PREF_SINGLE_NEW_TEXT = "PREF_SINGLE_NEW_TEXT";
	#endregion

	/// <summary>
	/// モード選択の取得
	/// </summary>
	/// <returns></returns>
	public TitleModeSelect GetTitleModeSelect()
	{
		// Creates the mode select from Resources on the first call only. Later calls return the
		// cached component, which stays parented under this object.
		if (titleModeSelect == null)
		{
			titleModeSelect = (GameObject.Instantiate(Resources.Load("ModeSelect"), transform.position, Quaternion.identity) as GameObject).GetComponent<TitleModeSelect>();
			titleModeSelect.transform.parent = transform;
		}

		return titleModeSelect;
	}

	

	/// <summary>
	/// 初期化
	/// </summary>
	public override void Init()
	{
		// The red eraser is the back eraser and the green one is the front eraser. Their rotations
		// are assumed to match, since only green's rotation is saved as the shared default.
		mBackEraserDefPos	= mRedEraser.transform.position;
		mFrontEraserDefPos	= mGreenEraser.transform.position;
		mEraserDefRot		= mGreenEraser.transform.rotation;

		mEraserCrashType = TITLE_ERASER_TYPE.GREEN;

        // 拡張ではないけしごむの開放
        GameSaveData.OpenEraser(0, GameSaveData.ERASER_COLOR_TYPE.NORMAL);
        GameSaveData.OpenEraser(141, GameSaveData.ERASER_COLOR_TYPE.NORMAL);
        GameSaveData.OpenEraser(152, GameSaveData.ERASER_COLOR_TYPE.NORMAL);
        GameSaveData.OpenEraser(153, GameSaveData.ERASER_COLOR_TYPE.NORMAL);
        GameSaveData.OpenEraser(157, GameSaveData.ERASER_COLOR_TYPE.NORMAL);
        GameSaveData.OpenEraser(165, GameSaveData.ERASER_COLOR_TYPE.NORMAL);

        // Popup slot 0 is requested on every Init, before the login bonus dialog is created.
        AdManager.Instance.ShowiMobileTextPopUp(0);

		// Caps the frame rate. EraserAnimation's timing uses deltaTime, so its speed does not
		// depend on this cap.
		Application.targetFrameRate = 60;

        // The int overload of Random.Range excludes the upper bound, so this picks 0–8.
        showRecommendAppNo = UnityEngine.Random.Range(0, 9);

		// Picks 0–2, matching the three caption cases in UpdateRecommendAppIcon.
		showRecommendTextNo = UnityEngine.Random.Range(0, 3);

		// The rest of the title setup is chained from this dialog's end callback,
		// CallBackRoginBonusClose. Event rewards, the recommended-app icon and the invite dialog
		// therefore wait until the login bonus is closed.
		RoginBonus roginBonus = (GameObject.Instantiate(Resources.Load("RoginBonus/RoginBonusDialog"), transform.position, Quaternion.identity) as GameObject).GetComponent<RoginBonus>();
		roginBonus.gameObject.transform.parent = gameObject.transform;
		// Local z of -300 places the dialog in front of the title sprites.
		roginBonus.gameObject.transform.SetLocalPosition(0f, 0f, -300f);
		roginBonus.SetCallBackEndProcess(CallBackRoginBonusClose);

		// Must be saved before Resume starts iTween.PunchRotation. Otherwise a mid-punch angle
		// could become the rest pose.
		schoolSeriesButtonDefoRot = schoolSeriesButton.transform.localEulerAngles;
        
    }

	/// <summary>
	/// ログインボーナス終了時に呼ばれるメソッド
	/// </summary>
	private void CallBackRoginBonusClose()
    {
        // A zero-delay Invoke runs CheckEvent through Unity's scheduler instead of inside the
        // dialog callback. CancelInvoke in OnDisable drops it if the title is disabled first.
        Invoke("CheckEvent",0f);

        // Applies the icon and caption chosen in Init. Negative indices are re-rolled here.
        UpdateRecommendAppIcon();

        inviteDialog.OpenFirstDialog();
	}

	/// <summary>
	/// アプリハッシュ時の処理
	/// </summary>
	/// <param name="pauseStatus"></param>
	void OnApplicationPause(bool pauseStatus)
	{
		// Pausing does nothing. Only the return to the foreground re-runs the RMC setup.
		if (pauseStatus) { //アプリがバックグラウンドへ移行するとき
			return;
		}
		//アプリが復活したとき
		InitRound1();
    }

    /// <summary>
    /// ラウンドワン処理の初期化
    /// </summary>
    private void InitRound1()
    {
        // Both flags are cleared first, so a stale "holding" or "entry" state never survives a
        // resume. Only a result of 10 below sets entry again.
        GameSaveData.SetRound1Holding(false);
        GameSaveData.SetRound1Entry(false);

        // The RMC manager is initialised before any rmc_ call.
        RMCManager.getInstance().init();
        Debug.Log("round1---------->init");

        string url = URLScehmeManager.getURLScheme();
        int result_regist = 0;
        // Registration runs only when a URL scheme was received. With no URL, result_regist stays
        // 0, so the status label below is still updated.
        if (url != string.Empty && url != null)
        {
            result_regist = RMCManager.getInstance().rmc_app_regist(url);
            Debug.Log("round1---------->rmc_app_regist:" + result_regist);
        }
        Debug.Log("round1---------->getURLScheme:" + url);

        string msg = RMCManager.getInstance().rmc_get_message();

        // The return code of this call selects the status label: 10 means entered, 11 means not
        // entered, and 90, 99 or any negative value shows the error label.
        var result_app_init = RMCManager.getInstance().rmc_app_init("http://rmc.round1.jp/proto", "YOUR_RMC_APP_ID", "1", "com.lormerio.droperaser://lormerio");
        Debug.Log("round1---------->rmc_app_init:" + result_app_init);
        // Labels change only when registration succeeded (result 0) or was skipped. A negative
        // registration result leaves the label as it was.
        if (result_regist == 0)
        {//正常
            // Code 10 is the only case that persists the entry flag. The other codes only change
            // the label.
            if (result_app_init == 10)
            {//参加中
                GameSaveData.SetRound1Entry(true);
                titleRound1.SetEntryState("<color=#E03D39>参加中</color>");
                if (url == string.Empty)
                {
                    if (msg.EndsWith("0"))
                    {
                        //いまからどんする？
                    }
                    else if (msg.EndsWith("1"))
                    {
                        //　キャンペーンを見て下さい
                    }
                    
                }
            }
            else if (result_app_init == 11)
            {//不参加
                titleRound1.SetEntryState("<color=#0064FB>不参加</color>");
            }
            else if (result_app_init == 90)
            {//メンテナンス
                titleRound1.SetEntryState("<color=#0064FB>システムエラー</color>");
            }
            else if (result_app_init == 99)
            {//システムエラー
                titleRound1.SetEntryState("<color=#0064FB>システムエラー</color>");
            }
            else if (result_app_init < 0)
            {//システムエラー
                titleRound1.SetEntryState("<color=#0064FB>システムエラー</color>");
            }
        }
        else if (result_regist < 0)
        {//システムエラー
        }
        Debug.Log("round1_msg:");
    }

    /// <summary>
    /// リフレッシュ処理
    /// </summary>
    public override void Resume()
	{
		// サウンド
		if(!SingletonCustom<AudioManager>.Instance.GetSeFlg())
		{
			// Chooses the icon from the SE flag alone. ClickSoundButton flips the BGM and SE flags
			// together, so the two are expected to match.
			mSoundButton.TextureName	= "btn_title_sound_off";
			SingletonCustom<AudioManager>.Instance.BgmStop(AudioManager.BGM_INDEX.MAX_NUM);
		}
		else
		{
			mSoundButton.TextureName	= "btn_title_sound_on";
			// Stops BGM before restarting the title track, so returning to this screen does not
			// layer two tracks.
			SingletonCustom<AudioManager>.Instance.BgmStop(AudioManager.BGM_INDEX.MAX_NUM);
			SingletonCustom<AudioManager>.Instance.BgmPlay(AudioManager.BGM_INDEX.TITLE, true, 0.0f, 0.5f, 1.0f);
		}

		// Every Resume starts the eraser loop over from the home poses, after
		// ERASER_FIRST_INTERVAL.
		ResetEraserAnimation();

		// エンドレスステージデータ更新
		mEndlessData.SetNumber(GameSaveData.LoadEndlessClearData().ToString(), -1.0f, NumberSpriteManager.FONT_TYPE.MAX);
		// ポイントデーター更新
		mPointdata.SetNumber(GameSaveData.GetEraserPoint().ToString(), -1.0f, NumberSpriteManager.FONT_TYPE.MAX);

		// バナー表示
		AdManager.Instance.ShowBanner(AdManager.BANNER_POS.BOTTOM, true);

		// mStartFlg is false on the first Resume, so the interstitial is skipped on first entry
		// and shown on later returns to the title.
		if(mStartFlg)
		{
			AdManager.Instance.iMobileSetPercentage(40);
			AdManager.Instance.ShowInterstitial(0);
		}
		mStartFlg = true;

		// タイトルに戻ってきたら、定義モードを初期化
		PlayerPrefs.SetInt("DEFINE_BATTLE", 0);

		// タイトルに戻ってきたらログアウト（安全策）
		SingletonCustom<NiftyNetwork>.Instance.CallLogOut(null);

        //　ガチャ！」マークの表示
        gachaExclamationIcon.gameObject.SetActive(false);

        // Example: the first ever visit reads the default 5, which is at least 4, so the badge
        // shows if points ≥ 500. The count becomes 6, reaches the limit of 5 and is stored as 0.
        // Later visits store 1, 2, 3, 4, and the visit that reads 4 shows the badge again.
        int exclamationCount = PlayerPrefs.GetInt(PREF_GACHA_EXCLAMATION_COUNT, 5);

        if(GameSaveData.GetEraserPoint() >= 500 && exclamationCount >= 4)
        {
            gachaExclamationIcon.gameObject.SetActive(true);
        }

        exclamationCount++;

        // Wraps the counter into 0–4, which gives one showing per five visits.
        if(exclamationCount >= SHOW_EXCLAMATION_COUNT_NUM)
        {
            exclamationCount = 0;
        }

        PlayerPrefs.SetInt(PREF_GACHA_EXCLAMATION_COUNT, exclamationCount);

		//iTweenでスクリプトで、ボタンの角度が変わらないと思われるので、初期角度に戻す
		schoolSeriesButton.transform.localEulerAngles = schoolSeriesButtonDefoRot;

		//学校シリーズボタンの回転処理
		iTween.PunchRotation(
			schoolSeriesButton.gameObject,
			iTween.Hash(
				"z", 30f, "delay", 3.0f, "time", 1.0f, "islocal", true, "looptype", iTween.LoopType.loop)
			);

		//学校シリーズボタンのNewチェックを点滅表示
		schoolSeriesCheck.gameObject.SetActive(PlayerPrefs.GetInt(SCHOOL_SERIES_CHECK_CNT, 0) == 0);
		// Reads the old count again and stores (count+1) % 5. Example: 0 shows the mark and stores
		// 1; 4 hides it and stores 0, so the next visit shows it again.
		PlayerPrefs.SetInt(SCHOOL_SERIES_CHECK_CNT, (PlayerPrefs.GetInt(SCHOOL_SERIES_CHECK_CNT, 0) + 1) % 5);
		//点滅表示開始
		if(schoolSeriesCheck.gameObject.activeSelf)
		{
            //一度、iTweenをストップ
            iTween.Stop(schoolSeriesCheck.gameObject);

			// Starts at zero scale with full alpha, so the scale-in tween pops it up from nothing.
			// The Stop call above clears any pingPong loop left over from an earlier visit.
			schoolSeriesCheck.gameObject.transform.SetLocalScale(0, 0, 1);
			schoolSeriesCheck.ColorA = 1.0f;

			//ダイナミックイン演出アニメーション
			iTween.ScaleTo(
				schoolSeriesCheck.gameObject,
				iTween.Hash(
					iTween.PARAM_LIST.IS_LOCAL,
					true,
					iTween.PARAM_LIST.X,1f,
					iTween.PARAM_LIST.Y,1f,
					iTween.PARAM_LIST.TIME, 1f,
					iTween.PARAM_LIST.DELAY, 0f
				)
			);
			// The 1.25s delay lets the 1s scale-in finish before the looping pulse takes over.
			StartCoroutine(_LinesObjScaling(1.25f));
		}

		//1人用Newテキストの判定
		newTextSingle.SetActive(PlayerPrefs.GetInt(PREF_SINGLE_NEW_TEXT, 0) == 0);

	}

	/// <summary>
	/// 点滅アニメ処理
	/// </summary>
	/// <param name="_delay"></param>
	/// <returns></returns>
	IEnumerator _LinesObjScaling(float _delay)
	{
		// The tween scales between the current 1.0 and 1.1 using pingPong, which makes an endless
		// pulse until iTween.Stop is called on the object.
		yield return new WaitForSeconds(_delay);

		//ループタイプの設定で、ダイナミックイン後、まるで伸びるような点滅をする
		iTween.ScaleTo(
			schoolSeriesCheck.gameObject,
			iTween.Hash(
				iTween.PARAM_LIST.IS_LOCAL,
				true,
				iTween.PARAM_LIST.X,1.1f,
				iTween.PARAM_LIST.Y,1.1f,
				iTween.PARAM_LIST.TIME, 1f,
				iTween.PARAM_LIST.EASE_TYPE,iTween.EaseType.easeInOutSine,
				iTween.PARAM_LIST.LOOP_TYPE, iTween.LoopType.pingPong
			)
		);
	}

	/// <summary>
	/// 更新
	/// </summary>
	private void Update()
	{
		// ポイントデーター更新
		mPointdata.SetNumber(GameSaveData.GetEraserPoint().ToString(), -1.0f, NumberSpriteManager.FONT_TYPE.MAX);

		// The points display is redrawn every frame, so changes from rewards or dialogs show up
		// without waiting for a Resume.
		EraserAnimation();
	}

	/// <summary>
	/// オブジェクト無効処理
	/// </summary>
	public void OnDisable()
	{
		// 全てのInvokeキャンセル
		CancelInvoke();

		// ふるふる演出ストップ
		iTween.Stop(schoolSeriesButton.gameObject);
	}

	#region イベント処理
    
	private void CheckEvent()
    {
        // Only the 4M download event is checked here.
        Check4MDLEvent();
	}
    
	/// <summary>
	/// One-shot reward under PREF_2018_NEW_YEAR. It follows the same pattern as Check4MDLEvent,
	/// without the eraser unlock.
	/// </summary>
	private void Check2018Event()
	{
		if (PlayerPrefs.GetInt(PREF_2018_NEW_YEAR, 0) == 0)
		{
			// FinishしたらPrefsに登録
			PlayerPrefs.SetInt(PREF_2018_NEW_YEAR, 1);

			// イベントダイアログを表示するダイアログ
			OpenEventDialog();

			GameSaveData.AddEraserPoint(EVENT_PRESENT_POINT);
		}
	}


	/// <summary>
	/// Runs at most once per install. The flag is written before the dialog and the reward, so a
	/// second call in the same session grants nothing.
	/// </summary>
	private	void	Check4MDLEvent()
	{
		// 開発者運営チェック
		if(PlayerPrefs.GetInt(PREF_4M_DL, 0) == 0)
		{
			// FinishしたらPrefsに登録
			PlayerPrefs.SetInt(PREF_4M_DL, 1);

			// イベントダイアログを表示するダイアログ
			OpenEventDialog();

			// ポイントを加算
			GameSaveData.AddEraserPoint(EVENT_PRESENT_POINT);

			// The reward also unlocks eraser 179 in its NORMAL color.
			GameSaveData.OpenEraser(179, GameSaveData.ERASER_COLOR_TYPE.NORMAL);
		}
    }
#endregion
	/// <summary>
	/// Starts the given particle system after _watiTime seconds. It must run as a coroutine on an
	/// active object, because disabling the object stops the wait.
	/// </summary>
	IEnumerator _EffectPlay(ParticleSystem _effect,float _watiTime)
	{
		yield return new WaitForSeconds(_watiTime);

		_effect.Play();
	}


	/// <summary>
	/// けしごむのアニメーションをリセットする
	/// </summary>
	private	void	ResetEraserAnimation()
	{
		// 時期を指定
		mEraserAnimInterval = ERASER_FIRST_INTERVAL;

		// 衝突時の使用けしごむをセット
		mEraserCrashType = TITLE_ERASER_TYPE.GREEN;

		// 位置を戻す
		mRedEraser.transform.position	= mBackEraserDefPos;
		mGreenEraser.transform.position	= mFrontEraserDefPos;

		// Zero-time MoveTo, ScaleTo and RotateTo calls are run alongside the direct transform
		// writes, so tweens still running from an unfinished clash end on the home pose.
		iTween.MoveTo(mRedEraser, iTween.Hash(iTween.PARAM_LIST.X,mBackEraserDefPos.x,iTween.PARAM_LIST.Y,mBackEraserDefPos.y,iTween.PARAM_LIST.TIME,0f));
		iTween.MoveTo(mGreenEraser, iTween.Hash(iTween.PARAM_LIST.X,mFrontEraserDefPos.x,iTween.PARAM_LIST.Y,mFrontEraserDefPos.y,iTween.PARAM_LIST.TIME,0f));
		iTween.MoveTo(mBigEraser, iTween.Hash(iTween.PARAM_LIST.X,mBackEraserDefPos.x,iTween.PARAM_LIST.Y,mBackEraserDefPos.y,iTween.PARAM_LIST.TIME,0f));

		iTween.ScaleTo(mGreenLight, iTween.Hash(iTween.PARAM_LIST.X, 0f, iTween.PARAM_LIST.Y, 0f, iTween.PARAM_LIST.TIME, 0));
		iTween.ScaleTo(mRedLight, iTween.Hash(iTween.PARAM_LIST.X, 0f, iTween.PARAM_LIST.Y, 0f, iTween.PARAM_LIST.TIME, 0));

		iTween.RotateTo(mRedEraser, iTween.Hash(iTween.PARAM_LIST.Z, 0, iTween.PARAM_LIST.TIME, 0));
		iTween.RotateTo(mGreenEraser, iTween.Hash(iTween.PARAM_LIST.Z, 0, iTween.PARAM_LIST.TIME, 0));

		// Rotations and light scales are also set directly. This leaves the home pose correct even
		// before the zero-time tweens apply.
		mRedEraser.transform.rotation	= mGreenEraser.transform.rotation	= mBigEraser.transform.rotation	= mEraserDefRot;
		mRedLight.transform.localScale	= mGreenLight.transform.localScale	= new Vector3(0, 0, 1);
	}

	/// <summary>
	/// けしごむアニメーション
	/// </summary>
	private	void	EraserAnimation()
	{
		// アニメーション間隔管理
		mEraserAnimInterval -= Time.deltaTime;
		// Clashes alternate. GREEN attacks red or big, and the one that was hit attacks green on
		// the next turn. Example with a 30% chance: a roll of 45 gives green→red then red→green; a
		// roll of 12 gives green→big then big→green.
		if(mEraserAnimInterval < 0)
		{
			// 狙いを定めて動かす
			mEraserAnimInterval = ERASER_ANIM_INTERVAL;

			if(mEraserCrashType == TITLE_ERASER_TYPE.GREEN)
			{
				int rand = UnityEngine.Random.Range(0, 100);
				// Example: a roll of 30–99 targets red and a roll of 0–29 targets big, which is 30
				// chances out of 100.
				if(rand >= BIGERASER_APPER_PROBABILITY)
				{
					PlayAnimation(mGreenEraser, mRedEraser);
					mEraserCrashType = TITLE_ERASER_TYPE.RED;
				}
				else
				{
					PlayAnimation(mGreenEraser, mBigEraser);
					mEraserCrashType = TITLE_ERASER_TYPE.BIG;
				}
			}
			else if(mEraserCrashType == TITLE_ERASER_TYPE.RED)
			{
				// Red was just hit, so it becomes the front eraser and strikes green, and the
				// state returns to GREEN.
				PlayAnimation(mRedEraser, mGreenEraser);
				mEraserCrashType = TITLE_ERASER_TYPE.GREEN;
			}
			else 
			{
				PlayAnimation(mBigEraser, mGreenEraser);
				mEraserCrashType = TITLE_ERASER_TYPE.GREEN;
			}
		}
	}

	/// <summary>
	/// アニメーション再生
	/// </summary>
	/// <param name="_frontEraser"></param>
	/// <param name="_backEraser"></param>
	private	void	PlayAnimation(GameObject _frontEraser, GameObject _backEraser)
	{
		// 初期化
		_frontEraser.transform.position	= mFrontEraserDefPos;
		_backEraser.transform.position		= mBackEraserDefPos;

		// Both erasers snap to their home poses first, so each clash starts from the same layout
		// no matter where the last one stopped.
		_frontEraser.transform.rotation = _backEraser.transform.rotation = mEraserDefRot;

		// The back eraser starts moving at once over MOVE_TIME. The front eraser waits DELAY_TIME,
		// then flies over CLASH_TIME, so the hit lands after the back eraser has moved.
		iTween.MoveTo(_backEraser,iTween.Hash
			(iTween.PARAM_LIST.X, mEraserMoveAnchor.transform.position.x,
			iTween.PARAM_LIST.Y, mEraserMoveAnchor.transform.position.y,
			iTween.PARAM_LIST.TIME, MOVE_TIME,
			iTween.PARAM_LIST.EASE_TYPE, iTween.EaseType.easeOutQuad));
		iTween.MoveTo(_frontEraser, iTween.Hash
			(iTween.PARAM_LIST.X, mEraserFlipAnchor.transform.position.x,
			iTween.PARAM_LIST.Y, mEraserFlipAnchor.transform.position.y,
			iTween.PARAM_LIST.TIME, CLASH_TIME,
			iTween.PARAM_LIST.DELAY, DELAY_TIME,
			iTween.PARAM_LIST.EASE_TYPE, iTween.EaseType.easeOutQuad));

		// Both lights grow in step with the front eraser's flight, starting at the same delay.
		iTween.ScaleTo(mGreenLight, iTween.Hash
			(iTween.PARAM_LIST.X, 1f,
			iTween.PARAM_LIST.Y, 1f,
			iTween.PARAM_LIST.TIME, LIGHT_EXPAND_TIME,
			iTween.PARAM_LIST.DELAY, DELAY_TIME,
			iTween.PARAM_LIST.EASE_TYPE, iTween.EaseType.easeOutQuad));
		iTween.ScaleTo(mRedLight, iTween.Hash
			(iTween.PARAM_LIST.X, 1f,
			iTween.PARAM_LIST.Y, 1f,
			iTween.PARAM_LIST.TIME, LIGHT_EXPAND_TIME,
			iTween.PARAM_LIST.DELAY, DELAY_TIME,
			iTween.PARAM_LIST.EASE_TYPE, iTween.EaseType.easeOutQuad));

		// The shrink delay equals DELAY_TIME plus LIGHT_EXPAND_TIME, so it starts exactly when the
		// grow ends. Making it shorter would cut the grow short.
		iTween.ScaleTo(mGreenLight, iTween.Hash
			(iTween.PARAM_LIST.X, 0f,
			iTween.PARAM_LIST.Y, 0f,
			iTween.PARAM_LIST.TIME, LIGHT_REDUCE_TIME,
			iTween.PARAM_LIST.DELAY, DELAY_TIME + LIGHT_EXPAND_TIME,
			iTween.PARAM_LIST.EASE_TYPE, iTween.EaseType.easeOutQuad));
		iTween.ScaleTo(mRedLight, iTween.Hash
			(iTween.PARAM_LIST.X, 0f,
			iTween.PARAM_LIST.Y, 0f,
			iTween.PARAM_LIST.TIME, LIGHT_REDUCE_TIME,
			iTween.PARAM_LIST.DELAY, DELAY_TIME + LIGHT_EXPAND_TIME,
			iTween.PARAM_LIST.EASE_TYPE, iTween.EaseType.easeOutQuad));

		// The spin has the same delay and duration as the flight, so the eraser turns ROT_ANGLE
		// degrees about z while moving. RotateTo aims at an absolute angle, which is why the
		// rotation is reset above.
		iTween.RotateTo(_frontEraser, iTween.Hash(
			iTween.PARAM_LIST.Z, ROT_ANGLE,
			iTween.PARAM_LIST.TIME, CLASH_TIME,
			iTween.PARAM_LIST.DELAY, DELAY_TIME,
			iTween.PARAM_LIST.EASE_TYPE, iTween.EaseType.linear));
	}

	/// <summary>
	/// SE再生
	/// </summary>
	/// <param name="_index"></param>
	/// <param name="_waitTime"></param>
	/// <returns></returns>
	public	IEnumerator		_SePlay(AudioManager.SE_INDEX _index,float _waitTime)
	{
		// Plays the sound effect after a delay. It has to be started with StartCoroutine.
		yield return new WaitForSeconds (_waitTime);

		SingletonCustom<AudioManager>.Instance.SePlay(_index,false,0.0f,1.0f,1.0f);
	}



	public void ClickSingleButton()
	{
		// Every Click handler returns early while the scene manager's fade flag is set. This stops
		// double taps from starting two transitions.
		if (SingletonCustom<SceneManager>.Instance.GetFadeFlg ()) {
			return;
		}

		// SINGLE_MODE_FLG is written before the mode menu opens, so the menu can tell which button
		// opened it: 1 for single, 0 for multi.
		PlayerPrefs.SetInt("SINGLE_MODE_FLG", 1);
		GetTitleModeSelect().ShowMenu(this);

		// サウンド再生
		SingletonCustom<AudioManager>.Instance.SePlay (AudioManager.SE_INDEX.BUTTON_OK01, false, 0.0f, 1.0f, 1.0f);

		// The first press clears the "New" text for future visits. The text is hidden again only
		// at the next Resume.
		if (PlayerPrefs.GetInt(PREF_SINGLE_NEW_TEXT, 0) == 0)
		{
			PlayerPrefs.SetInt(PREF_SINGLE_NEW_TEXT, 1);
		}
	}



	public void ClickMultiButton()
	{
		if (SingletonCustom<SceneManager>.Instance.GetFadeFlg ()) {
			return;
		}

		PlayerPrefs.SetInt("SINGLE_MODE_FLG", 0);
		GetTitleModeSelect().ShowMenu(this);

		// サウンド再生
		SingletonCustom<AudioManager>.Instance.SePlay (AudioManager.SE_INDEX.BUTTON_OK01, false, 0.0f, 1.0f, 1.0f);
	}

	public void ClickRound1BattleButton()
    {
        if (SingletonCustom<SceneManager>.Instance.GetFadeFlg())
        {
            return;
        }

        // The access dialog stays up until CallbackEventCheck hides it.
        titleRound1.ShowAccessDialog();

        // The result arrives asynchronously, in CallbackEventCheck.
        SingletonCustom<NiftyNetwork>.Instance.CallEventCheck(CallbackEventCheck);
    }

    private void CallbackEventCheck(NiftyNetwork.ReturnServer value)
    {
        Debug.Log("EVENT_CHECK:" + value.eventState);
        titleRound1.HideAccessDialog();
        // Any state not listed here only hides the access dialog and leaves the holding flag
        // unchanged.
        switch (value.eventState)
        {
            // Before and after the event are handled the same way: holding is cleared and a "not
            // running" dialog with one close button is shown.
            case NiftyNetwork.EVENT_STATE.BEFORE:
            case NiftyNetwork.EVENT_STATE.AFTER:
                GameSaveData.SetRound1Holding(false);
                SingletonCustom<Tk2dDialogManager>.Instance.OpenDialog(
                    "ラウンドワンコラボゲーム大会は" + System.Environment.NewLine +
                    "現在開催しておりません" + System.Environment.NewLine +
                    "詳細はラウンドワンアプリを" + System.Environment.NewLine +
                    "ご確認ください" + System.Environment.NewLine
                    ,
                    new GameObject[1],
                    new string[] { string.Empty },
                    new string[] { "閉じる" }
                , 8.0f, true, 0.3f);
                break;
            // The holding flag is set before the start dialog opens, so later code sees the event
            // as active.
            case NiftyNetwork.EVENT_STATE.NOW:
                GameSaveData.SetRound1Holding(true);
                titleRound1.OpenRound1ModeStartDialog();
                break;
        }
    }



    public void ClickOnlineButton()
	{
		if (SingletonCustom<SceneManager>.Instance.GetFadeFlg ()) {
			return;
		}

		// オンラインシーンへ移行
		SingletonCustom<SceneManager>.Instance.NextScene(SceneManager.SCENE_TYPE.ONLINE,LoadingManager.FADE_TYPE.OUT,false);

		// サウンド再生
		SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK02, false, 0.0f, 1.0f, 1.0f);
	}

	public void ClickChallengeButton()
	{
		if (SingletonCustom<SceneManager>.Instance.GetFadeFlg ()) {
			return;
		}
		
		// チャレンジは1人用で入る
		Challenge_Data.SetChallengeType(Challenge_Data.ChallengeType.SINGLE);
		SingletonCustom<SceneManager>.Instance.NextScene(SceneManager.SCENE_TYPE.CHALLENGE_SELECT,LoadingManager.FADE_TYPE.OUT,false);

		// サウンド再生
		SingletonCustom<AudioManager>.Instance.SePlay (AudioManager.SE_INDEX.BUTTON_OK02, false, 0.0f, 1.0f, 1.0f);
	}


	public void ClickGachaButton()
	{
		if (SingletonCustom<SceneManager>.Instance.GetFadeFlg ()) {
			return;
		}

		SingletonCustom<SceneManager>.Instance.NextScene(SceneManager.SCENE_TYPE.GACHA,LoadingManager.FADE_TYPE.OUT,false);

		// サウンド再生
		SingletonCustom<AudioManager>.Instance.SePlay (AudioManager.SE_INDEX.BUTTON_OK02, false, 0.0f, 1.0f, 1.0f);
	}

    public void ClickMiniGameButton()
    {
        if (SingletonCustom<SceneManager>.Instance.GetFadeFlg())
        {
            return;
        }

        SingletonCustom<SceneManager>.Instance.NextScene(SceneManager.SCENE_TYPE.MINI_GAME, LoadingManager.FADE_TYPE.OUT, false);

        // サウンド再生
        SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK02, false, 0.0f, 1.0f, 1.0f);
    }

    public void ClickCustomizeButton()
	{
		if (SingletonCustom<SceneManager>.Instance.GetFadeFlg ()) {
			return;
		}
		
		// けしごむ位置カスタマイズシーンへ移行
		SingletonCustom<SceneManager>.Instance.NextScene(SceneManager.SCENE_TYPE.CUSTOMIZE_SELECT,LoadingManager.FADE_TYPE.OUT,false);

		// サウンド再生
		SingletonCustom<AudioManager>.Instance.SePlay (AudioManager.SE_INDEX.BUTTON_OK02, false, 0.0f, 1.0f, 1.0f);
	}

	public	void	ClickHelpButton()
	{
		if (SingletonCustom<SceneManager>.Instance.GetFadeFlg ()) {
			return;
		}

		// サウンド再生
		SingletonCustom<AudioManager>.Instance.SePlay (AudioManager.SE_INDEX.BUTTON_OK01, false, 0.0f, 1.0f, 1.0f);

		// Help is a dialog over the title, not a scene change.
		SingletonCustom<Scene_Help>.Instance.ShowHelp();
    }

    public	void	ClickSoundButton()
	{
		if (SingletonCustom<SceneManager>.Instance.GetFadeFlg ()) {
			return;
		}

		// BGM and SE are toggled as a pair. The SE flag then decides the icon and whether the
		// title BGM restarts.
		SingletonCustom<AudioManager>.Instance.ReverseBgmFlg();
		SingletonCustom<AudioManager>.Instance.ReverseSeFlg();
		if(!SingletonCustom<AudioManager>.Instance.GetSeFlg())
		{
			mSoundButton.TextureName	= "btn_title_sound_off";
			SingletonCustom<AudioManager>.Instance.BgmStop(AudioManager.BGM_INDEX.MAX_NUM);
		}
		else
		{
			mSoundButton.TextureName	= "btn_title_sound_on";
			SingletonCustom<AudioManager>.Instance.BgmPlay(AudioManager.BGM_INDEX.TITLE, true, 0.0f, 0.5f, 1.0f);
		}

		// サウンド再生
		SingletonCustom<AudioManager>.Instance.SePlay (AudioManager.SE_INDEX.BUTTON_OK01, false, 0.0f, 1.0f, 1.0f);
	}

	public	void	ClickAppButton()
	{
		if (SingletonCustom<SceneManager>.Instance.GetFadeFlg ()) {
			return;
		}

		Application.OpenURL ("https://play.google.com/store/apps/developer?id=LORMERIO");

		// サウンド再生
		SingletonCustom<AudioManager>.Instance.SePlay (AudioManager.SE_INDEX.BUTTON_OK01, false, 0.0f, 1.0f, 1.0f);
	}

	public	void	ClickSchoolSeriesButton()
	{
		if (SingletonCustom<SceneManager>.Instance.GetFadeFlg ()) {
			return;
		}

		Application.OpenURL ("http://lormerio.example/Promotional/promo_android");

		// サウンド再生
		SingletonCustom<AudioManager>.Instance.SePlay (AudioManager.SE_INDEX.BUTTON_OK02, false, 0.0f, 1.0f, 1.0f);
	}

	private void UpdateRecommendAppIcon()
    {
		// Indices below zero are re-rolled over 0–10, the full range of cases below.
		if (showRecommendAppNo < 0)
		{
			showRecommendAppNo = UnityEngine.Random.Range(0, 11);
		}

		Debug.Log("showRecommendAppNo = " + showRecommendAppNo);

        // Any value outside 0–10 falls back to texture 0.
        switch (showRecommendAppNo)
		{
			case 0:
				recommendAppIcon.TextureName = "btn_eraserparty";
				break;
            case 1:
                recommendAppIcon.TextureName = "btn_golfOnDesk";
                break;
            case 2:
                recommendAppIcon.TextureName = "btn_rulerBattle";
                break;
            case 3:
                recommendAppIcon.TextureName = "btn_tableTennisOnDesk";
                break;
            case 4:
                recommendAppIcon.TextureName = "btn_BaseBallOnDesk";
                break;
            case 5:
                recommendAppIcon.TextureName = "btn_soccerOnDesk";
                break;
            case 6:
                recommendAppIcon.TextureName = "btn_bowlingOnDesk";
                break;
            case 7:
                recommendAppIcon.TextureName = "btn_shogiOnDesk";
                break;
            case 8:
                recommendAppIcon.TextureName = "btn_NewWorldSpin";
                break;
            case 9:
                recommendAppIcon.TextureName = "btn_BasketballOnDesk";
                break;
            case 10:
                recommendAppIcon.TextureName = "btn_dropEraserBattle";
                break;
            default:
                recommendAppIcon.TextureName = "btn_eraserparty";
                break;
        }

		if (showRecommendTextNo < 0)
		{
			showRecommendTextNo = UnityEngine.Random.Range(0, 3);
		}

		switch (showRecommendTextNo)
		{
            case 0:
                recommendAppText.TextureName = "text_recommend_0";
                break;
            case 1:
                recommendAppText.TextureName = "text_recommend_1";
                break;
            case 2:
                recommendAppText.TextureName = "text_recommend_2";
                break;
            default:
                recommendAppText.TextureName = "text_recommend_0";
                break;
		}
    }

    public void ClickRecommendAppButton()
    {
        if (SingletonCustom<SceneManager>.Instance.GetFadeFlg())
        {
            return;
        }

        string urlLink;

        // Each case must match the texture case with the same number in UpdateRecommendAppIcon.
        // The house-ad array index does not follow the case number, as cases 7–10 show.
        switch (showRecommendAppNo)
        {
            case 0:
                urlLink = AdManager.IM_NATIVE_HOUSE_AD_URL[0];
                break;
            case 1:
                urlLink = "market://details?id=jp.co.dravito.lormerio.golfondesk&hl=jp";
                break;
            case 2:
                urlLink = "market://details?id=jp.co.dravito.lormerio.rulerbattle&hl=jp";
                break;
            case 3:
                urlLink = AdManager.IM_NATIVE_HOUSE_AD_URL[1];
                break;
            case 4:
                urlLink = AdManager.IM_NATIVE_HOUSE_AD_URL[2];
                break;
            case 5:
                urlLink = AdManager.IM_NATIVE_HOUSE_AD_URL[3];
                break;
            case 6:
                urlLink = AdManager.IM_NATIVE_HOUSE_AD_URL[4];
                break;
            case 7:
                urlLink = AdManager.IM_NATIVE_HOUSE_AD_URL[7];
                break;
            case 8:
                urlLink = AdManager.IM_NATIVE_HOUSE_AD_URL[8];
                break;
            case 9:
                urlLink = AdManager.IM_NATIVE_HOUSE_AD_URL[10];
                break;
            case 10:
                urlLink = AdManager.IM_NATIVE_HOUSE_AD_URL[11];
                break;
            default:
                urlLink = AdManager.IM_NATIVE_HOUSE_AD_URL[0];
                break;
        }

        Application.OpenURL(urlLink);

        // サウンド再生
        SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK02, false, 0.0f, 1.0f, 1.0f);
    }

    public	void	ClickShareButton()
	{
		if (SingletonCustom<SceneManager>.Instance.GetFadeFlg ()) {
			return;
		}

		int	stageNum		= 0;
		int	result_stage	= 0;
		// Adds up the positive stage results. Zero and negative results are skipped.
		for(int i = 0;i < Define.STAGE_NUM;i++)
		{
			result_stage = GameSaveData.LoadStageData(i / Define.STAGE_NUM, i % Define.STAGE_NUM);
			
			if(result_stage > 0)
			{
				stageNum += result_stage;
			}
		}

		// Shareのダイアログを表示
		if (Define.IsEnglishLanguage ()) {
			// The share text is English when Define reports an English language, and Japanese
			// otherwise.
			AdManager.Instance.ShowShare ("DropEraser", "[DropEraser]" + Environment.NewLine 
			                              + Environment.NewLine + "Flick! Hit! Push!" 
			                              + Environment.NewLine + "Let's play application in good old DropEraser!" 
			                              + Environment.NewLine + Environment.NewLine
			                              + "AppURL : https://play.google.com/store/apps/details?id=jp.co.dravito.lormerio.droperaser");
		} else {
			AdManager.Instance.ShowShare ("消しゴム落とし", "[消しゴム落とし]" + Environment.NewLine 
			                              + Environment.NewLine + "弾いて！ぶつけて！突き落とせ！" 
			                              + Environment.NewLine + "消しゴム落としをアプリで遊ぼう！" 
			                              + Environment.NewLine + Environment.NewLine
			                              + "アプリURL : https://play.google.com/store/apps/details?id=jp.co.dravito.lormerio.droperaser");
		}

		// サウンド再生
		SingletonCustom<AudioManager>.Instance.SePlay (AudioManager.SE_INDEX.BUTTON_OK01, false, 0.0f, 1.0f, 1.0f);
	}



	public	void	ClickGooglePlusButton()
	{
		if (SingletonCustom<SceneManager>.Instance.GetFadeFlg ()) {
			return;
		}
		
		// Only connects when not already connected. No sound is played.
		if(!GameCenterManagerCustom.instance.IsConnect())
		{
			GameCenterManagerCustom.instance.Connect();
		}
	}

	public	void	ClickRankingButton()
	{
		if (SingletonCustom<SceneManager>.Instance.GetFadeFlg ()) {
			return;
		}
		
		// When already connected, opens leaderboard 0. Otherwise it starts a connection and the
		// user has to tap again.
		if(GameCenterManagerCustom.instance.IsConnect())
		{
			GameCenterManagerCustom.instance.ShowLeaderBoard(0);
		}
		else
		{
			GameCenterManagerCustom.instance.Connect();
		}
		
		// サウンド再生
		SingletonCustom<AudioManager>.Instance.SePlay (AudioManager.SE_INDEX.BUTTON_OK01, false, 0.0f, 1.0f, 1.0f);
	}



	public	void	OpenContinueDialog()
	{
		// Created on first use and reused afterwards. Show is called on every open.
		if(mContinueAnchor == null)
		{
			mContinueAnchor				= (GameObject.Instantiate(Resources.Load("Dialog/ContinueDialog"), transform.position, Quaternion.identity) as GameObject).GetComponent<ContinueDialog>();
			mContinueAnchor.transform.parent	= transform;
		}
		mContinueAnchor.Show();
	}

	/// <summary>
	/// Only plays the button sound.
	/// </summary>
	public void ClickEndButton()
	{
		if (SingletonCustom<SceneManager>.Instance.GetFadeFlg ()) {
			return;
		}
		
		// サウンド再生
		SingletonCustom<AudioManager>.Instance.SePlay (AudioManager.SE_INDEX.BUTTON_OK01, false, 0.0f, 1.0f, 1.0f);
	}

    /// <summary>
    /// イベントチェック
    /// </summary>
    public void OpenEventDialog()
    {
        // Opens the event dialog with an empty close callback.
        ShowEventDialog(OnCompleteCloseEventDialog);
    }

    /// <summary>
    /// イベント表示
    /// </summary>
    public void ShowEventDialog(System.Action _callBack)
    {
        // Created from Resources on the first call and cached. Later calls reuse the same dialog
        // with the new callback.
        if (eventDialogObj == null)
        {
            eventDialogObj = (GameObject.Instantiate(Resources.Load("Dialog/4MDLDialog"), transform.position, Quaternion.identity) as GameObject).GetComponent<EventDialog>();
            eventDialogObj.transform.parent = transform;
        }

        eventDialogObj.Show(_callBack);
    }

    /// <summary>
    /// イベントダイアログ終了時に呼ばれる関数
    /// </summary>
    private void OnCompleteCloseEventDialog()
    {
    }

	public void DebugEraserUnLockButton()
	{
		// The maximum is read before the dialog opens, so the loop uses the eraser count from that
		// moment.
		int max = SingletonCustom<GlobalEraserManager>.Instance.GetEraserMaxNum();

		DialogManager.Instance.SetLabel("はい", "いいえ", "Close");

		DialogManager.Instance.ShowSelectDialog(
			"追加の消しゴムと色違いを解放します",
			(bool result) =>
			{
				// Only a "yes" result acts. Every eraser index 0 to max-1 is then unlocked in both
				// COLOR1 and NORMAL.
				if (result)
				{
					for (int i = 0; i < max; i++)
					{
						GameSaveData.OpenEraser(i, GameSaveData.ERASER_COLOR_TYPE.COLOR1);
						GameSaveData.OpenEraser(i, GameSaveData.ERASER_COLOR_TYPE.NORMAL);
					}
				}
				
			});
	}
}
