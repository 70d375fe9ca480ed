/*
 * Hands its lemons to the stage manager and moves them under the stage transform on start, so they
 * no longer follow this object; destroying this object still destroys each lemon left.
 */
using UnityEngine;

//! @class Challenge_LemonController
//! @brief レモンを管理
public class Challenge_LemonController : MonoBehaviour
{
	public Challenge_Object[] mLemons;
	
	private void Start()
	{
		SingletonCustom<Challenge_StageManager>.Instance.AddObject(mLemons);
		
		for (var i = 0; i < mLemons.Length; ++i)
		{
			mLemons[i].transform.parent = SingletonCustom<Challenge_StageManager>.Instance.GetStageTransform();
		}
	}
	

	private void OnDestroy()
	{
		for (var i = 0; i < mLemons.Length; ++i)
		{
			if (mLemons[i] != null)
			{
				Destroy(mLemons[i].gameObject);
			}
		}
	}
}
