/*
 * Tracks objects that enter this trigger and, after one second inside, destroys the rigidbody of
 * each object's parent and moves the object under this one. mObj and mHitTime stay aligned by
 * index, since entry and exit add and remove from both together.
 */
using UnityEngine;
using System.Collections.Generic;

public class Challenge_ObjectFix : MonoBehaviour
{
	private List<GameObject> mObj = new List<GameObject>();
	private List<float> mHitTime = new List<float>();
	
	private void Update()
	{
		for (var i = 0; i < mObj.Count; ++i)
		{
			Debug.Log("mObj : " + i);
			mHitTime[i] += Time.deltaTime;
			// Once only: after that the parent is this object, whose own rigidbody must stay.
			if (mHitTime[i] >= 1.0f && mObj[i].transform.parent != transform)
			{
				if (mObj[i].transform.parent.rigidbody)
				{
					Destroy(mObj[i].transform.parent.rigidbody);
				}
				mObj[i].transform.parent = transform;
			}
		}
	}
	
	private void OnTriggerEnter(Collider other)
	{
		Debug.Log("Challenge_ObjectFix : Enter : " + other.gameObject);
		// CheckHitObj is true only for objects not yet listed; objects whose parent is tagged
		// player are skipped.
		if (CheckHitObj(other.gameObject) && other.transform.parent.tag != Challenge_Data.TAG_PLAYER)
		{
			Debug.Log("Fix");
			mObj.Add(other.gameObject);
			mHitTime.Add(0.0f);
		}
	}
	
	private void OnTriggerStay(Collider other)
	{
		
	}
	
	private void OnTriggerExit(Collider other)
	{
		Debug.Log("Challenge_ObjectFix : Exit : " + other.gameObject);
		for (var i = 0; i < mObj.Count; ++i)
		{
			if (mObj[i] == other.gameObject)
			{
				mObj.RemoveAt(i);
				mHitTime.RemoveAt(i);
			}
		}
	}
	
	private bool CheckHitObj(GameObject _inObj)
	{
		for (var i = 0; i < mObj.Count; ++i)
		{
			if (mObj[i] == _inObj)
			{
				return false;
			}
		}
		return true;
	}
}
