/*
 * Points every tk2d button in the list at one target object, which then receives their messages.
 */
using UnityEngine;

public class SelectPlayerNumManager : MonoBehaviour
{
	[SerializeField]
	tk2dButton[] mButtonList;

	public void SetButtonTarget(GameObject _traget)
	{
		for (int i = 0; i < mButtonList.Length; ++i)
		{
			mButtonList[i].targetObject = _traget;
		}
	}
}
