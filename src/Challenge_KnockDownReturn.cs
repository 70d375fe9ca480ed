/*
 * Clears the stage when a player object, stopped or on standby, stays in this trigger after every
 * target has been knocked over.
 */
using UnityEngine;

public class Challenge_KnockDownReturn : MonoBehaviour
{
	[SerializeField][Label("ターゲット")]
	private Challenge_Object[] mTarget;
	
	private void OnTriggerStay(Collider other)
	{
		if (other.transform.parent.tag != Challenge_Data.TAG_PLAYER) return;
	
		if (other.transform.parent.GetComponent<Challenge_Player>().IsStop() || other.transform.parent.GetComponent<Challenge_Player>().IsStandby())
		{
			if (AllKnockDown())
			{
				SingletonCustom<Challenge_StageManager>.Instance.SetGameClear(true);
			}
		}
	}
	
	
	private bool AllKnockDown()
	{
		for (var i = 0; i < mTarget.Length; ++i)
		{
			// A target still stands when both its x and z angles are within 45 degrees of zero and
			// it sits above this trigger; any standing target gives false.
			if ((mTarget[i].transform.GetNegativeNumberRotation().x < 45f || mTarget[i].transform.GetNegativeNumberRotation().x > 315f) &&
			    (mTarget[i].transform.GetNegativeNumberRotation().z < 45f || mTarget[i].transform.GetNegativeNumberRotation().z > 315f) &&
			    mTarget[i].transform.position.y > transform.position.y)
			{
				return false;
			}
		}
	
		return true;
	}
}
