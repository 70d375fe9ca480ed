using UnityEngine;

/// <summary>
/// おめかし消しゴムモードの消しゴムの状態（移動中、停止、落下）
/// Used by the attack erasers and by the player's eraser. A trigger tagged GoalCheck, under the
/// desk, drops it.
/// </summary>
public class GoEraserEnemy : StateBaseClass
{
	#region Field

	/// <summary>
	/// 止まったと判定する速度
	/// </summary>
	[SerializeField]
	private float STOP_SPEED = 0.05f;

	#endregion


	#region Method

	public override void Init()
	{
		STATE_STOP_CHECK();
	}

	/// <summary>
	/// 移動中（止まるまで確認）
	/// </summary>
	public void STATE_STOP_CHECK()
	{
		if (IsDrop())
		{
			return;
		}
		SetState(StateStopCheck, true);
	}

	private void StateStopCheck()
	{
		if (CalcManager.Length(CalcManager.mVector3Zero, gameObject.rigidbody.velocity) <= STOP_SPEED
			&& CalcManager.Length(CalcManager.mVector3Zero, gameObject.rigidbody.angularVelocity) <= STOP_SPEED)
		{
			SetState(StateStop, true);
		}
	}

	public bool IsStopCheck()
	{
		return IsState(StateStopCheck);
	}

	/// <summary>
	/// 停止中（動き出したら移動中に戻る）
	/// </summary>
	private void StateStop()
	{
		if (CalcManager.Length(CalcManager.mVector3Zero, gameObject.rigidbody.velocity) > STOP_SPEED)
		{
			SetState(StateStopCheck, true);
		}
	}

	/// <summary>
	/// 落下
	/// </summary>
	private void StateDrop()
	{
	}

	public bool IsDrop()
	{
		return IsState(StateDrop);
	}

	void OnTriggerEnter(Collider _col)
	{
		if (_col.gameObject.tag == "GoalCheck" && !IsDrop())
		{
			SetState(StateDrop, true);
			SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.ERASER_DEATH, false, 0.0f, 1.0f, 1.0f);
		}
	}

	#endregion
}
