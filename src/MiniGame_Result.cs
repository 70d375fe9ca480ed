/*
 * Base for the mini-game result screen: each enable schedules an interstitial ad after
 * SHOW_AD_DELAY seconds, and its buttons return to the title or challenge select, or post a share
 * message in English or Japanese. OpenMiniGameResult logs and then calls the virtual
 * StartMiniGameResult, which does nothing here and can be overridden. The title, challenge and
 * ClickTwitterButton handlers ignore taps while a scene fade runs.
 */
using UnityEngine;
using System.Collections;

/**
* @brief ミニゲームリザルトクラス
* @data 2013/07/09
*/
public class MiniGame_Result : MonoBehaviour
{
	/// <summary>
	/// Seconds _ShowAd waits after each enable before it shows the interstitial; it is serialized
	/// so the inspector sets it, and protected so subclasses can read it.
	/// </summary>
	[SerializeField] protected float SHOW_AD_DELAY;		//!< 広告表示までの時間

	/**
	* @brief 開始処理
	*/
	public void OpenMiniGameResult()
	{
		Debug.Log("OpenMiniGameResult");
		StartMiniGameResult();
	}
	/**
	* @brief 開始処理
	*/
	public virtual void StartMiniGameResult()
	{
		//!< 何もしない
	}
	/**
	* @brief 有効時
	*/
	void OnEnable()
	{
		//!< 広告表示
		StartCoroutine(_ShowAd());
	}
	/**
	* @brief 広告表示処理
	* @return IEnumerator 次フレームの開始索引
	*/
	private IEnumerator _ShowAd()
	{
		//!< 指定の時間待機
		yield return new WaitForSeconds( SHOW_AD_DELAY );

		//!< オブジェクトが有効な場合のみ広告を表示
		if( this.gameObject && this.gameObject.activeSelf == true )
		{
			// The check after the wait skips the ad if the screen was destroyed or deactivated
			// during the delay; because OnEnable starts a new wait every time, re-enabling
			// schedules another ad.
			Debug.Log("_ShowAd");

			AdManager.Instance.iMobileSetPercentage(40);
			AdManager.Instance.ShowInterstitial(1);
		}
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
		
		//!< シーンをタイトルに変更
		SceneManager.Instance.NextScene( SceneManager.SCENE_TYPE.TITLE, LoadingManager.FADE_TYPE.OUT);
		// Here the scene change is requested before the confirm sound plays, and the SCHOOL_CHIME
		// effect is stopped as the screen is left.
		AudioManager.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK01);
		AudioManager.Instance.SeStop(AudioManager.SE_INDEX.SCHOOL_CHIME);
	}
	public void ClickTwitterButton()
	{
		if( SceneManager.Instance.GetFadeFlg() == true )
		{	//!< フェード中かチェック
			return;
		}
		if (Define.IsEnglishLanguage())
		{
			// The share text is fixed lines joined with Environment.NewLine, with a blank line
			// between blocks, and it ends with the store link; the Japanese branch and both
			// branches of ClickLineButton follow the same layout.
			AdManager.Instance.ShowShareTwitter("[DropEraser]"
																 +System.Environment.NewLine+System.Environment.NewLine
																 +"Flick! Hit! Push!"
																 +System.Environment.NewLine
																 +"Let's play application in good old DropEraser!"
																 +System.Environment.NewLine+System.Environment.NewLine
																 +"AppURL : https://play.google.com/store/apps/details?id=jp.co.dravito.lormerio.droperaser");
		}
		else
		{
			AdManager.Instance.ShowShareTwitter("[消しゴム落とし]"
																 +System.Environment.NewLine+System.Environment.NewLine
																 +"弾いて！ぶつけて！突き落とせ！"
																 +System.Environment.NewLine
																 +"懐かしの消しゴム落としをアプリで遊ぼう！"
																 +System.Environment.NewLine+System.Environment.NewLine
																 +"アプリURL : https://play.google.com/store/apps/details?id=jp.co.dravito.lormerio.droperaser");
		}
		AudioManager.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK01);
	}
	public void ClickLineButton()
	{
		if (Define.IsEnglishLanguage())
		{
			AdManager.Instance.ShowShareLine("[DropEraser]"
																+System.Environment.NewLine+System.Environment.NewLine
																+"Flick! Hit! Push!"
																+System.Environment.NewLine
																+"Let's play application in good old DropEraser!"
																+System.Environment.NewLine+System.Environment.NewLine
																+"AppURL : https://play.google.com/store/apps/details?id=jp.co.dravito.lormerio.droperaser");
		}
		else
		{
			AdManager.Instance.ShowShareLine("[消しゴム落とし]"
																+System.Environment.NewLine+System.Environment.NewLine
																+"弾いて！ぶつけて！突き落とせ！"
																+System.Environment.NewLine
																+"懐かしの消しゴム落としをアプリで遊ぼう！"
																+System.Environment.NewLine+System.Environment.NewLine
																+"アプリURL : https://play.google.com/store/apps/details?id=jp.co.dravito.lormerio.droperaser");
		}
		AudioManager.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK01);
	}
	/**
	* @brief チャレンジ画面へ遷移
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
