/*
 * Plays the mini-game start animation as a chain of states on StateBaseClass: the start texts
 * scale in one after another, fall under a downward force, keep falling while the eraser slides
 * left, and then fade out before an idle end state. STATE_START makes the texts opaque and enters
 * the first state, and the timed states move on once mStateTime passes their duration.
 * GetDirectionTime gives callers the animation length to wait for.
 */
using UnityEngine;

/**
* @brief ミニゲームスタートクラス
* @data 2013/07/03
*/
public class MiniGame_Start : StateBaseClass
{
	public tk2dSpriteController[]	mStartText;			//!< 開始用テキスト
	public tk2dSpriteController		mStartEraser;		//!< 開始用消しゴム

					Vector3			mEraserTargetPos;	//!< 消しゴムのターゲット

	public float	FADE_TIME = 0.3f;			//!< 処理時間
	public float	FADE_DELAY = 0.2f;			//!< ディレイ時間
	public float	FALL_SPEED = 5000.0f;		//!< 落下スピード
	public float	FALL_TIME = 1.0f;			//!< 落下時間

	public float	ERASER_MOVE_SPEED = 3.0f;	//!< 消しゴムの移動スピード
	public float	ERASER_MOVE_TIME = 2.0f;	//!< 消しゴムの移動時間

	public float	DELETE_TIME = 0.5f;		//!< 消える処理にかかる時間
	public float	DELETE_DELAY = 0.5f;		//!< 消える処理の遅延時間

	/**
	* @brief 初期化処理
	*/
	public override void Init()
	{
	}
	/**
	* @brief 開始
	*/
	public void STATE_START()
	{
		SetState(StateFallTextInit, StateFallText);

		//!< 文字の透明度を変更
		for( int i = 0; i < mStartText.Length; i++ )
		{
			mStartText[i].ColorA = 1.0f;
		}

		mEraserTargetPos = mStartEraser.gameObject.transform.position * -1.0f;
	}
	/**
	* @brief 状態：文字落下初期化
	*/
	void StateFallTextInit()
	{
		//!< 文字を拡大
		for( int i = 0; i < mStartText.Length; i++ )
		{
			// Each text's scale tween is delayed by FADE_DELAY times its index, e.g. 0, 0.2 and
			// 0.4 seconds for three texts with the defaults.
			iTween.ScaleTo( mStartText[i].gameObject, iTween.Hash(
				iTween.PARAM_LIST.X, 1, 
				iTween.PARAM_LIST.Y, 1,
				iTween.PARAM_LIST.TIME,   FADE_TIME,
				iTween.PARAM_LIST.DELAY, (FADE_DELAY * i)));
		}
	}
	/**
	* @brief 状態：文字落下
	*/
	void StateFallText()
	{
		//!< テキストを落とす
		for( int i = 0; i < mStartText.Length; i++ )
		{
			// Force is scaled by Time.deltaTime every frame, so the push per second stays similar
			// across frame rates.
			mStartText[i].gameObject.rigidbody.AddForce(Vector3.down.normalized * FALL_SPEED * Time.deltaTime, ForceMode.Force);
		}

		if( mStateTime >= FALL_TIME )
		{
			SetState(StateEraserCrashInit, StateEraserCrash);
		}
	}
	/**
	* @brief 状態：消しゴム衝突初期化
	*/
	void StateEraserCrashInit()
	{
	}
	/**
	* @brief 状態：消しゴム衝突
	*/
	void StateEraserCrash()
	{
		CalcManager.mCalcVector3 = mStartEraser.gameObject.transform.position;
		CalcManager.mCalcVector3.x -= ERASER_MOVE_SPEED * Time.deltaTime;

		//!< 消しゴムを移動
		mStartEraser.gameObject.transform.position = CalcManager.mCalcVector3;

		//!< テキストを落とす
		for( int i = 0; i < mStartText.Length; i++ )
		{
			mStartText[i].gameObject.rigidbody.AddForce( Vector3.down.normalized * FALL_SPEED * Time.deltaTime, ForceMode.Force);
		}

		if( mStateTime > ERASER_MOVE_TIME )
		{
			SetState(StateDestroyInit, StateDestroy);
		}
	}
	/**
	* @brief 状態：破壊初期化
	*/
	void StateDestroyInit()
	{
	}
	/**
	* @brief 状態：破壊
	*/
	void StateDestroy()
	{
		//!< 透明度を0にする
		for( int i = 0; i < mStartText.Length; i++ )
		{
			// Alpha falls linearly with state time, e.g. 0.25 s into a 0.5 s DELETE_TIME gives
			// 0.5; once time reaches DELETE_TIME, the texts and the eraser are set to alpha 0.
			mStartText[i].ColorA = 1.0f - (mStateTime / DELETE_TIME);
		}

		if( mStateTime >= DELETE_TIME )
		{
			for( int  i = 0; i < mStartText.Length; i++ )
			{
				mStartText[i].ColorA   = 0.0f;
				mStartEraser.ColorA = 0.0f;
			}
			SetState(StateEndInit, StateEnd);
		}
	}
	/**
	* @brief 終了初期化
	*/
	void StateEndInit()
	{
	}
	//!< 終了
	void StateEnd()
	{
	}
	/**
	* @brief 待機時間の取得
	* @return float 待機時間
	*/
	public float GetDirectionTime()
	{
		// With the defaults this is 0.3 + 0.2 × 5 + 0.5 + 0.5 = 2.3 seconds; it is built from
		// these fields only, not from FALL_TIME or ERASER_MOVE_TIME.
		return FADE_TIME + (FADE_DELAY * 5.0f) + DELETE_DELAY + DELETE_TIME;
	}
}
