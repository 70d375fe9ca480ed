using UnityEngine;

public class BaseBall_BaseBallCheck : MonoBehaviour {
	
	public	enum	CHECK_TYPE		// 判定タイプ
	{
		MAIN,
		COUNT,
		STRIKE,
		HIT,
		FOUL,
	}

	[HeaderAttribute("チェックタイプ")]
	[SerializeField]
	private	CHECK_TYPE			mCheckType;				// 判定タイプ

	[HeaderAttribute("カウントチェック")]
	[SerializeField]
	private	BaseBall_BaseBallCheck		mCountCheck;		// カウントチェック

	[HeaderAttribute("ストライクチェック")]
	[SerializeField]
	private	BaseBall_BaseBallCheck		mStrikeCheck;		// ストライクチェック

	[HeaderAttribute("ファールチェック")]
	[SerializeField]
	private	BaseBall_BaseBallCheck		mFoulCheck;			// ファールチェック

	[HeaderAttribute("ヒットチェック")]
	[SerializeField]
	private	BaseBall_BaseBallCheck		mHitCheck;			// ヒットチェック

	private	bool	mCollisionFlg;		// 衝突判定フラグ

	[HeaderAttribute("バット")]
	[SerializeField]
	private	BaseBall_Bat	mBat;		// バット

	public	bool		gsCollisionFlg
	{
		get { return mCollisionFlg; }
		set { mCollisionFlg = value; }
	}

	// Use this for initialization
	private	void Start () {
	
	}
	
	// Update is called once per frame
	private	void Update () {
		if( mCheckType == CHECK_TYPE.MAIN )
		{
			// The bat counts a swing as made with the ball in play only while the eraser is being
			// checked for stopping and the ball has not yet reached the count zone.
			mBat.SetBallActiveFlg( !mCountCheck.IsCollision() &&
				SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser().IsStopCheck() );
		}
	}

	/// <summary>
	/// 衝突判定フラグを参照
	/// </summary>
	/// <returns>衝突判定フラグ</returns>
	public	bool	IsCollision()
	{
		return	mCollisionFlg;
	}

	/// <summary>
	/// ストライクかどうか
	/// </summary>
	/// <returns>true : ストライク　false : ストライクじゃねえよ</returns>
	public	bool	IsStrike()
	{
		// ストライクチェックとファールチェックに衝突し、バットに当たっていない
		if( mStrikeCheck.IsCollision() && mFoulCheck.IsCollision() && !mBat.IsBallCollisionFlg() && !mBat.IsStopCollisionFlg() )
		{
			return	true;
		}

		return	false;
	}

	/// <summary>
	/// ファールかどうか
	/// </summary>
	/// <returns>true : ファール　false : ファールじゃない</returns>
	public	bool	IsFoul()
	{
		if( mBat.IsBallCollisionFlg()&& mFoulCheck.IsCollision() )
		{
			return	true;
		}
		
		return	false;
	}

	/// <summary>
	/// 空振りしたかどうか
	/// </summary>
	/// <returns></returns>
	public	bool	IsWhiffFlg()
	{
		return	mBat.IsWhiffFlg() && !mBat.IsBallCollisionFlg();
	}

	/// <summary>
	/// ボールかどうか
	/// </summary>
	/// <returns>true : ボール　false : ボールじゃない</returns>
	public	bool	IsBall()
	{
		// ボールを打っとらんくて、カウントチェックに当たった、かつストライクチェックに当たっていない
		if( !mBat.IsBallCollisionFlg() && mCountCheck.IsCollision() && !mStrikeCheck.IsCollision() )
		{
			return	true;
		}

		return	false;
	}

	/// <summary>
	/// ボールが飛んでいたらtrue
	/// </summary>
	/// <returns></returns>
	public	bool	IsBallOutDesk()
	{
		return	mCountCheck.IsCollision();
	}

	/// <summary>
	/// 停止時に落としたかどうか
	/// </summary>
	/// <returns></returns>
	public	bool	IsStopCollisionFlg()
	{
		return	mBat.IsStopCollisionFlg();
	}

	/// <summary>
	/// ゲームが終了するかどうか
	/// </summary>
	/// <returns></returns>
	public	bool	IsGameSet()
	{
		return mBat.IsBallCollisionFlg() && mHitCheck.IsCollision();
	}

	/// <summary>
	/// すれ違いざまの衝突判定
	/// </summary>
	/// <param name="_col">コリジョン情報</param>
	public	void		OnTriggerEnter( Collider _col )
	{
		// ヒットチェックの時にはバットが当たっていなければ有効化しない
		if( mCheckType == CHECK_TYPE.HIT )
		{
			// The collider's parent carries the player tag; a collider with no parent would throw
			// here.
			if( _col.transform.parent.tag == Challenge_Data.TAG_PLAYER && mBat.IsBallCollisionFlg() )
			{
				mCollisionFlg = true;
			}
		}
		else
		{
			// チェック判定
			if( _col.transform.parent.tag == Challenge_Data.TAG_PLAYER )
			{
				mCollisionFlg = true;
			}
		}
	}

	/// <summary>
	/// フラグをすべてリセットする
	/// </summary>
	public	void	FlgReset()
	{
		mBat.FlgReset();

		// Only the sub-checks are cleared; this object's own flag is left as it is.
		mCountCheck.gsCollisionFlg = false;
		mStrikeCheck.gsCollisionFlg = false;
		mFoulCheck.gsCollisionFlg = false;
		mHitCheck.gsCollisionFlg = false;
	}

}
