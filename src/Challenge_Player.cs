using UnityEngine;

/// <summary>
/// プレイヤーの消しゴム
/// Standby waits for the flick; a shot moves on to the stop check, which decides the stop once the
/// eraser is still (or after the time limit), holds the decision for a moment and then stays at
/// rest until the manager gives it the next turn. Touching the goal check drops it (on a battle
/// royal stage, into the last free rank); a player who has finished the stage is clear.
/// </summary>
public class Challenge_Player : StateBaseClass
{
	#region Field

	[SerializeField]
	private float SHOOT_POWER = 150.0f;		// 消しゴムを弾く力
	private float SHOT_TIME = 0.1f;			// 弾いてから停止判定を始めるまで
	private float STOP_SPEED = 0.05f;		// 止まった判定の速度
	private float STOP_TIME_LIMIT = 6.0f;	// 何秒で止まったと判定を取るか
	private float STOP_DECISION_TIME = 0.25f;	// 停止決定から停止後まで
	private float DROP_TIME = 1.0f;			// 落下してから次のターンまで

	private int mPlayerNo;
	private Vector3 mDefPos;
	private Quaternion mDefRot;

	#endregion


	#region Method

	void Awake()
	{
		mDefPos = transform.position;
		mDefRot = transform.rotation;
	}

	/// <summary>
	/// 待機（ステージの設定で開始位置に戻す）
	/// </summary>
	public void STATE_STANDBY()
	{
		if (SingletonCustom<Challenge_StageManager>.Instance.IsPlayerResetPos() ||
			(IsDrop() && SingletonCustom<Challenge_StageManager>.Instance.IsPlayerResetPosWhenDrop()))
		{
			transform.position = mDefPos;
			transform.rotation = mDefRot;
			rigidbody.velocity = Vector3.zero;
			rigidbody.angularVelocity = Vector3.zero;
		}
		SetState(StateStandby, true);
	}
	void StateStandby()
	{
	}
	public bool IsStandby()
	{
		return IsState(StateStandby);
	}

	/// <summary>
	/// 弾く：Challenge_Enemyと同じく力の1/17の速さで、速さに比例してY軸に回す
	/// </summary>
	public void STATE_SHOT(Vector3 _dir)
	{
		float speed = SHOOT_POWER / 17.0f;
		rigidbody.velocity = _dir.normalized * speed;
		rigidbody.angularVelocity = new Vector3(0.0f, speed * -4.0f, 0.0f);
		Debug.Log("Shot : " + mPlayerNo);
		SetState(StateShot, true);
	}
	void StateShot()
	{
		if (mStateTime >= SHOT_TIME) STATE_STOP_CHECK();
	}

	public void STATE_STOP_CHECK()
	{
		SetState(StateStopCheck, true);
	}
	void StateStopCheck()
	{
		float limit = SingletonCustom<Challenge_StageManager>.Instance.GetStopTimeLimit();
		if (!IsMove() || mStateTime >= (limit > 0.0f ? limit : STOP_TIME_LIMIT))
		{
			SetState(StateStopDecision, true);
		}
	}
	public bool IsStopCheck()
	{
		return IsState(StateStopCheck);
	}

	void StateStopDecision()
	{
		if (mStateTime >= STOP_DECISION_TIME) SetState(StateStopAfter, true);
	}
	public bool IsStopDecision()
	{
		return IsState(StateStopDecision);
	}

	/// <summary>
	/// 停止後：次のターンを待つ（押されて動いたら停止判定に戻る）
	/// </summary>
	void StateStopAfter()
	{
		if (IsMove()) STATE_STOP_CHECK();
	}
	public bool IsStopAfter()
	{
		return IsState(StateStopAfter);
	}

	public bool IsStop()
	{
		return IsStopDecision() || IsStopAfter();
	}

	bool IsMove()
	{
		return CalcManager.Length(CalcManager.mVector3Zero, rigidbody.velocity) > STOP_SPEED ||
			CalcManager.Length(CalcManager.mVector3Zero, rigidbody.angularVelocity) > STOP_SPEED;
	}

	public void STATE_DROP()
	{
		Debug.Log("Drop : Player " + mPlayerNo);
		SetState(StateDrop, true);
	}
	void StateDrop()
	{
	}
	public bool IsDrop()
	{
		return IsState(StateDrop);
	}
	/// <summary>
	/// 落下が確定したか
	/// </summary>
	public bool IsDropDecision()
	{
		return IsDrop() && mStateTime >= DROP_TIME;
	}

	/// <summary>
	/// クリア（このプレイヤーはもう弾かない）
	/// </summary>
	public void STATE_CLEAR()
	{
		SetState(StateClear, true);
	}
	void StateClear()
	{
	}
	public bool IsClear()
	{
		return IsState(StateClear);
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "GoalCheck" && !IsDrop() && !IsClear())
		{
			SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.ERASER_DEATH);
			STATE_DROP();

			// バトルロワイヤル：落ちたプレイヤーは空いている一番下の順位、残り一人になればその人が1位でクリア
			Challenge_StageManager stage = SingletonCustom<Challenge_StageManager>.Instance;
			if (stage.GetPartyModeStage() != null && stage.GetPartyModeStage().CheckClearType(Challenge_Data.ClearType.BATTLE_ROYAL) && !stage.IsGameClear())
			{
				stage.SetPlayerRank(System.Array.LastIndexOf(stage.GetPlayerRank(), -1), mPlayerNo);
				if (System.Array.LastIndexOf(stage.GetPlayerRank(), -1) > 0) return;
				for (int i = 0; i < stage.GetPlayerRank().Length; i++)
				{
					if (!SingletonCustom<Challenge_PlayerManager>.Instance.IsPlayerDrop(i)) stage.SetPlayerRank(0, i);
				}
				stage.SetGameClear(true);
			}
		}
	}

	public void SetPlayerNo(int _no)
	{
		mPlayerNo = _no;
	}

	public int GetPlayerNo()
	{
		return mPlayerNo;
	}

	#endregion
}
