using UnityEngine;

/// <summary>
/// チャレンジプレイヤー管理
/// Makes one eraser per player at the stage's anchors, keeps each player's stock and passes the
/// turn in order once the turn's eraser has come to rest. A stock of -1 is infinite; otherwise a
/// shot takes one and a player may shoot while the stock is 0 or more, so the stock left after a
/// turn is the shots left minus one. When no player can shoot any more, play finishes: a defense
/// stage clears if its targets held, any other fails unless it says otherwise. Where the player
/// stays, each eraser stays where it stopped and the next turn's comes at the anchor.
/// GetMyEraser(-1) and GetStockNum(-1) mean the turn's player; in the stop, drop and stock-out
/// checks -1 means every player (any one, for the drop).
/// </summary>
public class Challenge_PlayerManager : SingletonCustom<Challenge_PlayerManager>
{
	#region Field

	/// <summary>
	/// プレイヤーの消しゴム
	/// </summary>
	private Challenge_Player[] mEraser = new Challenge_Player[0];

	/// <summary>
	/// プレイヤーごとのストック数
	/// </summary>
	private int[] mStockNum = new int[0];
	private bool mStockInfinity;

	/// <summary>
	/// 現在のターンのプレイヤー番号
	/// </summary>
	private int mTurnNo;

	/// <summary>
	/// フリックの向きの基準になるカメラ
	/// </summary>
	private Camera mCamera;

	/// <summary>
	/// ターン演出
	/// </summary>
	private TurnCutInProduction mTurnCutIn;

	private bool mGameStartFlg;
	private bool mFinishFlg;
	private bool mRestartWaitFlg;

	#endregion


	#region Method

	/// <summary>
	/// ターンの消しゴムが止まったら次のプレイヤーへ
	/// </summary>
	void Update()
	{
		Challenge_StageManager stage = SingletonCustom<Challenge_StageManager>.Instance;
		if (!mGameStartFlg || mFinishFlg || stage.IsGameEnd() || stage.IsGameClear() || stage.IsGameFailed() || stage.IsGameOnceFaile()) return;
		Challenge_Player eraser = GetMyEraser(-1);
		// A rule may hold the restart while it reads the result, and an enemy turn runs first.
		if (!(eraser.IsStopAfter() || eraser.IsClear() || eraser.IsDropDecision()) || mRestartWaitFlg || !stage.IsAllStop()) return;
		if (stage.IsEnemy() && !stage.IsEnemyStop() && eraser.IsStopAfter()) return;

		// A dropped eraser plays on only where the stage puts it back.
		bool isReset = stage.IsPlayerResetPos() || stage.IsPlayerResetPosWhenDrop();
		for (int i = 1; i <= mEraser.Length; i++)
		{
			int no = (mTurnNo + i) % mEraser.Length;
			if ((!mEraser[no].IsDrop() || isReset) && !mEraser[no].IsClear() && !IsNoneStock(no))
			{
				// プレイヤー残留：止まった消しゴムはその場に残し（リジットボディ追加の設定時だけ押されて動く）、
				// 次の消しゴムをアンカーに出す
				Challenge_Stage single = stage.GetStage();
				if (single != null && single.IsPlayerStay())
				{
					Transform at = single.mPlayerAnchor.Length > 0 ? single.mPlayerAnchor[0].transform : stage.GetStageTransform();
					mEraser[no] = (Challenge_Player)Instantiate(eraser, at.position, at.rotation);
					mEraser[no].transform.parent = transform;
					eraser.rigidbody.isKinematic = !single.IsPlayerStayAddRigidbody();
					Destroy(eraser);
				}
				mTurnNo = no;
				mEraser[no].STATE_STANDBY();
				ShowTurnCutIn(no, 0.0f);
				return;
			}
		}

		// 誰も弾けない（防衛チャレンジは守りきっていればクリア）
		mFinishFlg = true;
		Debug.Log("Stock out");
		if (stage.GetStage() != null && stage.GetStage().IsDefenseChallenge() && stage.GetStage().IsDefenseChallengeFinish())
		{
			stage.SetGameClear(true);
		}
		else if (stage.GetStage() == null || !stage.GetStage().IsNotFailedWithStockEmpty())
		{
			stage.SetGameFailed(true);
		}
	}

	/// <summary>
	/// プレイヤーの消しゴムをステージのアンカーに出現させる（最初のプレイヤーから待機、他は置かれたまま止まる）
	/// </summary>
	public void APPEAR_ERASER()
	{
		Challenge_Stage stage = SingletonCustom<Challenge_StageManager>.Instance.GetStage();
		PartyMode_Stage party = SingletonCustom<Challenge_StageManager>.Instance.GetPartyModeStage();
		Challenge_Data.ChallengeData data = Challenge_Data.mChallengeData[Challenge_Data.GetSelectChallengeNo()];
		GameObject[] anchor = stage != null ? stage.mPlayerAnchor : party.playerAnchor;
		int stock = stage != null ? data.mStockNum : party.stockNum;

		mStockInfinity = stock < 0;
		mEraser = new Challenge_Player[stage != null ? 1 : party.playerNum];
		mStockNum = new int[mEraser.Length];
		for (int i = 0; i < mEraser.Length; i++)
		{
			int eraserNo = stage != null ? data.mUseEraserNo : (int)party.eraserType[i % party.eraserType.Length];
			GameObject pref = Resources.Load("Challenge/Eraser/" + (Challenge_Data.EraserType)eraserNo) as GameObject;
			// A stage without its anchors (a blank one) holds the erasers at its own place.
			Transform at = i < anchor.Length ? anchor[i].transform : SingletonCustom<Challenge_StageManager>.Instance.GetStageTransform();
			mEraser[i] = ((GameObject)Instantiate(pref, at.position, at.rotation)).GetComponent<Challenge_Player>();
			mEraser[i].transform.parent = transform;
			mEraser[i].rigidbody.mass = Challenge_Data.GetPuckStatusChallenge(eraserNo).mMass;
			mEraser[i].SetPlayerNo(i);
			mEraser[i].STATE_STOP_CHECK();
			mStockNum[i] = stock;
		}
		mTurnNo = 0;
		mEraser[0].STATE_STANDBY();
	}

	/// <summary>
	/// フリック：ターンの消しゴムを画面上の角度（度、0が上、時計回り）の向きに弾く
	/// A tap names this; the eraser must be standing by once play has started, not paused, and the
	/// game not ended.
	/// </summary>
	public void Shot(int _angle)
	{
		Challenge_Player eraser = GetMyEraser(-1);
		if (!mGameStartFlg || !eraser.IsStandby() || StateBaseClass.CheckPauseFlg(StateBaseClass.PAUSE_LEVEL.GAME) || SingletonCustom<Challenge_StageManager>.Instance.IsGameEnd()) return;
		if (!mStockInfinity) mStockNum[mTurnNo]--;
		SingletonCustom<Challenge_StageManager>.Instance.SetEnemyStopFlg(false);
		eraser.STATE_SHOT(Quaternion.Euler(0.0f, mCamera.transform.eulerAngles.y + _angle, 0.0f) * Vector3.forward);
	}

	public void SetCamera(Camera _camera)
	{
		mCamera = _camera;
	}

	/// <summary>
	/// ターン演出（-1はターンのプレイヤー、一人用では出さない）
	/// </summary>
	public void ShowTurnCutIn(int _playerNo, float _delay)
	{
		if (mEraser.Length < 2) return;
		if (mTurnCutIn == null)
		{
			mTurnCutIn = ((GameObject)Instantiate(Resources.Load("Challenge/UI/TurnCutIn"))).GetComponent<TurnCutInProduction>();
			mTurnCutIn.transform.parent = transform;
		}
		mTurnCutIn.ShowTurnCutIn(_playerNo == -1 ? mTurnNo : _playerNo, _delay);
	}

	#region Eraser

	public Challenge_Player GetMyEraser(int _no = -1)
	{
		return mEraser[_no == -1 ? mTurnNo : _no];
	}

	/// <summary>
	/// そのオブジェクト（消しゴムの子の当たり判定も）のプレイヤー消しゴム（プレイヤーでなければnull）
	/// </summary>
	public Challenge_Player GetMyEraser(GameObject _obj)
	{
		Challenge_Player eraser = _obj.GetComponentInParent<Challenge_Player>();
		return System.Array.IndexOf(mEraser, eraser) >= 0 ? eraser : null;
	}

	public Challenge_Player GetRandomEraser()
	{
		return mEraser[Random.Range(0, mEraser.Length)];
	}

	public int GetPlayerNum()
	{
		return mEraser.Length;
	}

	public int GetTurnNo()
	{
		return mTurnNo;
	}

	/// <summary>
	/// ターンのプレイヤーが待機中か
	/// </summary>
	public bool IsPlayerStandby()
	{
		return GetMyEraser(-1).IsStandby();
	}

	/// <summary>
	/// 止まっているか（-1は全員、落下した消しゴムは_isDropStopなら止まっている扱い）
	/// </summary>
	public bool IsPlayerStop(int _no = -1, bool _isDropStop = true)
	{
		for (int i = 0; i < mEraser.Length; i++)
		{
			if ((_no == -1 || _no == i) && !mEraser[i].IsStop() && !(_isDropStop && mEraser[i].IsDrop())) return false;
		}
		return true;
	}

	/// <summary>
	/// 弾いた後に動きが止まったか（停止、クリア、落下の確定を含む。待機はまだ弾いていないので含まない）
	/// </summary>
	public bool IsPlayerMoveStop(int _no = -1, bool _isDropStop = true)
	{
		for (int i = 0; i < mEraser.Length; i++)
		{
			if ((_no == -1 || _no == i) && !mEraser[i].IsClear() && !mEraser[i].IsDropDecision() && !IsPlayerStop(i, _isDropStop)) return false;
		}
		return true;
	}

	/// <summary>
	/// 落下しているか（-1は誰か一人でも）
	/// </summary>
	public bool IsPlayerDrop(int _no = -1)
	{
		for (int i = 0; i < mEraser.Length; i++)
		{
			if ((_no == -1 || _no == i) && mEraser[i].IsDrop()) return true;
		}
		return false;
	}

	#endregion

	#region Stock

	public int GetStockNum(int _no = -1)
	{
		return mStockNum[_no == -1 ? mTurnNo : _no];
	}

	/// <summary>
	/// 残りの弾ける回数の合計
	/// </summary>
	public int GetTotalStockNum()
	{
		int total = 0;
		foreach (int stock in mStockNum)
		{
			total += stock + 1;
		}
		return total;
	}

	public bool IsStockInfinity()
	{
		return mStockInfinity;
	}

	/// <summary>
	/// もう弾けないか（-1は全員）
	/// </summary>
	public bool IsNoneStock(int _no)
	{
		for (int i = 0; i < mStockNum.Length; i++)
		{
			if ((_no == -1 || _no == i) && (mStockInfinity || mStockNum[i] >= 0)) return false;
		}
		return true;
	}

	#endregion

	#region Flag

	public void SetGameStartFlg(bool _flg) { mGameStartFlg = _flg; }
	public bool GetGameStartFlg() { return mGameStartFlg; }
	public bool GetFinishFlg() { return mFinishFlg; }
	/// <summary>
	/// ルールが結果を読む間、次のターンを待たせる
	/// </summary>
	public void SetRestartWaitFlg(bool _flg) { mRestartWaitFlg = _flg; }

	#endregion

	#endregion
}
