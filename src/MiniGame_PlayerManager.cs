using UnityEngine;

/// <summary>
/// ミニゲームプレイヤー管理
/// Holds the stage's eraser and its stock, the shots of the stage's MiniGame_Data row. Once play
/// has started the standing-by eraser may be flicked; when it has stopped or dropped and the stage
/// is at rest, it stands by again while shots remain, and otherwise play ends: the stage fails
/// unless its rule has cleared it.
/// </summary>
public class MiniGame_PlayerManager : SingletonCustom<MiniGame_PlayerManager>
{
	#region Field

	private MiniGame_Player mEraser;
	private int mStockNum;

	/// <summary>
	/// フリックの向きの基準になるカメラ
	/// </summary>
	private Camera mCamera;

	private bool mGameStartFlg;
	private bool mFinishFlg;

	#endregion


	#region Method

	void Update()
	{
		MiniGame_MiniGameManager game = SingletonCustom<MiniGame_MiniGameManager>.Instance;
		if (!mGameStartFlg || mFinishFlg || game.IsGameClear() || game.IsGameFailed() || !IsPlayerStop() || !game.IsAllStop()) return;
		if (mStockNum > 0 && !mEraser.IsDrop())
		{
			mEraser.STATE_STANDBY();
			return;
		}

		// もう弾けない
		mFinishFlg = true;
		Debug.Log("Stock out");
		game.SetGameFailed(true);
	}

	/// <summary>
	/// 消しゴムを出す（ステージのストック数で待機）
	/// </summary>
	public void APPEAR_ERASER()
	{
		mStockNum = MiniGame_Data.mMiniGameData[Scene_MiniGame.GetSelectMiniGameNo()].mStockNum;
		mEraser.STATE_STANDBY();
	}

	/// <summary>
	/// フリック：消しゴムを画面上の角度（度、0が上、時計回り）の向きに弾く
	/// A tap names this; the eraser must be standing by once play has started, and not paused.
	/// </summary>
	public void Shot(int _angle)
	{
		if (!mGameStartFlg || !mEraser.IsStandby() || StateBaseClass.CheckPauseFlg(StateBaseClass.PAUSE_LEVEL.GAME)) return;
		mStockNum--;
		mEraser.STATE_SHOT(Quaternion.Euler(0.0f, mCamera.transform.eulerAngles.y + _angle, 0.0f) * Vector3.forward);
	}

	public void SetCamera(Camera _camera)
	{
		mCamera = _camera;
	}

	public void SetEraser(MiniGame_Player _eraser)
	{
		mEraser = _eraser;
	}

	public MiniGame_Player GetMyEraser()
	{
		return mEraser;
	}

	/// <summary>
	/// 止まっているか（落下も止まった扱い）
	/// </summary>
	public bool IsPlayerStop()
	{
		return mEraser.IsStop() || mEraser.IsDrop();
	}

	public void SetGameStartFlg(bool _flg)
	{
		mGameStartFlg = _flg;
	}

	#endregion
}
