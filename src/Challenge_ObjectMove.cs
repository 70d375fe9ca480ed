/*
 * Judges a challenge from targets reaching areas: each area puts targets touching it into its main
 * instance's list and sets clear, miss or fail flags there. The main instance decides once the
 * eraser has stopped, is on standby, or has dropped while IsPlayerResetPos holds, and with IS_STOP
 * it also waits until everything on the stage stops.
 */
using UnityEngine;
using System.Collections.Generic;

public class Challenge_ObjectMove : MonoBehaviour
{
	[SerializeField]
	private int PLURAL_NUIM;
	private int pluralNum;

	public bool MAIN_PROCESSING;
	public bool CLEAR_AREA;
	public bool failedFlg;
	
	public Challenge_ObjectMove main;
	
	public Vector3 CHECK_ROT_STANDARD;
	public Vector3 CHECK_ROT_RANGE;
	
	public bool CHECK_ROT_X;
	public bool CHECK_ROT_Y;
	public bool CHECK_ROT_Z;

	[SerializeField]
	private bool NO_MISS;
	[SerializeField]
	private bool MISS_AREA;
	
	[SerializeField]
	private bool IS_STOP;
	
	public bool clearFlg;
	public bool mMissFlg;
	
	private bool isCheck;
	
	private bool clearAddFlg;
	
	private List<GameObject> inObject = new List<GameObject>();
	
	private void Awake()
	{
		pluralNum = 0;
	}
	
	public void Update()
	{
		if (MAIN_PROCESSING)
		{
			//消しゴムが止まったら or 準備待機状態の場合
			if (SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser().IsStop() ||
			    SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser().IsStandby() ||
			    (SingletonCustom<Challenge_StageManager>.Instance.IsPlayerResetPos()
		         && SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser().IsDrop()))
			{
				if (SingletonCustom<Challenge_StageManager>.Instance.IsAllStop() || !IS_STOP)
				{
					// Nothing here resets these flags, so one miss contact fails every later
					// check; a clear needs no fail flag and at least PLURAL_NUIM listed targets,
					// e.g. PLURAL_NUIM 2 clears with two listed.
					if (mMissFlg)
					{
						Debug.Log("失敗");
						SingletonCustom<Challenge_StageManager>.Instance.SetGameFailed(true);
					}
					else if (!failedFlg && inObject.Count >= PLURAL_NUIM)
					{
						SingletonCustom<Challenge_StageManager>.Instance.SetGameClear(true);
					}
				}
			}
		}
	}
	
	private void OnTriggerStay(Collider other)
	{
		// A target already in main's list is skipped until it leaves, so each one is listed once.
		if (other.transform.parent.tag == Challenge_Data.TAG_TARGET
            && !CheckSameObj(other.transform.parent.gameObject))
		{
			if (CLEAR_AREA)
			{
				if (CHECK_ROT_X)
				{
					if (!CalcManager.ChackRange(
						other.transform.parent.GetNegativeNumberRotation().x, CHECK_ROT_STANDARD.x, CHECK_ROT_RANGE.x))
					{
						// A rejected angle returns before listing, so the target is tested again
						// on its next stay.
						return;
					}
				}
				
				if (CHECK_ROT_Y)
				{
					if (!CalcManager.ChackRange(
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
				
				main.clearFlg = true;
				main.clearAddFlg = false;
			}
			else if (MISS_AREA)
			{
				main.mMissFlg = true;
			}
			else
			{
				// Targets in miss and fail areas are listed too and count toward PLURAL_NUIM,
				// though their flags block the clear.
				main.failedFlg = true;
			}
			
			// Added to main's list only past the angle checks, so a clear area counts only targets
			// turned as it sets.
			main.inObject.Add(other.transform.parent.gameObject);
		}
	}
	
	private void OnTriggerExit(Collider other)
	{
		if (other.transform.parent.tag == Challenge_Data.TAG_TARGET
            && CheckSameObj(other.transform.parent.gameObject))
		{
			// Entries are unique, so Remove takes the target out of the count entirely.
			main.inObject.Remove(other.transform.parent.gameObject);
		}
	}

    public bool CheckSameObj(GameObject _obj)
    {
        for (var i = 0; i < main.inObject.Count; i++)
        {
            if (main.inObject[i] == _obj)
            {
                return true;
            }
        }
        return false;
    }
}
