/*
 * Judges a challenge through a group of areas: each area sorts a player contact into clear, miss
 * or fail and sets that flag on its main area, and the area marked MAIN_PROCESSING reads the flags
 * in Update and reports clear or failure to the stage manager. Clear areas can require the
 * player's angles to fall in set windows, a count shared by all instances can demand several
 * clears, and ONLY_OBJECT fails the game when a player enters again after leaving.
 */
using UnityEngine;

//! @class Challenge_LimitationArea
//! @brief 制限エリア管理用スクリプト
public class Challenge_LimitationArea : MonoBehaviour
{
	[SerializeField]
	private int PLURAL_NUIM;								//! コレクション時の必要数
	/// <summary>
	/// Static, so all instances share one count; every Awake sets it back to zero.
	/// </summary>
	private static int mPluralNum;                          //! コレクション中の数
	
	[SerializeField]
	private bool IS_MOMENT;									//! 即時判定

	public bool MAIN_PROCESSING;                            //! 主処理
	public bool CLEAR_AREA;									//! クリア判定用
	public bool mFailedFlg;                                 //! 失敗フラグ
	public bool mClearFlg;                                  //! クリアフラグ
	
	public Challenge_LimitationArea mMain;					//! メイン判定
	private Challenge_Player mPlayer;						//! プレイヤー
	
	public Vector3 CHECK_ROT_STANDARD;						//! 入り判定用回転(基準)
	public Vector3 CHECK_ROT_RANGE;							//! 入り判定用回転(範囲)
	
	public bool CHECK_ROT_X;								//! X回転チェック
	public bool CHECK_ROT_Y;								//! Y回転チェック
	public bool CHECK_ROT_Z;								//! Z回転チェック
	
	/// <summary>
	/// Never cleared, so each main area adds at most one to the shared count.
	/// </summary>
	private bool mClearAddFlg;								//! クリア複数加算フラグ
	
	[SerializeField]
	private bool NO_MISS;									//! ミス判定
	[SerializeField]
	private bool NO_MISS_MULTI;								//! 残機分回数ミス判定
	[SerializeField]
	private bool MISS_AREA;                                 //! ミスエリア
	public bool mMissFlg;                                   //! ミスフラグ
	
	[SerializeField]
	private bool ONLY_OBJECT;                               //! オブジェクトのみチェック
	/// <summary>
	/// Set when the object last recorded in mInObject leaves; afterwards any player contact fails
	/// the game if ONLY_OBJECT is on.
	/// </summary>
	private bool mOnlyCheck;
	private GameObject mInObject;
	
	private void Awake()
	{
		mPluralNum = 0;
	}

	//! @fn SetPlayer
	//! @brief プレイヤー情報の設定
	//! @param[_player] プレイヤー情報
	public void SetPlayer(Challenge_Player _player)
	{
		mPlayer = _player;
	}
	
	//! @fn GetPlayer
	//! @brief プレイヤー情報の取得
	public Challenge_Player GetPlayer()
	{
		return mPlayer;
	}

    //! @fn Update
    //! @brief 更新
    public void Update () {
		// A clear needs no fail contact in the same frame, and a miss fails the game only when the
		// clear branch is not taken.
		if (MAIN_PROCESSING)
		{
			// 即時判定 または 消しゴム停止時
			if (IS_MOMENT || SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser().IsStop())
			{
				// クリアフラグ
				if (mClearFlg && !mFailedFlg)
				{
					if (!mClearAddFlg)
					{
						mPluralNum++;
						mClearAddFlg = true;
					}
					
					// E.g. PLURAL_NUIM 2: the first main area to clear brings the count to 1 and
					// waits; a second main area's clear makes it 2 and the stage clears.
					if (mPluralNum >= PLURAL_NUIM)
					{
						SingletonCustom<Challenge_StageManager>.Instance.SetGameClear(true);
					}
				}
				// ミス判定かつクリアでない場合
				else if (mMissFlg)
				{
					Debug.Log("MISS");
					SingletonCustom<Challenge_StageManager>.Instance.SetGameFailed(true);
				}
			}
			
			// 消しゴムが落ちていったら失敗
			if (NO_MISS && SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser().IsDrop())
			{
				Debug.Log("失敗");
				SingletonCustom<Challenge_StageManager>.Instance.SetGameFailed(true);
			}
			
			// 取得できなかったら失敗
			if (NO_MISS_MULTI)
			{
				// Fails when counted clears plus remaining stock plus the current attempt fall
				// short, e.g. PLURAL_NUIM 3, count 1, stock 0 gives 1 + 0 + 1 = 2 < 3; infinite
				// stock never fails here.
				if (SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser().IsDrop()
				   || SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser().IsStopAfter())
				{
					// ストック数制限がある場合
					if (!SingletonCustom<Challenge_PlayerManager>.Instance.IsStockInfinity() && 
					    mPluralNum + SingletonCustom<Challenge_PlayerManager>.Instance.GetStockNum() + 1 < PLURAL_NUIM)
					{
						Debug.Log("失敗");
						SingletonCustom<Challenge_StageManager>.Instance.SetGameFailed(true);
					}
				}
			}

			// The main area clears the flags once it has read them, and contact with any area sets
			// them again, so a flag stays true only during contact.
			mClearFlg = mMissFlg = mFailedFlg = false;
		}
	}
	
	private void OnTriggerStay(Collider other)
	{
		if (other.transform.parent.tag == Challenge_Data.TAG_PLAYER)
		{
			if (ONLY_OBJECT && mOnlyCheck && mInObject != null)
			{
				Debug.Log("失敗");
				SingletonCustom<Challenge_StageManager>.Instance.SetGameFailed(true);
			}
			// Recorded before the angle checks, so a rejected contact still counts for
			// OnTriggerExit.
			mInObject = other.transform.parent.gameObject;
			
			mMain.SetPlayer(other.transform.parent.GetComponent<Challenge_Player>());
	
			if (CLEAR_AREA)
			{
				// Each enabled axis must pass CalcManager.ChackRange; a failing axis returns with
				// no flag set, so the contact counts as neither clear, miss nor fail.
				if (CHECK_ROT_X)
				{
					if (!CalcManager.ChackRange(
						other.transform.parent.GetNegativeNumberRotation().x, CHECK_ROT_STANDARD.x, CHECK_ROT_RANGE.x))
					{
						return;
					}
				}
				
				if (CHECK_ROT_Y)
				{
					// If the window dips below zero, a second window at 360 is also tried: e.g.
					// standard 10, range 30 gives 10 - 30 = -20, so ChackRange also runs with 360
					// and 30 - 10 = 20, and either passing is enough.
					if (CHECK_ROT_STANDARD.y - CHECK_ROT_RANGE.y < 0.0f)
					{
						if (!CalcManager.ChackRange(
							other.transform.parent.GetNegativeNumberRotation().y, 360.0f, CHECK_ROT_RANGE.y - CHECK_ROT_STANDARD.y) && 
							!CalcManager.ChackRange(other.transform.parent.GetNegativeNumberRotation().y, 
						    CHECK_ROT_STANDARD.y, CHECK_ROT_RANGE.y))
						{
							return;
						}
					}
					else if (!CalcManager.ChackRange(
						other.transform.parent.GetNegativeNumberRotation().y, CHECK_ROT_STANDARD.y, CHECK_ROT_RANGE.y))
					{
						return;
					}
				}
				
				if (CHECK_ROT_Z)
				{
					if (!CalcManager.ChackRange(
						other.transform.parent.GetNegativeNumberRotation().z, CHECK_ROT_STANDARD.z, CHECK_ROT_RANGE.z))
					{
						return;
					}
				}
				
				Debug.Log("成功");
				mMain.mClearFlg = true;
			}
			else if (MISS_AREA)
			{
				mMain.mMissFlg = true;
			}
			else
			{
				mMain.mFailedFlg = true;
			}
		}
		
		// Same sorting for a collider whose own object is tagged player, but the Y window gets no
		// second try at 360.
		if (other.transform.tag == Challenge_Data.TAG_PLAYER)
		{
			if (ONLY_OBJECT && mOnlyCheck && mInObject != null)
			{
				Debug.Log("失敗");
				SingletonCustom<Challenge_StageManager>.Instance.SetGameFailed(true);
			}
			mInObject = other.transform.gameObject;
			
			mMain.SetPlayer(other.transform.GetComponent<Challenge_Player>());
	
			if (CLEAR_AREA)
			{
				if (CHECK_ROT_X)
				{
					if (!CalcManager.ChackRange(
						other.transform.GetNegativeNumberRotation().x, CHECK_ROT_STANDARD.x, CHECK_ROT_RANGE.x))
					{
						return;
					}
				}
				
				if (CHECK_ROT_Y)
				{
					if (!CalcManager.ChackRange(
					other.transform.GetNegativeNumberRotation().y, CHECK_ROT_STANDARD.y, CHECK_ROT_RANGE.y))
					{
						return;
					}
				}
				
				if (CHECK_ROT_Z)
				{
					if (!CalcManager.ChackRange(
					other.transform.GetNegativeNumberRotation().z, CHECK_ROT_STANDARD.z, CHECK_ROT_RANGE.z))
					{
						return;
					}
				}
				
				mMain.mClearFlg = true;
			}
			else if (MISS_AREA)
			{
				mMain.mMissFlg = true;
			}
			else
			{
				mMain.mFailedFlg = true;
			}
		}
	}
	
	private void OnTriggerExit(Collider other)
	{
		if (other.transform.parent.tag == Challenge_Data.TAG_PLAYER && mInObject == other.transform.parent.gameObject)
		{
			mOnlyCheck = true;
		}
		
		if (other.transform.tag == Challenge_Data.TAG_PLAYER && mInObject == other.transform.gameObject)
		{
			mOnlyCheck = true;
		}
	}
	
	private void OnCollisionStay(Collision _col)
	{
		// Solid contact sorts the same way, without angle checks or the ONLY_OBJECT rule.
		if (_col.transform.tag == Challenge_Data.TAG_PLAYER)
		{
			mMain.SetPlayer(_col.transform.GetComponent<Challenge_Player>());
			if (CLEAR_AREA)
			{
				mMain.mClearFlg = true;
			}
			else if (MISS_AREA)
			{
				mMain.mMissFlg = true;
			}
			else
			{
				mMain.mFailedFlg = true;
			}
		}
	}
}
