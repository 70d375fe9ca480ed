using UnityEngine;

/// <summary>
/// おめかし消しゴムモードのプレイヤー管理
/// Holds the player's eraser, the run's time and distance and the goal. A goal faster than the best
/// time is saved as the new best. While the game is paused the eraser is held still, and
/// ResumePause lets it go on as it was.
/// </summary>
public class GoEraserPlayerManager : SingletonCustom<GoEraserPlayerManager>
{
	#region Field

	/// <summary>
	/// プレイヤーの消しゴム
	/// </summary>
	private EraserKunScript mEraser;

	/// <summary>
	/// 走行時間（秒）と走行距離
	/// </summary>
	private float mNowTime;
	private int mNowDistance;

	/// <summary>
	/// 開始フラグとゴールフラグ
	/// </summary>
	private bool mGameStartFlg;
	private bool mGoalFlg;

	/// <summary>
	/// 一時停止中の消しゴムの速度
	/// </summary>
	private bool mPauseFlg;
	private Vector3 mPauseVelocity;
	private Vector3 mPauseAngularVelocity;

	#endregion


	#region Method

	void Update()
	{
		if (mEraser == null)
		{
			return;
		}

		if (StateBaseClass.CheckPauseFlg(StateBaseClass.PAUSE_LEVEL.GAME))
		{
			// 一時停止中は消しゴムを止めておく
			if (!mPauseFlg)
			{
				mPauseFlg = true;
				mPauseVelocity = mEraser.rigidbody.velocity;
				mPauseAngularVelocity = mEraser.rigidbody.angularVelocity;
				mEraser.rigidbody.isKinematic = true;
			}
			return;
		}

		if (mGameStartFlg && !mGoalFlg && !GetEraser(0).IsDrop())
		{
			mNowTime += Time.deltaTime;
		}
	}

	/// <summary>
	/// 消しゴムの設定
	/// </summary>
	public void SetEraser(EraserKunScript _eraser)
	{
		mEraser = _eraser;
	}

	/// <summary>
	/// 消しゴムの取得（0はプレイヤー）
	/// </summary>
	public GoEraserEnemy GetEraser(int _no)
	{
		return mEraser.GetComponent<GoEraserEnemy>();
	}

	/// <summary>
	/// 走行距離の設定
	/// </summary>
	public void SetNowDistance(int _distance)
	{
		mNowDistance = _distance;
	}

	/// <summary>
	/// 開始フラグの設定（走行時間を計り始める）
	/// </summary>
	public void SetGameStartFlg(bool _flg)
	{
		mGameStartFlg = _flg;
	}

	/// <summary>
	/// ゴールの設定（ベストタイムを更新したら新記録）
	/// </summary>
	public void SetGoalFlg(bool _flg)
	{
		mGoalFlg = _flg;
		if (!_flg)
		{
			return;
		}
		double best = GameSaveData.GetGoEraserBestTime();
		if (best <= 0 || mNowTime < best)
		{
			GameSaveData.SetGoEraserBestTime(mNowTime);
			Scene_GoEraser.isNewRecord = true;
		}
	}

	public bool IsGoal()
	{
		return mGoalFlg;
	}

	/// <summary>
	/// 走行時間（mm:ss.ff）
	/// </summary>
	public string GetNowTime()
	{
		return new System.DateTime().AddSeconds(mNowTime).ToString("mm:ss.ff");
	}

	/// <summary>
	/// 一時停止からの再開
	/// </summary>
	public void ResumePause()
	{
		if (!mPauseFlg)
		{
			return;
		}
		mPauseFlg = false;
		mEraser.rigidbody.isKinematic = false;
		mEraser.rigidbody.velocity = mPauseVelocity;
		mEraser.rigidbody.angularVelocity = mPauseAngularVelocity;
	}

	#endregion
}
