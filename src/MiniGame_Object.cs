/*
 * A physics object that tracks whether it has come to rest and reacts when it reaches a goal
 * trigger. It starts in the stop-check state and moves to the stop state once both linear and
 * angular speed are at most STOP_SPEED. It goes back to checking when either speed rises above
 * that. While checking with FALL_NG_FLG set, a tilt beyond FALL_CHECK_ROT on any axis marks the
 * game failed. Entering a GoalCheck trigger switches it to the drop state and calls the
 * overridable Drop, which may be followed by a failure and a death effect.
 */
using UnityEngine;

public class MiniGame_Object : StateBaseClass
{
	private bool mStopFlg;			//止まった判定用

	private bool mDropFlg;			//落ちた判定用
	[SerializeField]
	private float STOP_SPEED = 0.1f;//止まったと見なすスピード

	public bool DROP_NG_FLG;

	//落ちるとエフェクトを出す
	public bool DEATH_EFFECT_FLG;
	public ParticleSystem mDeathEffect;				//落ちた時のエフェクト

	[SerializeField]
	private bool FALL_NG_FLG;
	[SerializeField]
	private Vector3 FALL_CHECK_ROT;

	void Start()
	{
		STATE_STOP_CHECK();
	}

	void StateStandbyInit()
	{
	}

	void StateStandby()
	{
		Debug.Log( "Standby" );
	}

	public bool IsStandby()
	{
		return IsState( StateStandby );
	}


	public void STATE_STOP_CHECK()
	{
		SetState( StateStopCheck );
	}

	void StateStopCheck()
	{
		//止まったかの判定
		if( CalcManager.Length( CalcManager.mVector3Zero , this.gameObject.rigidbody.velocity ) <= STOP_SPEED &&
			CalcManager.Length( CalcManager.mVector3Zero , this.gameObject.rigidbody.angularVelocity ) <= STOP_SPEED )
		{
			SetState( StateStopInit , StateStop );
		}

		if( FALL_NG_FLG )
		{
			// An axis passes when its angle is below the limit or above 360 minus the limit. With
			// FALL_CHECK_ROT.x = 30, an x of 10 or 340 passes, but 45 fails every check and marks
			// the game failed.
			if( !( ( this.transform.GetNegativeNumberRotation().x < FALL_CHECK_ROT.x || this.transform.GetNegativeNumberRotation().x > 360 - FALL_CHECK_ROT.x ) &&
					( this.transform.GetNegativeNumberRotation().y < FALL_CHECK_ROT.y || this.transform.GetNegativeNumberRotation().y > 360 - FALL_CHECK_ROT.y ) &&
					( this.transform.GetNegativeNumberRotation().z < FALL_CHECK_ROT.z || this.transform.GetNegativeNumberRotation().z > 360 - FALL_CHECK_ROT.z ) ) )
			{
				SingletonCustom<MiniGame_MiniGameManager>.Instance.SetGameFailed( true );
			}
		}
	}

	public bool IsStopCheck()
	{
		return IsState( StateStopCheck );
	}

	void StateStopInit()
	{
		mStopFlg = true;
		Debug.Log( "Stop" );
	}

	void StateStop()
	{
		//止まったかの判定
		if( CalcManager.Length( CalcManager.mVector3Zero , this.gameObject.rigidbody.velocity) > STOP_SPEED ||
			CalcManager.Length( CalcManager.mVector3Zero , this.gameObject.rigidbody.angularVelocity ) > STOP_SPEED )
		{
			SetState( StateStopCheck );
		}
	}

	public bool IsStop()
	{
		return IsState( StateStop );
	}

	void OnTriggerEnter( Collider col )
	{
		if( col.gameObject.tag == "Field" )
		{
			return;
		}

		if( col.gameObject.tag == "GoalCheck" )//ゴール判定
		{
			// Only the standby, stop-check and stop states count, so an object already in the drop
			// state does not trigger again.
			if( IsStopCheck() == true || IsStop() == true || IsStandby() == true )//到着してるなら判定
			{
				SetState( StateDropInit , StateDrop );
				Drop();

				if( DROP_NG_FLG )
				{
					Debug.Log( "if(DROP_NG_FLG)" );
					SingletonCustom<MiniGame_MiniGameManager>.Instance.SetGameFailed( true );
				}

				if( DEATH_EFFECT_FLG && mDeathEffect != null )
				{
					//エフェクト
					mDeathEffect.transform.parent = SingletonCustom<MiniGame_PlayerManager>.Instance.transform;
					// Reparenting moves the effect from this object's transform to the player
					// manager; it is then placed here and tilted -90 degrees on X before playing.
					mDeathEffect.transform.position = this.transform.position;
					mDeathEffect.transform.rotation = Quaternion.Euler( new Vector3( -90f , 0f , 0f ) );
					mDeathEffect.Play();
				}
			}
		}		
	}

	public virtual void Drop()
	{
	}

	void StateDropInit()
	{
	}

	void StateDrop()
	{
	}

	public bool IsDrop()
	{
		return IsState( StateDrop );
	}
}
