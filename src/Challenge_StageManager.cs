/*
 * Builds the selected stage under this object and keeps either its Challenge_Stage (single) or its
 * PartyMode_Stage (party); the getters choose between them by whether mStage is null. The game
 * flags are plain fields that other objects set and poll each frame, and the rank array is sized
 * to the player count with every slot starting at -1. CreateStage has to run before any getter
 * that reads the stage, since the stage fields stay null until then.
 */
using UnityEngine;

/// <summary>
/// チャレンジステージ管理
/// Creates the selected stage and holds the game flags, the player ranks and the stage's
/// settings: a single challenge answers from its Challenge_Stage and Challenge_Data row, a party
/// stage from its PartyMode_Stage.
/// </summary>
public class Challenge_StageManager : SingletonCustom<Challenge_StageManager>
{
	#region Field

	/// <summary>
	/// 生成したステージ（一人用とパーティー用）
	/// </summary>
	private GameObject mStageObj;
	private Challenge_Stage mStage;
	private PartyMode_Stage mPartyModeStage;

	/// <summary>
	/// ゲームフラグ
	/// </summary>
	private bool mGameClearFlg;
	private bool mGameFailedFlg;
	private bool mGameOnceFailedFlg;
	private bool mGameEndFlg;
	private bool mEnemyStopFlg;

	/// <summary>
	/// 順位ごとのプレイヤー番号（未確定は-1）
	/// </summary>
	private int[] mPlayerRank = new int[0];

	/// <summary>
	/// カウントダウン表示
	/// </summary>
	private NumberSpriteManager mCountDown;

	#endregion


	#region Method

	/// <summary>
	/// 選択中のステージを生成（エリア = 番号 / 1セットの数、パーティーは選択中のエリア、ステージ = 番号 % 1セットの数）
	/// </summary>
	public void CreateStage()
	{
		int no = Challenge_Data.GetSelectChallengeNo();
		// With a set size of 10, single number 23 gives area 2 and, below, stage 3; a party stage
		// takes the area chosen on the select screen but still takes its stage index from the
		// number.
		int area = Challenge_Data.CheckChallengeType(Challenge_Data.ChallengeType.SINGLE) ? no / Challenge_Data.CHALLENGE_ONESET_NUM : Challenge_Data.GetSelectChallengeAreaNo();
		GameObject pref = SingletonCustom<Challenge_StageList>.Instance.GetStagePref(Challenge_Data.GetChallengeTye(), area, no % Challenge_Data.CHALLENGE_ONESET_NUM);
		// Placed at the manager's position with the prefab's own rotation, then parented so it
		// goes when the manager goes.
		mStageObj = (GameObject)Instantiate(pref, transform.position, pref.transform.rotation);
		mStageObj.transform.parent = transform;

		if (Challenge_Data.CheckChallengeType(Challenge_Data.ChallengeType.SINGLE))
		{
			mStage = mStageObj.GetComponent<Challenge_Stage>();
			mStage.STATE_CLEAR_CHECK();
			// A single challenge has one rank slot, for its one player.
			mPlayerRank = new int[1];
		}
		else
		{
			mPartyModeStage = mStageObj.GetComponent<PartyMode_Stage>();
			mPlayerRank = new int[mPartyModeStage.playerNum];
		}
		// -1 marks a rank not yet taken; both SetPlayerRank(int) and the battle royal drop search
		// the array for it.
		for (int i = 0; i < mPlayerRank.Length; i++)
		{
			mPlayerRank[i] = -1;
		}
		Debug.Log("CreateStage : " + no);
	}

	public Challenge_Stage GetStage()
	{
		return mStage;
	}

	public PartyMode_Stage GetPartyModeStage()
	{
		return mPartyModeStage;
	}

	public Transform GetStageTransform()
	{
		return mStageObj.transform;
	}

	/// <summary>
	/// ステージのオブジェクトを登録
	/// </summary>
	public void AddObject(Challenge_Object[] _obj)
	{
		// Relies on exactly one of the two stage fields being set by CreateStage.
		if (mStage != null) mStage.AddObject(_obj);
		else mPartyModeStage.AddObject(_obj);
	}

	/// <summary>
	/// 登録されたオブジェクトの取得（一人用は登録されていなければnull）
	/// </summary>
	public Challenge_Object GetObj(GameObject _obj)
	{
		if (mStage == null) return mPartyModeStage.GetObj(_obj);
		// Matches by GameObject identity over the registered list; an unregistered object gives
		// null.
		foreach (Challenge_Object obj in mStage.GetObjectList())
		{
			if (obj.gameObject == _obj) return obj;
		}
		return null;
	}

	#region Game flags

	public void SetGameClear(bool _flg) { mGameClearFlg = _flg; }
	public bool IsGameClear() { return mGameClearFlg; }
	public void SetGameFailed(bool _flg) { mGameFailedFlg = _flg; }
	public bool IsGameFailed() { return mGameFailedFlg; }
	/// <summary>
	/// 即失敗（停止を待たずに結果へ）
	/// </summary>
	public void SetGameOnceFailed(bool _flg) { mGameOnceFailedFlg = _flg; }
	public bool IsGameOnceFaile() { return mGameOnceFailedFlg; }
	public void SetGameEnd(bool _flg) { mGameEndFlg = _flg; }
	public bool IsGameEnd() { return mGameEndFlg; }
	/// <summary>
	/// 敵のターンが終わったか（プレイヤーが弾くと戻る）
	/// </summary>
	public void SetEnemyStopFlg(bool _flg) { mEnemyStopFlg = _flg; }
	public bool IsEnemyStop() { return mEnemyStopFlg; }

	#endregion

	#region Rank

	/// <summary>
	/// 順位ごとのプレイヤー番号
	/// </summary>
	public int[] GetPlayerRank()
	{
		return mPlayerRank;
	}

	/// <summary>
	/// 空いている一番上の順位にプレイヤーを登録
	/// </summary>
	public void SetPlayerRank(int _playerNo)
	{
		// Takes the lowest free rank; when every rank is filled, IndexOf returns -1 and the write
		// at index -1 throws IndexOutOfRangeException.
		SetPlayerRank(System.Array.IndexOf(mPlayerRank, -1), _playerNo);
	}

	/// <summary>
	/// 順位にプレイヤーを登録
	/// </summary>
	public void SetPlayerRank(int _rank, int _playerNo)
	{
		// Overwrites whichever player held that rank.
		mPlayerRank[_rank] = _playerNo;
		Debug.Log("Rank " + _rank + " : Player " + _playerNo);
	}

	#endregion

	#region Stage settings

	public bool IsAllStop() { return mStage != null ? mStage.IsAllStop() : mPartyModeStage.IsAllObjStopOrDrop(); }
	public bool IsEnemy() { return mStage != null ? mStage.IsEnemy() : mPartyModeStage.isEnemy; }
	public bool IsPlayerResetPos() { return mStage != null ? mStage.IsPlayerResetPos() : mPartyModeStage.isEraserResetPos; }
	public bool IsPlayerResetPosWhenDrop() { return mStage != null ? mStage.IsPlayerResetPosWhenDrop() : mPartyModeStage.isResetPosBeforeDrop; }
	public bool IsPlayerDropNG() { return mStage != null ? mStage.IsPlayerDropNG() : mPartyModeStage.isPlayerDropNG; }
	public float GetStopTimeLimit() { return mStage != null ? mStage.GetStopTimeLimit() : mPartyModeStage.stopTimeLimit; }
	/// <summary>
	/// A party stage has no restart direction and no start delay, so these give false and 0.
	/// </summary>
	public bool IsRestartDirection() { return mStage != null && mStage.IsRestartDirection(); }
	public float GetStartDelayTime() { return mStage != null ? mStage.GetStartDelayTime() : 0.0f; }

	/// <summary>
	/// ステージの説明（英語設定なら英文）
	/// </summary>
	public string GetExplanation()
	{
		if (mStage == null) return mPartyModeStage.clearConditions;
		Challenge_Data.ChallengeData data = Challenge_Data.mChallengeData[Challenge_Data.GetSelectChallengeNo()];
		return Define.IsEnglishLanguage() ? data.mExplanationEN : data.mExplanationJPN;
	}

	/// <summary>
	/// 背景に合わせたカメラの高さ
	/// </summary>
	public float GetCameraPosY()
	{
		// A party stage picks its height from the shared table by its enum; a single one reads its
		// own data row.
		if (mStage == null) return Challenge_Data.CAMERA_Y_POS_TABLE[(int)mPartyModeStage.cameraPosYType];
		return Challenge_Data.mChallengeData[Challenge_Data.GetSelectChallengeNo()].mCameraPos;
	}

	#endregion

	/// <summary>
	/// シーンの3Dカメラ
	/// </summary>
	public Camera Get3DCamera()
	{
		// Searched for on every call rather than cached.
		return ((Scene_Challenge)FindObjectOfType(typeof(Scene_Challenge))).m3DCamera;
	}

	/// <summary>
	/// カウントダウン表示（初回に生成）
	/// </summary>
	public NumberSpriteManager GetCountDown()
	{
		// Made on the first call only and parented here, so later calls share the same display.
		if (mCountDown == null)
		{
			mCountDown = ((GameObject)Instantiate(Resources.Load("Challenge/UI/CountDown"))).GetComponent<NumberSpriteManager>();
			mCountDown.transform.parent = transform;
		}
		return mCountDown;
	}

	/// <summary>
	/// ステージのライトの表示切替
	/// </summary>
	public void SetVisibleLight(bool _flg)
	{
		// Takes the first Light on the stage object or its descendants.
		mStageObj.GetComponentInChildren<Light>().enabled = _flg;
	}

	#endregion
}
