/*
 * Rolls a percentage chance each time a player-tagged collider enters, latching a flag that the
 * bat reads to hold its swing; the flag clears on any frame the player's eraser is stopped or
 * dropped.
 */
using UnityEngine;

public class BaseBall_BallCheck : MonoBehaviour {
	[HeaderAttribute("ボール判定確率")]
	[SerializeField]
	private	float		BALL_CHECK_PER;			// ボール判定確率

	private bool		mIsBallBall;			// ボール判定フラグ

	private void	Update()
	{
		if( SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser().IsStop() ||
			SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser().IsDrop() )
		{
			mIsBallBall	= false;
		}
	}

	/// <summary>
	/// 衝突判定
	/// </summary>
	/// <param name="_col"></param>
	private void	OnTriggerEnter( Collider _col )
	{
		// Range(0, 100) yields 0 to 99, so a setting of 30 passes on 31 of 100 rolls.
		if( _col.tag == Challenge_Data.TAG_PLAYER && ( UnityEngine.Random.Range( 0, 100 ) <= BALL_CHECK_PER ) && !mIsBallBall )
		{
			Debug.Log( "ボール確認" );
			mIsBallBall = true;
		}
	}

	/// <summary>
	/// ボールが球判定かどうか
	/// </summary>
	/// <returns>true : 球　false : 球じゃない</returns>
	public bool		IsBallBall()
	{
		return	mIsBallBall;
	}

}
