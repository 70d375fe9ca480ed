using UnityEngine;

/// <summary>
/// おめかし消しゴムモードのルート
/// Lays out the course, plays the start direction, then runs: the course goes on as the eraser
/// passes its stages, the goal is the end of the last stage, and a drop fails the run. The result
/// shows a while after either.
/// </summary>
public class Scene_GoEraser : StateBaseClass
{
	#region Field

	/// <summary>
	/// 新記録か、リザルト表示中か
	/// </summary>
	public static bool isNewRecord;
	public static bool isShowResult;

	/// <summary>
	/// ゴールまたは落下からリザルト表示までの時間
	/// </summary>
	[SerializeField]
	private float RESULT_WAIT_TIME = 3.0f;

	[SerializeField]
	private GoEraserStageManager mStageManager;

	[SerializeField]
	private GoEraserStart mStartDirection;

	[SerializeField]
	private GoEraserPauseMenuManager mPauseMenu;

	[SerializeField]
	private GoEraserResultManager mResult;

	#endregion


	#region Method

	void Awake()
	{
		// ポーズとリザルトは開くまで非表示
		mPauseMenu.gameObject.SetActive(false);
		mResult.gameObject.SetActive(false);
	}

	public override void Init()
	{
		isNewRecord = false;
		isShowResult = false;
		SingletonCustom<AudioManager>.Instance.BgmStop(AudioManager.BGM_INDEX.MAX_NUM);
		SingletonCustom<AudioManager>.Instance.BgmPlay(AudioManager.BGM_INDEX.MAIN_00, true, 0.0f, 0.5f, 1.0f);
		AdManager.Instance.ShowBanner(AdManager.BANNER_POS.BOTTOM, true);
		// ステージのプレハブを読み込んでから生成
		SetState(StateCreateStage);
	}

	/// <summary>
	/// コース生成と開始演出
	/// </summary>
	private void StateCreateStage()
	{
		mStageManager.CreateStage();
		mStartDirection.STATE_START();
		SetState(StateStartDirection);
	}

	private void StateStartDirection()
	{
		if (mStartDirection.IsGameStart())
		{
			SingletonCustom<GoEraserPlayerManager>.Instance.SetGameStartFlg(true);
			SetState(StateRun);
		}
	}

	/// <summary>
	/// 走行中
	/// </summary>
	private void StateRun()
	{
		GoEraserEnemy eraser = SingletonCustom<GoEraserPlayerManager>.Instance.GetEraser(0);
		Vector3 pos = eraser.transform.position;
		mStageManager.CreateNextStage(pos);
		SingletonCustom<GoEraserPlayerManager>.Instance.SetNowDistance((int)pos.z);

		if (pos.z > mStageManager.GetGoalStage().GetEndAnchor().position.z)
		{
			SingletonCustom<GoEraserPlayerManager>.Instance.SetGoalFlg(true);
			SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.GAME_CLEAR);
			SetState(StateResultWait);
		}
		else if (eraser.IsDrop())
		{
			SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.GAME_OVER);
			SetState(StateResultWait);
		}
	}

	/// <summary>
	/// リザルト表示待ち
	/// </summary>
	private void StateResultWait()
	{
		if (mStateTime >= RESULT_WAIT_TIME)
		{
			isShowResult = true;
			mResult.gameObject.SetActive(true);
			SetState(StateResult);
		}
	}

	private void StateResult()
	{
	}

	/// <summary>
	/// ポーズボタン
	/// </summary>
	public void ClickPauseButton()
	{
		if (isShowResult || SingletonCustom<SceneManager>.Instance.GetFadeFlg())
		{
			return;
		}
		mPauseMenu.gameObject.SetActive(true);
		SetPauseFlg(PAUSE_LEVEL.GAME);
	}

	#endregion
}
