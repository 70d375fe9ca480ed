/*
 * Holds one challenge stage's inspector settings and runs its clear check as a state.
 * STATE_CLEAR_CHECK chooses a check method from the selected challenge's clear type. Each check
 * reads the player manager's eraser, the targets or the object list, returns early until its
 * condition holds, then calls SetGameClear or SetGameFailed on the stage manager; seven of the
 * checks then set a null state to stop checking. Init sets the fall and gather quotas, so it must
 * run before those checks. The other members expose settings to other managers, and AddObject
 * extends the list that IsAllStop watches.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// チャレンジクリアタイプ
/// </summary>
public class Challenge_Stage : StateBaseClass
{
	//================================================================================
	//	public 変数
	//================================================================================
	[Label( "プレイヤー生成アンカー" )]
	public GameObject[]	mPlayerAnchor;	// プレイヤー生成位置

	//================================================================================
	//	private 変数
	//================================================================================
	[SerializeField]
	[Label( "ターゲット" )]
	private Challenge_Object[]	mTarget = null;				// ターゲットオブジェクト
	/// <summary>
	/// Every object IsAllStop waits on; AddObject can extend this array at run time.
	/// </summary>
	[SerializeField]
	[Label( "オブジェクト" )]
	private Challenge_Object[]		mObject = null;				// ゲームバトル内オブジェクト
	/// <summary>
	/// Scratch list reused by AddObject and created on its first call.
	/// </summary>
	private List<Challenge_Object>	mObjectTemp = null;			// オブジェクトの一時保管
	[SerializeField]
	[Label( "倒れる判定用角度" )]
	private Vector3			mFallRot;						// 倒れる判定用角度
	[SerializeField]
	[Label( "倒れる判定用基準座標" )]
	private Transform		mFallAnchor = null;				// 判定用座標
	/// <summary>
	/// Recounted from zero on each pass of StateFallChallengeEC.
	/// </summary>
	private int				mFallNum = 0;					// 倒れている数
	[SerializeField]
	[Label( "倒す数" )]
	private int				QUOTA_FALL_NUM = -1;			// クリアに必要な倒す数
	[Label( "プレイヤー座標リセット" )]
	[SerializeField]
	private bool			PLAYER_RESET_POS;				// プレイヤーの座標をリセット
	[Label( "プレイヤー座標リセット(落下時)" )]
	[SerializeField]
	private bool			PLAYER_RESET_POS_WHEN_DROP;		// プレイヤーの座標をリセット(落下時)
	/// <summary>
	/// Point areas whose GetPoint values StateGetPointChallengeEC adds up.
	/// </summary>
	[Label( "ポイント獲得エリア" )]
	[SerializeField]
	private Challenge_GetPoint[]	mGetPoint = null;		// 得点を加算するエリア配列
	[SerializeField]
	[Label( "クリアポイント" )]
	private	int						CLEAR_POINT = 0;		// クリアに必要なポイント
	private int						mTotalPoint = 0;		// 現在の合計得点
	[Label( "最高獲得可能得点" )]
	[SerializeField]
	private int						HIGHEST_POINT = 0;		// 獲得可能な得点の中で最も高い値
	[SerializeField]
	[Label( "プレイヤー残留" )]
	private bool			PLAYER_STAY;					// プレイヤー残留フラグ
	[SerializeField]
	[Label( "残留時リジットボディ追加" )]
	private bool			PLAYER_STAY_ADD_RIGIDBODY;		// プレイヤー残留フラグ時のリジットボディ追加
	[Label( "判定用角度" )]
	[SerializeField]
	private	Vector3			mCheckRot;						// 判定用角度
	[SerializeField]
	[Label( "敵フラグ" )]
	private bool			ENEMY_FLG;						// 対象に敵が含まれているか
	[Label( "停止再チェック" )]
	[SerializeField]
	private bool			NOT_AGAIN_STOP_CHECK;			// 停止時に再度判定を行わない

	[Label( "プレイヤー落下NGフラグ" )]
	public bool				PLAYER_DROP_NG;					// プレイヤー落下やり直しフラグ
	[Label( "ストック不足により失敗しない" )]
	public bool				NOT_FAILED_WITH_STOCK_EMPTY;	// ストック不足で失敗にならないフラグ
	[Label( "防衛チャレンジ" )]
	public bool				DEFENSE_CHALLENGE;				// 防衛チャレンジ
	[Label( "弾きタイムラグなし" )]
	[SerializeField]
	private bool			NOT_SHOT_INTERVAL;				// 弾きタイムラグなし
	
	[SerializeField]
	[Label( "クリア時間" )]
	private float			CLEAR_TIME;						// クリアに必要な時間
	/// <summary>
	/// Seconds counted by the time challenge; reset to zero while the game has not started.
	/// </summary>
	private float			mClearTime = 0.0f;				// クリア時間
	[Label( "開始遅延時間(範囲)" )]
	[SerializeField]
	private Vector2		START_DELAY_TIME;					// 演出前の開始遅延時間(XからYの間内でランダムで値を返す)
	[Label( "リトライ時演出" )]
	[SerializeField]
	private bool		RESTART_DIRECTION;					// 演出をするかしないか
	[Label( "スタート演出短縮" )]
	[SerializeField]
	private bool		SHORT_RESTART_DIRECTION;			// スタート演出短縮
	[SerializeField]
	[Label( "停止時間制限" )]
	private float			STOP_TIME_LIMIT = -1;			// 停止時間制限
	[Label( "即時クリア" )]
	[SerializeField]
	private bool			IS_IMMED_CLEAR;					// 停止していなくてもクリア判定を行うかどうか
	[Label( "停止速度倍率" )]
	[SerializeField]
	private float			PLAYER_STOP_SPEED_MAG = 1.0f;	// プレイヤーが停止するスピードの倍率
	[SerializeField]
	[HeaderAttribute( "プレイヤー固定" )]
	private PLAYER_CONSTRAINTS	mPlayerConstraints;

	[SerializeField]
	[Label( "回収数" )]
	private int				CLEAR_GATHER_NUM = -1;			// 回収判定クリアに必要な個数

	/// <summary>
	/// Per-axis freeze flags for position (p) and rotation (r), read through the IsFreeze methods.
	/// </summary>
	[System.Serializable]
	class PLAYER_CONSTRAINTS
	{
		public bool				px;
		public bool				py;
		public bool				pz;
		public bool				rx;
		public bool				ry;
		public bool				rz;

		/// <summary>
		/// Defaults freeze position X and Z and rotation Y; values serialized in the inspector
		/// replace these after construction.
		/// </summary>
		private PLAYER_CONSTRAINTS()
		{
			px = true;
			py = false;
			pz = true;

			rx = false;
			ry = true;
			rz = false;
		}
	}

	/// <summary>
	/// 初期化
	/// </summary>
	public override void Init()
	{
		base.Init();

		// With 5 targets and both quotas left at -1, all 5 must fall or be gathered; any other
		// quota value stays as set.
		if( QUOTA_FALL_NUM == -1 ) QUOTA_FALL_NUM = mTarget.Length;
		if( CLEAR_GATHER_NUM == -1 ) CLEAR_GATHER_NUM = mTarget.Length;
	}

	/// <summary>
	/// クリアステート分け
	/// </summary>
	public void STATE_CLEAR_CHECK()
	{
		// Indexes the challenge table by the selected number; a clear type with no matching case
		// sets no state.
		switch( Challenge_Data.mChallengeData[Challenge_Data.GetSelectChallengeNo()].mClearType )
		{
			// サッカー
			case (int)Challenge_Data.CLEAR_TYPE_TABLE.TARGET_IN:
			{
				// ステートを設定
				SetState( StateSoccerChallengeEC, isImmediately: true );
			}
			break;

			// 破壊
			case (int)Challenge_Data.CLEAR_TYPE_TABLE.TARGET_DESTROY:
			{
				// ステートを設定
				SetState( StateDestroyChallengeEC, isImmediately: true );
			}
			break;

			// 倒す
			case (int)Challenge_Data.CLEAR_TYPE_TABLE.TARGET_FALL:
			{
				// ステートを設定
				SetState( StateFallChallengeEC, isImmediately: true );
			}
			break;

			// 落とす
			case (int)Challenge_Data.CLEAR_TYPE_TABLE.TARGET_FALL_OUT:
			{
				// ステートを設定
				SetState( StateFallOutChallengeEC, isImmediately: true );
			}
			break;

			// ポイント獲得
			case (int)Challenge_Data.CLEAR_TYPE_TABLE.GET_POINT:
			{
				// ステートを設定
				SetState( StateGetPointChallengeEC, isImmediately: true );
			}
			break;

			// 回す
			case (int)Challenge_Data.CLEAR_TYPE_TABLE.TARGET_ROT:
			{
				// ステートを設定
				SetState( StateRotChallengeEC, isImmediately: true );
			}
			break;

			// 全部消す
			case (int)Challenge_Data.CLEAR_TYPE_TABLE.ALL_DELETE:
			{
				SetState( StateAllDeleteChallengeEC, isImmediately: true );
			}
			break;

			// 回収数
			case (int)Challenge_Data.CLEAR_TYPE_TABLE.BASKET_GATHER:
			{
				SetState( StateBasketGatherChallengeEC, isImmediately: true );
			}
			break;

			// 撃ち尽くす
			case (int)Challenge_Data.CLEAR_TYPE_TABLE.SHOOT_EXHAUTIVELY:
			{
				SetState( StateShootExhaustivelyChallengeEC, isImmediately: true );
			}
			break;

			// 敵殲滅
			case (int)Challenge_Data.CLEAR_TYPE_TABLE.ENEMY_DESTROY:
			{
				SetState( StateEnemyDestroyChallengeEC, isImmediately: true );
			}
			break;

			// 時間
			case (int)Challenge_Data.CLEAR_TYPE_TABLE.TIME:
			{
				SetState( StateTimeChallengeEC, isImmediately: true );
			}
			break;
		}
	}

	/// <summary>
	/// サッカークリアチェック
	/// </summary>
	private void StateSoccerChallengeEC()
	{
	}

	/// <summary>
	/// 破壊クリアチェック
	/// </summary>
	private void StateDestroyChallengeEC()
	{
		// プレイヤーが落下してNG
		if( IsPlayerDropNG() && SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser().IsDrop() ) return;
		// プレイヤーの位置を戻さない設定時に落下したらNG
		if( !IsPlayerResetPos() && SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser().IsDrop() ) return;
		// プレイヤーの位置を戻さない設定時、又は落下NG設定時に停止していないならNG
		if( !IsPlayerResetPos() || IsPlayerDropNG() ) if( !SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser().IsStop() &&
															   !SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser().IsStandby() ) return;
		// すべて停止していない場合NG
		if( !IsAllStop() )	return;
		// ターゲットオブジェクトが1つでも落下していないならNG
		for( int i = 0; i < mTarget.Length; ++i )
		{
			// Reached only after the drop guards, the stop guard and IsAllStop pass; every target
			// must report IsDrop, and an empty mTarget goes straight to the clear.
			if( !mTarget[i].IsDrop() ) return;
		}

		// クリア処理
		SingletonCustom<Challenge_StageManager>.Instance.SetGameClear( true );

		// 判定を終了
		SetState( null, isImmediately: true );
	}

	/// <summary>
	/// 倒すクリアチェック
	/// </summary>
	private void StateFallChallengeEC()
	{
		// プレイヤーが落下してNG
		if( IsPlayerDropNG() && SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser().IsDrop() ) return;
		// プレイヤーの位置を戻さない設定、プレイヤーの落下時座標リセット設定ではない時に落下したらNG
		if( !IsPlayerResetPos() && !IsPlayerResetPosWhenDrop() && SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser().IsDrop() ) return;
		// すべて停止していない場合NG
		if( !IsAllStop() )	return;
		
		// 個数を初期化
		mFallNum = 0;
		// ターゲットオブジェクトの数だけループ
		for( int i = 0; i < mTarget.Length; ++i )
		{
			// 指定角度よりも傾いているかどうか
			Vector3 rot = mTarget[i].transform.GetNegativeNumberRotation();
			// With mFallRot.x = 30, an x angle of 45 lies inside [30, 330] and counts as fallen
			// while 10 does not; a target also counts if it sits at or below mFallAnchor or
			// reports IsDrop.
			bool isFall = ( rot.x >= mFallRot.x && rot.x <= ( 360.0f - mFallRot.x ) ) ||
						  ( rot.y >= mFallRot.y && rot.y <= ( 360.0f - mFallRot.y ) ) ||
						  ( rot.z >= mFallRot.z && rot.z <= ( 360.0f - mFallRot.z ) );
			// 基準座標代入
			if( !isFall && mFallAnchor != null )
			{
				// 座標
				Vector3 position = mTarget[i].transform.position;
				// 基準座標以下にあるかどうか
				if( position.y <= mFallAnchor.position.y ) isFall = true;
			}
			// 傾いていない、基準座標よりも上にある、落下していない場合はスルー
			if( !isFall && !mTarget[i].IsDrop() ) continue;
			// 個数を足す
			mFallNum += 1;
		}
		
		// 倒しておくべきターゲットの個数に達していたらクリア
		if( mFallNum >= QUOTA_FALL_NUM )
		{
			// クリア処理
			SingletonCustom<Challenge_StageManager>.Instance.SetGameClear( true );

			// 判定を終了
			SetState( null, isImmediately: true );
		}
	}

	/// <summary>
	/// 得点獲得判定
	/// </summary>
	public void StateGetPointChallengeEC()
	{
		// 停止確認中はリスタートを待たせる
		if( SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser().IsStopCheck() )
		{
			// Holds the restart while the eraser's stop check runs; the wait is released below
			// once the stop is decided or the eraser drops.
			SingletonCustom<Challenge_PlayerManager>.Instance.SetRestartWaitFlg( true );
		}

		// クリアポイント
		mTotalPoint = 0;
		// Rebuilt from zero on every call by adding each area's GetPoint.
		for( int i = 0; i < mGetPoint.Length; ++i )
		{
			mTotalPoint += mGetPoint[i].GetPoint();
		}

		// Example: CLEAR_POINT 100, HIGHEST_POINT 20, total 30 and stock 2 give 30 + 20 × 3 = 90,
		// which is below 100, so the stage fails; the formula counts stock + 1 shots.
		if( SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser().IsStopDecision() || SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser().IsDrop() )
		{
			// 残りのストックがすべて最高得点でもクリアできない場合
			if( ( mTotalPoint + ( HIGHEST_POINT * ( SingletonCustom<Challenge_PlayerManager>.Instance.GetStockNum() + 1 ) ) ) < CLEAR_POINT )
			{
				// 失敗
				SingletonCustom<Challenge_StageManager>.Instance.SetGameFailed( true );
			}

			// クリア条件を満たしていたらクリア
			if( mTotalPoint >= CLEAR_POINT )
			{
				// Unlike most checks, no SetState(null) follows the clear here, so this check
				// keeps its state.
				SingletonCustom<Challenge_StageManager>.Instance.SetGameClear( true );
			}

			// モーション終了
			SingletonCustom<Challenge_PlayerManager>.Instance.SetRestartWaitFlg( false );
		}

		// A drop releases the restart wait even when the stop was never decided.
		if( SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser().IsDrop() )
		{
			SingletonCustom<Challenge_PlayerManager>.Instance.SetRestartWaitFlg( false );
		}
	}

	/// <summary>
	/// 落下クリアチェック
	/// </summary>
	private void StateFallOutChallengeEC()
	{
		// 防衛チャレンジ：弾き切った時にChallenge_PlayerManagerがIsDefenseChallengeFinishで判定する
	}

	/// <summary>
	/// 回転クリアチェック
	/// </summary>
	private void StateRotChallengeEC()
	{
		// すべて停止していない場合NG
		if( !IsAllStop() )	return;
		// ターゲットオブジェクトの数だけループ
		for( int i = 0; i < mTarget.Length; ++i )
		{
			// 指定角度よりも傾いていたらNG
			Vector3 rot = mTarget[i].transform.GetNegativeNumberRotation();
			// Any target tilted into the band ends this pass without clearing; with mCheckRot.y =
			// 20, a y of 90 fails while 5 or 350 passes.
			if( ( rot.x >= mCheckRot.x && rot.x <= ( 360.0f - mCheckRot.x ) ) ||
				( rot.y >= mCheckRot.y && rot.y <= ( 360.0f - mCheckRot.y ) ) ||
				( rot.z >= mCheckRot.z && rot.z <= ( 360.0f - mCheckRot.z ) ) ) return;
		}

		// クリア処理
		SingletonCustom<Challenge_StageManager>.Instance.SetGameClear( true );

		// 判定を終了
		SetState( null, isImmediately: true );
	}

	/// <summary>
	/// 全部消すまでが条件になっているクリア条件
	/// </summary>
	private	void StateAllDeleteChallengeEC()
	{
		// 停止していないならNG
		if( IsAllStop() == false || SingletonCustom<Challenge_PlayerManager>.Instance.IsPlayerStop() == false ) return;

		// 1つでも残っていたらNG
		for( int i = 0; i < mTarget.Length; ++i )
		{
			// A target counts as removed only when its GameObject is inactive, and only after the
			// objects and the player have stopped.
			if( mTarget[ i ].gameObject.activeSelf == true ) return;
		}

		// クリア
		SingletonCustom<Challenge_StageManager>.Instance.SetGameClear( true );

		// 判定終了
		SetState( null, isImmediately: true );
	}

	/// <summary>
	/// カゴを含む対象を回収する方式の判定
	/// </summary>
	private void StateBasketGatherChallengeEC()
	{
		// 回収した数がクリア回収数以上の場合クリア
		if( SingletonCustom<Challenge_BasketGather>.Instance.GetGatherNum() >= CLEAR_GATHER_NUM )
		{
			// クリア処理
			SingletonCustom<Challenge_StageManager>.Instance.SetGameClear( true );

			// 判定を終了
			SetState( null, isImmediately: true );
		}
	}

	/// <summary>
	/// ひたすらに撃つ判定
	/// </summary>
	private void StateShootExhaustivelyChallengeEC()
	{
		// すべて停止していない場合NG
		if( !IsAllStop() )	return;

		// ストックが０未満で自分の消しゴムが停止したらクリア
		if( SingletonCustom<Challenge_PlayerManager>.Instance.GetStockNum() < 0 && SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser().IsStop() )
		{
			// クリア処理
			SingletonCustom<Challenge_StageManager>.Instance.SetGameClear( true );

			// 判定を終了
			SetState( null, isImmediately: true );
		}
	}

	/// <summary>
	/// 時間判定
	/// </summary>
	private void	StateTimeChallengeEC()
	{
		// ゲーム開始していないならクリア判定の時間をリセット
		if( !SingletonCustom<Challenge_PlayerManager>.Instance.GetGameStartFlg() ) mClearTime = 0.0f;

		// 時間カウント
		mClearTime += Time.deltaTime;

		//5秒以下ならカウント開始
		if( CLEAR_TIME - mClearTime <= 5.0f ) SingletonCustom<Challenge_StageManager>.Instance.GetCountDown().SetNumber( Mathf.Max( (int)( CLEAR_TIME - mClearTime ) + 1, 0 ).ToString() );

		// 自分の消しゴムが停止状態、停止準備状態、又は即時クリア設定のとき、落下NGで落下しておらず、座標をリセットしない設定で落下していないなら判定
		if( ( SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser().IsStop() || SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser().IsStandby() || IS_IMMED_CLEAR ) &&
			!( IsPlayerDropNG() && SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser().IsDrop() ) &&
			!( !IsPlayerResetPos() && SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser().IsDrop() ) )
		{
			// クリア時間を超えたらクリア処理
			if( mClearTime >= CLEAR_TIME )
			{
				// Once 5 s or less remain, the countdown above shows max((int)(CLEAR_TIME −
				// elapsed) + 1, 0), so 3.4 s left shows 4; on clear it is set to "0".
				SingletonCustom<Challenge_StageManager>.Instance.GetCountDown().SetNumber( "0" );
				SingletonCustom<Challenge_StageManager>.Instance.SetGameClear( true );
			}

			// ターゲットがあるなら破壊判定も行う
			if( mTarget.Length > 0 )
			{
				// With targets present, the destroy check can also clear the stage and end the
				// state, but only while the stop and drop conditions above hold.
				StateDestroyChallengeEC();
			}
		}
	}

	/// <summary>
	/// 敵チャレンジステート
	/// </summary>
	private void	StateEnemyDestroyChallengeEC()
	{
		// Clears once the enemy manager reports all enemies destroyed, whether or not the player
		// or objects are still moving.
		if( SingletonCustom<Challenge_EnemyManager>.Instance.IsAllEnemyDestroy() )
		{
			SingletonCustom<Challenge_StageManager>.Instance.SetGameClear( true );

			// 判定を終了
			SetState( null, true );
		}
	}

	/// <summary>
	/// ターゲットすべてがアクティヴであるか
	/// </summary>
	/// <returns></returns>
	public bool IsTargetAllActive()
	{
		for( int i = 0; i < mTarget.Length; ++i )
		{
			// Returns false at the first inactive target; an empty list returns true.
			if( !mTarget[ i ].gameObject.activeSelf ) return false;
		}

		return true;
	}

	/// <summary>
	/// ターゲットすべてが停止しているか
	/// </summary>
	/// <returns></returns>
	public bool IsTargetAllStop()
	{
		for( int i = 0; i < mTarget.Length; ++i )
		{
			// A dropped target counts as settled even if it has not stopped.
			if( !mTarget[ i ].IsDrop() && !mTarget[ i ].IsStop() ) return false;
		}

		return true;
	}

	/// <summary>
	/// 対象すべてが停止しているかどうか
	/// </summary>
	/// <returns>true : ストップ false : 動いている</returns>
	public bool	IsAllStop()
	{
		for( int i = 0; i < mObject.Length; ++i )
		{
			// Walks mObject rather than mTarget, so objects added through AddObject are included;
			// dropped objects count as stopped.
			if( !mObject[ i ].IsDrop() && !mObject[ i ].IsStop() ) return false;
		}

		return true;
	}
	
	/// <summary>
	/// プレイヤー残留フラグ取得
	/// </summary>
	/// <returns></returns>
	public bool IsPlayerStay()
	{
		return PLAYER_STAY;
	}

	/// <summary>
	/// 防衛チャレンジが終了しているか確認する
	/// </summary>
	/// <returns>終了ならtrue、まだならfalse</returns>
	public bool IsDefenseChallengeFinish()
	{
		// Defense rules apply when the fall-out check is the current state or DEFENSE_CHALLENGE is
		// set; otherwise the challenge reports finished at once.
		if( IsState( StateFallOutChallengeEC ) || DEFENSE_CHALLENGE )
		{
			// ターゲットオブジェクトが1つでも決まった位置にない、又はアクティヴになっていないならNG
			return ( IsTargetAllStop() && IsTargetAllActive() );
		}

		return true;
	}
	
	/// <summary>
	/// 敵が含まれるかどうか
	/// </summary>
	/// <returns></returns>
	public bool IsEnemy()
	{
		return ENEMY_FLG;
	}

	/// <summary>
	/// 停止時に再度判定を行わないかどうか
	/// </summary>
	/// <returns></returns>
	public bool IsNotAgainStopCheck()
	{
		return NOT_AGAIN_STOP_CHECK;
	}

	/// <summary>
	/// プレイヤー落下NG設定
	/// </summary>
	/// <returns></returns>
	public bool IsPlayerDropNG()
	{
		return PLAYER_DROP_NG;
	}

	/// <summary>
	/// ストックが不足したとき失敗にならない設定かどうか
	/// </summary>
	/// <returns></returns>
	public bool IsNotFailedWithStockEmpty()
	{
		return NOT_FAILED_WITH_STOCK_EMPTY;
	}

	/// <summary>
	/// プレイヤーの位置をスタート時の位置に戻すかどうか
	/// </summary>
	/// <returns></returns>
	public bool IsPlayerResetPos()
	{
		return PLAYER_RESET_POS;
	}

	/// <summary>
	/// プレイヤーが落下した時に位置をスタート時の位置に戻すかどうか
	/// </summary>
	/// <returns></returns>
	public bool IsPlayerResetPosWhenDrop()
	{
		return PLAYER_RESET_POS_WHEN_DROP;
	}

	/// <summary>
	/// 残留時にプレイヤーへRigidbodyを追加するかどうか
	/// </summary>
	/// <returns></returns>
	public bool IsPlayerStayAddRigidbody()
	{
		return PLAYER_STAY_ADD_RIGIDBODY;
	}

	/// <summary>
	/// 防衛チャレンジかどうかを返す（落下クリアチェックの面も含む）
	/// </summary>
	/// <returns></returns>
	public bool IsDefenseChallenge()
	{
		return DEFENSE_CHALLENGE || IsState( StateFallOutChallengeEC );
	}

	/// <summary>
	/// 停止時間制限を返す
	/// </summary>
	/// <returns></returns>
	public float GetStopTimeLimit()
	{
		return STOP_TIME_LIMIT;
	}

	/// <summary>
	/// 弾きゲージ連射可能設定取得
	/// </summary>
	/// <returns></returns>
	public bool IsNotShotInterval()
	{
		return NOT_SHOT_INTERVAL;
	}

	/// <summary>
	/// 開始までの遅延時間を取得
	/// </summary>
	/// <returns>スタート演出までに必要な遅延時間</returns>
	public float	GetStartDelayTime()
	{
		// Returns a fresh random value between x and y on each call, so repeated calls can differ.
		return Random.Range( START_DELAY_TIME.x, START_DELAY_TIME.y );
	}

	/// <summary>
	/// リスタート演出をするかどうか
	/// </summary>
	/// <returns>リスタート演出をするならtrue、しないならfalse</returns>
	public bool	IsRestartDirection()
	{
		return RESTART_DIRECTION;
	}

	/// <summary>
	/// プレイヤーが停止する時に減速する倍率を返す
	/// </summary>
	/// <returns></returns>
	public float	GetPlayerStopSpeedMag()
	{
		// プレイヤーの倍率を返す
		return PLAYER_STOP_SPEED_MAG;
	}

	/// <summary>
	/// ショートリスタート演出をするかどうか
	/// </summary>
	/// <returns>ショートリスタート演出をするならtrue、しないならfalse</returns>
	public bool IsShortStartDirection()
	{
		return SHORT_RESTART_DIRECTION;
	}

	/// <summary>
	/// Px固定するかどうか
	/// </summary>
	/// <returns></returns>
	public bool	IsFreezePX()
	{
		return mPlayerConstraints.px;
	}

	/// <summary>
	/// Py固定するかどうか
	/// </summary>
	/// <returns></returns>
	public bool	IsFreezePY()
	{
		return mPlayerConstraints.py;
	}

	/// <summary>
	/// Pz固定するかどうか
	/// </summary>
	/// <returns></returns>
	public bool	IsFreezePZ()
	{
		return mPlayerConstraints.pz;
	}

	/// <summary>
	/// Rｘ固定するかどうか
	/// </summary>
	/// <returns></returns>
	public bool	IsFreezeRX()
	{
		return mPlayerConstraints.rx;
	}

	/// <summary>
	/// Ｒｙ固定するかどうか
	/// </summary>
	/// <returns></returns>
	public bool	IsFreezeRY()
	{
		return mPlayerConstraints.ry;
	}

	/// <summary>
	/// Ｒz固定するかどうか
	/// </summary>
	/// <returns></returns>
	public bool	IsFreezeRZ()
	{
		return mPlayerConstraints.rz;
	}

	/// <summary>
	/// オブジェクトを加算する
	/// </summary>
	/// <param name="_obj"></param>
	public	void	AddObject( Challenge_Object[]		_obj )
	{
		// Rebuilds mObject as the existing objects followed by _obj; passing the same array twice
		// adds its entries twice.
		if( mObjectTemp == null )
		{
			mObjectTemp = new List<Challenge_Object>();
		}

		// リストのクリア
		mObjectTemp.Clear();
		// 元のオブジェクトをすべてリストに登録
		for( int i = 0; i < mObject.Length; ++i )
		{
			mObjectTemp.Add(mObject[i]);
		}
		// 加算対象もすべて登録
		for( int i = 0; i < _obj.Length; ++i )
		{
			mObjectTemp.Add(_obj[i]);
		}

		// ToArray makes a new array, so arrays obtained earlier from GetObjectList keep their old
		// contents.
		mObject	= mObjectTemp.ToArray();
	}

	/// <summary>
	/// オブジェクトリストを取得
	/// </summary>
	/// <returns></returns>
	public	Challenge_Object[]	GetObjectList()
	{
		// Returns the stored array itself, so changes made by the caller affect IsAllStop.
		return	mObject;
	}
}
