using UnityEngine;

/// <summary>
/// ミニゲームのプレイヤー消しゴム
/// Standby waits for the flick; a shot moves on to the stop check, which stops the eraser once it
/// is still, or taken to be still after the time limit. Touching the goal check drops it.
/// </summary>
public class MiniGame_Player : StateBaseClass
{
	#region Field

	[SerializeField]
	private float SHOOT_POWER = 150.0f;		// 消しゴムを弾く力
	private float SHOT_TIME = 0.1f;			// 弾いてから停止判定を始めるまで
	private float STOP_SPEED = 0.05f;		// 止まった判定の速度
	private float STOP_TIME_LIMIT = 6.0f;	// 何秒で止まったと判定を取るか

	#endregion


	#region Method

	public void STATE_STANDBY()
	{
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
	/// 弾く：Challenge_Playerと同じく力の1/17の速さで、速さに比例してY軸に回す
	/// </summary>
	public void STATE_SHOT(Vector3 _dir)
	{
		float speed = SHOOT_POWER / 17.0f;
		rigidbody.velocity = _dir.normalized * speed;
		rigidbody.angularVelocity = new Vector3(0.0f, speed * -4.0f, 0.0f);
		Debug.Log("Shot");
		SetState(StateShot, true);
	}
	void StateShot()
	{
		if (mStateTime >= SHOT_TIME) SetState(StateStopCheck, true);
	}

	void StateStopCheck()
	{
		if (!IsMove() || mStateTime >= STOP_TIME_LIMIT) SetState(StateStop, true);
	}

	void StateStop()
	{
	}
	public bool IsStop()
	{
		return IsState(StateStop);
	}

	bool IsMove()
	{
		return CalcManager.Length(CalcManager.mVector3Zero, rigidbody.velocity) > STOP_SPEED ||
			CalcManager.Length(CalcManager.mVector3Zero, rigidbody.angularVelocity) > STOP_SPEED;
	}

	void StateDrop()
	{
	}
	public bool IsDrop()
	{
		return IsState(StateDrop);
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "GoalCheck" && !IsDrop())
		{
			SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.ERASER_DEATH);
			Debug.Log("Drop");
			SetState(StateDrop, true);
		}
	}

	#endregion
}
