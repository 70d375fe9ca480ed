/*
 * Trigger zones for a race, each set either as a relay zone or as the goal. A relay zone adds each
 * player eraser that enters it while moving in the allowed z direction, or while kinematic, to the
 * goal zone's list. The goal zone gives a rank and clears an eraser only if that eraser is on the
 * list. The allowed direction is +z when IS_AREA_TOP is set and -z otherwise.
 */
using UnityEngine;
using System.Collections.Generic;

public class Stage_EraserRace : MonoBehaviour
{
	/// <summary>
	/// Chooses the role; goalArea is read only when this is false.
	/// </summary>
	[SerializeField]
	private bool IS_GOAL_AREA;

	[Header("ゴール判定"), SerializeField]
	private Stage_EraserRace goalArea;

	[SerializeField]
	private bool IS_AREA_TOP = true;

	/// <summary>
	/// Filled only on the goal zone's instance, through AddGoRelayAreaObjList.
	/// </summary>
	List<GameObject> goRelayAreaObjList = new List<GameObject>();


	private void OnTriggerEnter(Collider _cal)
	{
		// ゴール地点なら
		if (IS_GOAL_AREA)
		{
			if (_cal.gameObject.tag == Challenge_Data.TAG_PLAYER && SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(_cal.gameObject) != null)
			{
				// A kinematic eraser passes whatever its velocity.
				if (SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(_cal.gameObject).rigidbody.isKinematic ||
					(IS_AREA_TOP && SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(_cal.gameObject).rigidbody.velocity.z > 0.0f) ||
					(!IS_AREA_TOP && SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(_cal.gameObject).rigidbody.velocity.z < 0.0f))
				{
					// A rank is given only on the first clear, but STATE_CLEAR runs on every
					// qualifying entry.
					if (IsCanGoal(SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(_cal.gameObject).gameObject))
					{
						// クリア前なら順位を与える
						if (!SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(_cal.gameObject).IsClear()) SingletonCustom<Challenge_StageManager>.Instance.SetPlayerRank(SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(_cal.gameObject).GetPlayerNo());
						SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(_cal.gameObject).STATE_CLEAR();
					}
				}
			}
		}
		// 通過地点なら
		else
		{
			if (_cal.gameObject.tag == Challenge_Data.TAG_PLAYER && SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(_cal.gameObject) != null)
			{
				if (SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(_cal.gameObject).rigidbody.isKinematic ||
					(IS_AREA_TOP && SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(_cal.gameObject).rigidbody.velocity.z > 0.0f) ||
					(!IS_AREA_TOP && SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(_cal.gameObject).rigidbody.velocity.z < 0.0f))
				{
					// Every relay zone feeds the same goal list, so passing any one of them
					// qualifies an eraser.
					goalArea.AddGoRelayAreaObjList(SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(_cal.gameObject).gameObject);
				}
			}
		}
	}

	// 通過地点を通ってからゴールしないと判定負け
	private bool IsCanGoal(GameObject _obj)
	{
		// Objects that are not players never qualify.
		if (_obj.tag == Challenge_Data.TAG_PLAYER)
		{
			for (int i = 0; i < goRelayAreaObjList.Count; i++)
			{
				if (goRelayAreaObjList[i].gameObject == _obj) return true;
			}
		}
		return false;
	}

	// 通過地点を取る
	public void AddGoRelayAreaObjList(GameObject _obj)
	{
		// The scan keeps the list free of duplicates, so entering a relay zone again adds nothing.
		for (int i = 0; i < goRelayAreaObjList.Count; i++)
		{
			if (goRelayAreaObjList[i] == _obj) return;
		}
		goRelayAreaObjList.Add(_obj);
	}
}
