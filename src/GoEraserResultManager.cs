/*
 * Builds the result screen once in Start, based on whether GoEraserPlayerManager reports a goal.
 * On a clear, it shows the current and best times, awards points for a new record, plays cracker
 * and confetti effects, and opens the clear reward dialog the first time. On a failure, it shows a
 * failed mark that scales in through iTween and fades in through Update. Every button handler
 * except the reward dialog's close button ignores clicks while SceneManager reports a fade. The
 * result AdMob rectangle is hidden while a dialog or the ranking is open, shown again when the
 * point or reward dialog closes, and hidden when this object is disabled.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class GoEraserResultManager : MonoBehaviour
{
	/// <summary>
	/// PlayerPrefs key; a missing key or a value of 0 means the clear reward dialog has not been
	/// shown yet.
	/// </summary>
	private const string PREF_OPEN_CLEAR_REWARD = "PREF_OPEN_CLEAR_REWARD";

	[SerializeField]
	[Header("クリア画像")]
	private		tk2dSprite			clearSprite;

	[Header("失敗画像エフェクト")]
	[SerializeField]
	private		ParticleSystem		failedMarkEffect;

	[Header("クリア画像表示アンカー")]
	[SerializeField]
	private		Transform[]			clearSpriteAnchor;

	[SerializeField]
	[Header("現在のタイムオブジェクト")]
	private		GameObject			nowTimeObject;

	[SerializeField]
	[Header("現在のタイムテキスト")]
	private		TextMesh			nowTimeText;

	[Header("最高タイムオブジェクト")]
	[SerializeField]
	private		GameObject			bestTimeObject;

	[SerializeField]
	[Header("最高タイムテキスト")]
	private		TextMesh			bestTimeText;

	[Header("獲得ポイントテキスト")]
	[SerializeField]
	private		TextMesh			getPointText;

	[SerializeField]
	[Header("獲得ポイントオブジェクト")]
	private		GameObject			getPointObj;

	[Header("ポイントゲットボタン")]
	[SerializeField]
	private		GameObject[]		pointGetButton;

	[Header("クラッカーエフェクト")]
	[SerializeField]
	private		ParticleSystem		crackerEffect;

	[SerializeField]
	[Header("紙吹雪エフェクト")]
	private		ParticleSystem		confettiEffect;

	[Header("新記録テキスト")]
	[SerializeField]
	private		TextMesh			newRecordText;

	[SerializeField]
	[Header("クリア報酬ダイアログ")]
	private		GameObject			clearRewardDialog;


	/// <summary>
	/// Seconds since the failed result screen started, used only by the fade in Update.
	/// </summary>
	private		float				failedTime;


	// Use this for initialization
	private void Start()
	{
		double time = GameSaveData.GetGoEraserBestTime();
		// Best times above 3599 s, one second under an hour, do not fit the mm:ss.ff format, so
		// zeros are shown instead.
		if (time > 3599)
		{
			bestTimeText.text = "00:00.00";
		}
		else
		{
			// Adding the seconds to DateTime's zero value lets the format print minutes, seconds
			// and hundredths; for example, 75.5 s shows as 01:15.50.
			System.DateTime date = new System.DateTime();
			date = date.AddSeconds(GameSaveData.GetGoEraserBestTime());
			bestTimeText.text = date.ToString("mm:ss.ff");
		}

		bestTimeObject.SetActive(true);
		clearRewardDialog.SetActive(false);

		if (SingletonCustom<GoEraserPlayerManager>.Instance.IsGoal())
		{
			nowTimeText.text = SingletonCustom<GoEraserPlayerManager>.Instance.GetNowTime();
			nowTimeObject.SetActive(true);

			clearSprite.SetSprite("result_clear");
			clearSprite.scale = new Vector3(0.45f,0.45f,1);
			clearSprite.transform.localPosition = clearSpriteAnchor[0].localPosition;

			// Every time this screen starts after a new record, 300 points are saved here;
			// otherwise 0P is displayed and nothing is added.
			if(Scene_GoEraser.isNewRecord)
			{
				getPointText.text = "300P";
				GameSaveData.AddEraserPoint(300);
			}
			else
			{
				getPointText.text = "0P";
			}

			getPointObj.SetActive(true);
			bestTimeObject.transform.SetLocalPositionY(260f);

			StartCoroutine(_PlayCrackerEffect(0.5f));

			newRecordText.gameObject.SetActive(Scene_GoEraser.isNewRecord);

			// The flag is written before the dialog is shown, so only the first clear opens it. If
			// the object is disabled within 0.5 s, CancelInvoke in OnDisable drops the pending
			// call.
			if(PlayerPrefs.GetInt(PREF_OPEN_CLEAR_REWARD,0) == 0)
			{
				PlayerPrefs.SetInt(PREF_OPEN_CLEAR_REWARD,1);
				Invoke(nameof(ShowClearRewardDialog), 0.5f);
			}
		}
		else
		{
			nowTimeObject.SetActive(false);
			getPointObj.SetActive(false);

			clearSprite.SetSprite("result_failed");
			clearSprite.scale = new Vector3(1.2f, 1.2f, 1);
			clearSprite.transform.localPosition = clearSpriteAnchor[1].localPosition;
			bestTimeObject.transform.SetLocalPositionY(142f);
			// The failed mark starts fully transparent, and Update fades it in after the same 0.6
			// s delay that the scale tween uses.
			clearSprite.color = new Color(1,1,1,0f);

			// Scales the failed mark down from 3x to its normal size over 0.5 s, starting after
			// 0.6 s.
			iTween.ScaleFrom(clearSprite.gameObject, iTween.Hash(iTween.PARAM_LIST.X, 3, iTween.PARAM_LIST.Y,3 ,
																iTween.PARAM_LIST.TIME, 0.5f, iTween.PARAM_LIST.EASE_TYPE, iTween.EaseType.easeInQuart,
																iTween.PARAM_LIST.DELAY, 0.6f));
			failedMarkEffect.gameObject.SetActive(true);
			newRecordText.gameObject.SetActive(false);
		}

		AdManager.Instance.ShowAdMobRectangle(AdManager.RECTANGLE_TYPE.RESULT);

		// Shows the first point-get button and hides the second on both outcomes.
		pointGetButton[0].SetActive(true);
		pointGetButton[1].SetActive(false);
	}

	// Update is called once per frame
	private void Update ()
	{
		if (!SingletonCustom<GoEraserPlayerManager>.Instance.IsGoal())
		{
			failedTime += Time.deltaTime;
			// Nothing changes for the first 0.6 s, matching the iTween delay in Start.
			if(failedTime < 0.6f)
			{
				return;
			}
			// Once alpha reaches 1, the fade stops writing the color.
			if (clearSprite.color.a < 1)
			{
				// Alpha rises linearly as (failedTime - 0.6) / 0.25, so 0.7 s gives 0.4 and full
				// opacity comes at 0.85 s. Any value over 1 is clamped just below.
				clearSprite.color = new Color(1,1,1,(failedTime-0.6f) / 0.25f);
				if (clearSprite.color.a > 1f)
				{
					clearSprite.color = new Color(1,1,1,1f);
				}
			}
		}
	}

	/// <summary>
	/// Cancelling here stops a pending ShowClearRewardDialog from firing after the screen is gone.
	/// </summary>
	private void OnDisable()
	{
		AdManager.Instance.HideAdMobRectangle(AdManager.RECTANGLE_TYPE.RESULT);
		CancelInvoke();
	}

	private void ShowClearRewardDialog()
	{
		clearRewardDialog.SetActive(true);
		// The child named Object starts at zero scale and grows to full size over 0.5 s with an
		// overshooting ease.
		clearRewardDialog.transform.FindChild("Object").SetLocalScale(0f,0f,1f);
		iTween.ScaleTo(clearRewardDialog.transform.FindChild("Object").gameObject,iTween.Hash("x",1.0f,"y",1.0f, "time",0.5f, "easetype",iTween.EaseType.easeOutBack));
		// The rectangle stays hidden until ClickRewardCloseButton shows it again.
		AdManager.Instance.HideAdMobRectangle(AdManager.RECTANGLE_TYPE.RESULT);
	}
	
	private IEnumerator _PlayCrackerEffect(float _waitTime)
	{
		yield return new WaitForSeconds(_waitTime);
		crackerEffect.Play();
		confettiEffect.Play();

		// Plays two cracker sounds, at 0 s and 0.25 s after the effects start.
		for (int i = 0; i < 2; i++)
		{
			StartCoroutine(_PlayCrackerSE(i * 0.25f));
		}
	}

	private IEnumerator _PlayCrackerSE(float _waitTime)
	{
		yield return new WaitForSeconds(_waitTime);
		SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.CRACKER,false,0f,1f,1f);
	}

	// タイトルボタン押下時
	public void ClickTitleButton()
	{
		// Ignoring clicks during a fade prevents a second scene change from being queued.
		if (SingletonCustom<SceneManager>.Instance.GetFadeFlg())
		{
			return;
		}

		SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK01, false, 0f, 1f, 1f);
		SingletonCustom<SceneManager>.Instance.NextScene(SceneManager.SCENE_TYPE.TITLE, LoadingManager.FADE_TYPE.OUT);
	}

	// リトライボタン押下時
	public void ClickRetryButton()
	{
		if (SingletonCustom<SceneManager>.Instance.GetFadeFlg())
		{
			return;
		}

		SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK01, false, 0f, 1f, 1f);
		SingletonCustom<SceneManager>.Instance.NextScene(SceneManager.SCENE_TYPE.GO_ERASER_MODE, LoadingManager.FADE_TYPE.OUT);
	}

	// ランキングボタン押下時
	public void ClickGoEraserRankingButton()
	{
		if (SingletonCustom<SceneManager>.Instance.GetFadeFlg())
		{
			return;
		}
		
		SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK01, false, 0f, 1f, 1f);

		// Loads the GoEraserRanking prefab from Resources, spawns it, and places it at local x
		// 375, y 667.
		GoEraserRanking goEraserRankingObj = (Instantiate(
			(Resources.Load("GoEraserRanking") as GameObject).GetComponent<GoEraserRanking>(), Vector3.zero, Quaternion.identity)as GoEraserRanking);
		goEraserRankingObj.transform.SetLocalPositionX(375f);
		goEraserRankingObj.transform.SetLocalPositionY(667f);
		
		AdManager.Instance.HideAdMobRectangle(AdManager.RECTANGLE_TYPE.RESULT);
	}

	// ポイントゲットボタン押下時
	public void ClickPointGetButton()
	{
		if (SingletonCustom<SceneManager>.Instance.GetFadeFlg())
		{
			return;
		}

		SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK01, false, 0f, 1f, 1f);

		SingletonCustom<PointGetManager>.Instance.OpenDialog();
		// The close callback brings the ad rectangle back through CallBackClosePointGetDialog.
		SingletonCustom<PointGetManager>.Instance.SetCallBackEndProcess(CallBackClosePointGetDialog);
		AdManager.Instance.HideAdMobRectangle(AdManager.RECTANGLE_TYPE.RESULT);
	}

	/// <summary>
	/// ポイントゲットダイアログクローズ時のコールバック関数
	/// </summary>
	private void CallBackClosePointGetDialog()
	{
		AdManager.Instance.ShowAdMobRectangle(AdManager.RECTANGLE_TYPE.RESULT);
	}
	
	// Twitter共有ボタン押下時
	public void ClickTwitterButton()
	{
		if (SingletonCustom<SceneManager>.Instance.GetFadeFlg())
		{
			return;
		}

		// Shares a fixed text through AdManager; the button sound plays only after the share call
		// returns.
		AdManager.Instance.ShowShareTwitter("[消しゴム落とし]" + Environment.NewLine + Environment.NewLine +
			"弾いて！ぶつけて！突き落とせ！" + Environment.NewLine +
			"懐かしの消しゴム落としをアプリで遊ぼう！" + Environment.NewLine + Environment.NewLine +
			"アプリURL : https://play.google.com/store/apps/details?id=jp.co.dravito.lormerio.droperaser");
		SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK01, false, 0f, 1f, 1f);
	}
	
	// LINE共有ボタン押下時
	public void ClickLineButton()
	{
		if (SingletonCustom<SceneManager>.Instance.GetFadeFlg())
		{
			return;
		}
		
		// Sends the same text as the Twitter share, through LINE instead.
		AdManager.Instance.ShowShareLine("[消しゴム落とし]" + Environment.NewLine + Environment.NewLine +
			"弾いて！ぶつけて！突き落とせ！" + Environment.NewLine +
			"懐かしの消しゴム落としをアプリで遊ぼう！" + Environment.NewLine + Environment.NewLine +
			"アプリURL : https://play.google.com/store/apps/details?id=jp.co.dravito.lormerio.droperaser");
		SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK01, false, 0f, 1f, 1f);
	}

	
	// クリア報酬ダイアログの閉じるボタンを押した時
	public void ClickRewardCloseButton()
	{
		// This handler has no fade check; it closes the dialog and restores the rectangle that
		// ShowClearRewardDialog hid.
		SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK01, false, 0f, 1f, 1f);
		clearRewardDialog.SetActive(false);
		AdManager.Instance.ShowAdMobRectangle(AdManager.RECTANGLE_TYPE.RESULT);
	}

}
