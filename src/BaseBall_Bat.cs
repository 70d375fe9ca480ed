/*
 * Drives an automatic bat swing through Rigidbody torque. While the game runs and no hit is
 * recorded, a countdown advances unless a ball check has latched; when it expires the bat gets an
 * impulse and the stop anchor is hidden, then returns after SWING_STOP_TIME. The swing ends only
 * when the bat meets a "BatStop" trigger. A collision during a swing records a hit, one at rest
 * records a stopped-bat hit, and FlgReset clears both along with the whiff flag.
 */
using UnityEngine;

public class BaseBall_Bat : MonoBehaviour
{
	[HeaderAttribute("振る力")]
	[SerializeField]
	private	float			SWING_POWER;		// 振る力

	[HeaderAttribute("振るインターバル")]
	[SerializeField]
	private	Vector2			SWING_INTERVAL;		// 振るインターバル

	private float			mSwingInterval;		// 振るインターバル用タイマー
	private bool			mSwingFlg;			// 振っているかどうか


	private bool			mBallCollisionFlg;	// 打ったら有効化
	private bool			mStopCollisionFlg;	// 停止状態でのボール衝突確認フラグ

	private	float			mSwingTime;			// 停止状態にするまでの時間

	[HeaderAttribute("停止アンカー")]
	[SerializeField]
	private	GameObject		mStopAnchor;		// 停止アンカー

	[HeaderAttribute("降っている時間")]
	[SerializeField]
	private	float			SWING_STOP_TIME	= 0.1f;	// 降っている時間

	[SerializeField]
	[HeaderAttribute("タイムラグ無しで振る確率")]
	private	float			NON_INTERVAL_PER;	// タイムラグ無しで振る確率


	private	bool			mWhiffFlg;			// 空振りフラグ

	private	bool			mBallActiveFlg;		// ボールのActiveフラグ

	[HeaderAttribute("ボール玉確認")]
	[SerializeField]
	private	BaseBall_BallCheck[]	mBaseBall_BallCheck;		// バットを振る際のボール玉判定確認用配列

	private void	Start()
	{
		// 重心
		rigidbody.centerOfMass = CalcManager.mVector3Zero;

		// 最初の振るインターバルを登録
		mSwingInterval	= Random.Range( SWING_INTERVAL.x, SWING_INTERVAL.y );
	}

	private void	Update()
	{
		// ゲーム開始してないorゲームクリアしてるorゲームオーバーしてるなら処理しない
		if( !SingletonCustom<Challenge_PlayerManager>.Instance.GetGameStartFlg() || SingletonCustom<Challenge_StageManager>.Instance.IsGameClear() ||
									  SingletonCustom<Challenge_StageManager>.Instance.IsGameFailed() )
		{
			// Zeroing spin here keeps the bat from turning while play has not started or has
			// ended.
			rigidbody.angularVelocity	= CalcManager.mVector3Zero;
			return;
		}

		// 振り降ろし開始判定 振っておらず、ボールに当たっていないとき
		if( !mSwingFlg && !mBallCollisionFlg && !mStopCollisionFlg )
		{
			// ボールの球判定がtrueだったら処理しない
			for( int i = 0; i < mBaseBall_BallCheck.Length; ++i )
			{
				// Any latched ball check freezes the countdown for this frame, so the bat holds
				// its swing.
				if( mBaseBall_BallCheck[ i ].IsBallBall() ) return;
			}

			// 振るインターバルを減らす
			mSwingInterval	-= Time.deltaTime;

			// インターバルが0以下になったら
			if( mSwingInterval <= 0.0f )
			{
				// 振る
				mSwingFlg		= true;
				mSwingTime		= SWING_STOP_TIME;

				// 確率でタイムラグなし、ありを判定
				if( Random.Range( 0, 100 ) <= NON_INTERVAL_PER )
				{
					// An interval of zero lets the next swing start on the first frame after this
					// one ends.
					mSwingInterval = 0.0f;
				}
				else
				{
					mSwingInterval	= Random.Range( SWING_INTERVAL.x, SWING_INTERVAL.y );
				}

				// 空振り停止用
				mStopAnchor.SetActive( false );

				// 振り降ろし
				rigidbody.AddTorque( 0.0f, -SWING_POWER, 0.0f, ForceMode.Impulse );

				// 打つ
				if( mBallActiveFlg && !mWhiffFlg )
				{
					// A swing started while the ball is active counts as a whiff until a collision
					// clears it.
					mWhiffFlg = true;
					Debug.Log( "投げたあとに振った" );
				}
			}
		}
		else
		{
			mSwingTime	-= Time.deltaTime;
			if( mSwingTime <= 0.0f )
			{
				// The anchor comes back once the swing time runs out, but mSwingFlg stays true
				// until OnTriggerEnter meets a "BatStop" collider.
				mStopAnchor.SetActive( true );
			}
		}
	}

	/// <summary>
	/// 振り降ろしの終点判定
	/// </summary>
	/// <param name="_col"></param>
	public void		OnTriggerEnter( Collider _col )
	{
		// 停止中フラグ落とす
		if( _col.tag == "BatStop" )
		{
			// 回転力をなくす
			rigidbody.angularVelocity = CalcManager.mVector3Zero;
			Debug.Log( "スウィングリセット" );
			mSwingFlg = false;
		}
	}


	/// <summary>
	/// Any collision counts, with no tag check: during a swing it records a hit, otherwise a hit on
	/// the resting bat.
	/// </summary>
	public void	OnCollisionEnter( Collision _col )
	{
		if( mSwingFlg )
		{
			Debug.Log( "ボールヒット" );
			// 当たったらフラグ建てる
			mBallCollisionFlg = true;
			// 空振りフラグ折る
			mWhiffFlg = false;
		}
		else
		{
			Debug.Log( "停止中にボールヒット" );
			mStopCollisionFlg = true;
		}

		// 空振りフラグ折る
		mWhiffFlg = false;
	}

	/// <summary>
	/// Swing中フラグを返す
	/// </summary>
	/// <returns>true : 動いてる　false : 動いていない</returns>
	public	bool	IsSwingFlg()
	{
		return	mSwingFlg;
	}

	public	bool	IsBallCollisionFlg()
	{
		return	mBallCollisionFlg;
	}

	public	bool	IsStopCollisionFlg()
	{
		return	mStopCollisionFlg;
	}

	public	void	SetBallCollisionFlg( bool _flg )
	{
		mBallCollisionFlg = _flg;
	}

	public	bool	IsWhiffFlg()
	{
		return	mWhiffFlg;
	}

	public	void	FlgReset()
	{
		mWhiffFlg			= false;
		mBallCollisionFlg	= false;
		mStopCollisionFlg	= false;
	}

	public	void	SetBallActiveFlg( bool _flg )
	{
		mBallActiveFlg		= _flg;
	}

}
