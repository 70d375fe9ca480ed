/*
 * A singleton that builds the selected stage and its player, then forwards questions about the
 * running game to that stage. CreateStage must run before any method that reads mStage. The clear
 * and failed flags are plain booleans set by other objects; MiniGame_Object, for example, calls
 * SetGameFailed.
 */
using UnityEngine;

public class MiniGame_MiniGameManager : SingletonCustom<MiniGame_MiniGameManager>
{
	public MiniGame_MiniGame[] mStagePref;
	private MiniGame_MiniGame mStage;
	private int mSelectNo;
	public MiniGame_Player[] mPlayerPref;//プレイヤー

	// ゲームクリアフラグ
	private bool			mGameClearFlg;
	// ゲームオーバーフラグ
	private bool			mGameFailedFlg;

	[SerializeField]
	private Transform		mResultAnchor;							// 結果を表示する位置のTransform

	public void CreateStage()
	{
		mSelectNo = Scene_MiniGame.GetSelectMiniGameNo();
		//ステージの生成
		mStage = (MiniGame_MiniGame)Instantiate( mStagePref[mSelectNo] , transform.position, mStagePref[mSelectNo].transform.rotation) ;
		mStage.transform.parent = transform;
		mStage.STATE_CLEAR_CHECK();

		//プレイヤーの生成
		SingletonCustom<MiniGame_PlayerManager>.Instance.SetEraser( (MiniGame_Player)Instantiate( mPlayerPref[GetPlayerUserNo()] , mStage.mPlayerAnchor.transform.position, mPlayerPref[GetPlayerUserNo()].transform.rotation) ) ;
	}

	//ゲームクリア
	public bool IsGameClear()
	{
		return mGameClearFlg;
	}

	//ゲームオーバー
	public bool IsGameFailed()
	{
		return mGameFailedFlg;
	}


	//ゲームクリア
	public void SetGameClear( bool _flg )
	{
		mGameClearFlg = _flg;
	}

	//ゲームオーバー
	public void SetGameFailed( bool _flg )
	{
		mGameFailedFlg = _flg;
	}

	public bool IsAllStop()
	{
		return mStage.IsAllStop();
	}

	public bool IsPlayerResetPos()
	{
		return mStage.PLAYER_RESET_POS;
	}

	public int GetPlayerUserNo( int _no = -1 )
	{
		if( _no == -1 )
		{
			_no = Scene_MiniGame.GetSelectMiniGameNo();
		}
		// Uses the same lookup as MiniGame_Data.GetPuckStatusMiniGame, so a game's player prefab
		// and its puck status share one index.
		return MiniGame_Data.mMiniGameData[_no].mUseEraserNo;
	}

	public bool IsPlayerStayFlg()
	{
		return mStage.IsPlayerStay();
	}

	public bool IsPlayerStayAddRigidbody()
	{
		return mStage.PLAYER_STAY_ADD_RIGIDBODY;
	}

	public bool IsDefenseMiniGameFinish()
	{
		return mStage.IsDefenseMiniGameFinish();
	}

	public void OpenMiniGameResult()
	{
		mStage.OpenMiniGameResult( mResultAnchor.position );
	}

	public int GetResultNum()
	{
		return mStage.GetResultNum();
	}

	public MiniGame_MiniGame GetMiniGame()
	{
		return mStage;
	}
}
