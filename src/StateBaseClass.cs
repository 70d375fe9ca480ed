using UnityEngine;

/// <summary>
/// ステート処理
/// </summary>
public delegate void StateMethod();

/// <summary>
/// ステート管理の基底クラス
/// Start runs Init and then Resume; each later activation runs Resume again. A state change waits
/// for the next frame and for mIntervalTime seconds, unless it is immediate. Nothing updates while
/// the game is paused.
/// </summary>
public class StateBaseClass : MonoBehaviour
{
	#region Enum

	/// <summary>
	/// 一時停止レベル
	/// </summary>
	public enum PAUSE_LEVEL
	{
		NONE,
		GAME,
	}

	#endregion


	#region Field

	/// <summary>
	/// 現在の一時停止レベル
	/// </summary>
	private static PAUSE_LEVEL mPauseLevel = PAUSE_LEVEL.NONE;

	/// <summary>
	/// 現在のステートになってからの経過時間
	/// </summary>
	protected float mStateTime;

	/// <summary>
	/// 次のステートに切り替わるまでの待ち時間
	/// </summary>
	protected float mIntervalTime;

	/// <summary>
	/// 現在のステート
	/// </summary>
	private StateMethod mState;

	/// <summary>
	/// 次のステート（初期化と更新）
	/// </summary>
	private StateMethod mNextInit;
	private StateMethod mNextState;
	private bool mChangeFlg;

	/// <summary>
	/// 初期化済みフラグ
	/// </summary>
	private bool mInitFlg;

	#endregion


	#region Method

	/// <summary>
	/// 開始時に初期化と再開処理
	/// </summary>
	private void Start()
	{
		Init();
		mInitFlg = true;
		Resume();
	}

	/// <summary>
	/// 再表示時の再開処理
	/// </summary>
	private void OnEnable()
	{
		if (mInitFlg)
		{
			Resume();
		}
	}

	/// <summary>
	/// 初期化
	/// </summary>
	public virtual void Init()
	{
	}

	/// <summary>
	/// 再開
	/// </summary>
	public virtual void Resume()
	{
	}

	/// <summary>
	/// ステート設定
	/// </summary>
	protected void SetState(StateMethod update, bool isImmediately = false)
	{
		SetState(null, update, isImmediately);
	}

	/// <summary>
	/// ステート設定（初期化処理付き）
	/// An immediate change runs init now; otherwise the change waits for the next update.
	/// </summary>
	protected void SetState(StateMethod init, StateMethod update, bool isImmediately = false)
	{
		mNextInit = init;
		mNextState = update;
		mChangeFlg = true;
		if (isImmediately)
		{
			ChangeState();
		}
	}

	/// <summary>
	/// ステート切り替え
	/// </summary>
	private void ChangeState()
	{
		mChangeFlg = false;
		mIntervalTime = 0.0f;
		mState = mNextState;
		mStateTime = 0.0f;
		if (mNextInit != null)
		{
			mNextInit();
		}
	}

	/// <summary>
	/// 現在のステートか
	/// </summary>
	protected bool IsState(StateMethod state)
	{
		return mState == state;
	}

	/// <summary>
	/// 現在のステートの取得
	/// </summary>
	protected StateMethod GetState()
	{
		return mState;
	}

	/// <summary>
	/// 更新
	/// </summary>
	protected virtual void Update()
	{
		if (CheckPauseFlg(PAUSE_LEVEL.GAME))
		{
			return;
		}

		if (mChangeFlg)
		{
			// 待ち時間が終わるまで切り替えない
			if (mIntervalTime > 0.0f)
			{
				mIntervalTime -= Time.deltaTime;
				return;
			}
			ChangeState();
		}

		if (mState != null)
		{
			mStateTime += Time.deltaTime;
			mState();
		}
	}

	/// <summary>
	/// 一時停止レベルの設定
	/// </summary>
	public static void SetPauseFlg(PAUSE_LEVEL level)
	{
		mPauseLevel = level;
	}

	/// <summary>
	/// 一時停止レベルの確認（指定レベル以上で一時停止中）
	/// </summary>
	public static bool CheckPauseFlg(PAUSE_LEVEL level)
	{
		return mPauseLevel >= level;
	}

	#endregion
}
