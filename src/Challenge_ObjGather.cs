/*
 * Lists target objects inside each trigger, and the main instance clears the stage once every
 * gatherer in mObjGather holds at least one. With ONLY_ONE_TIME an area stops adding after a
 * target until one leaves.
 */
using UnityEngine;
using System.Collections.Generic;

public class Challenge_ObjGather : MonoBehaviour
{
	[SerializeField]
	[HeaderAttribute("メイン処理")]
	private bool MAIN_PROCESS;
	[SerializeField]
	[HeaderAttribute("１回のみ確認")]
	private bool ONLY_ONE_TIME;
	[SerializeField]
	[HeaderAttribute("各判定")]
	private Challenge_ObjGather[] mObjGather;

	private bool mIsChecked;
	private List<GameObject> mInObj = new List<GameObject>();
	
	private void Awake()
	{
		mInObj.Clear();
	}
	
	private void Update()
	{
		if (MAIN_PROCESS)
		{
			for (var i = 0; i < mObjGather.Length; i++)
			{
				// One empty gatherer returns before clearing; an empty mObjGather array clears at
				// once.
				if (mObjGather[i].GetGatherNum() == 0)
				{
					return;
				}
			}
			SingletonCustom<Challenge_StageManager>.Instance.SetGameClear(true);
		}
	}
	
	private void OnTriggerStay(Collider other)
	{
		if (mIsChecked && ONLY_ONE_TIME) return;
	
		if (other.tag == Challenge_Data.TAG_TARGET)
		{
			if (!CheckSameObj(other.gameObject))
			{
				Debug.Log("Gather");
				mInObj.Add(other.gameObject);
				mIsChecked = true;
			}
		}
	}
	
	private void OnTriggerExit(Collider other)
	{
		if (other.tag == Challenge_Data.TAG_TARGET)
		{
			for (var i = 0; i < mInObj.Count; i++)
			{
				if (mInObj[i] == other.gameObject)
				{
					mInObj.RemoveAt(i);
					// CheckSameObj keeps each object listed once, and any listed target leaving
					// reopens an ONLY_ONE_TIME area.
					mIsChecked = false;
				}
			}
		}
	}
	
	private bool CheckSameObj(GameObject _inObj)
	{
		for (var i = 0; i < mInObj.Count; i++)
		{
			if (mInObj[i] == _inObj)
			{
				return true;
			}
		}
		return false;
	}
	
	public int GetGatherNum()
	{
		return mInObj.Count;
	}
}
