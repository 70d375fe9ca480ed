/*
 * Clears the stage once a target-tagged object has stayed in this goal trigger for CHECK_TIME
 * seconds without leaving. Entering starts the timer, and leaving stops and resets it. With the
 * default of 1 second, a ball that rolls in and out within half a second does not count.
 */
using UnityEngine;

public class Challenge_SoccerCheck : MonoBehaviour {
	private bool mGoalFlg = false;								// ゴールに入ったかどうか
	private float mGoalTime = 0f;								// ゴールした時間

	[SerializeField]
	private float CHECK_TIME = 1f;								// ゴール成功までの時間

	void Update () {
		if(mGoalFlg) {
			mGoalTime += Time.deltaTime;
			if(mGoalTime >= CHECK_TIME) {
				SingletonCustom<Challenge_StageManager>.Instance.SetGameClear(true);
			}
		}
	}

	void OnTriggerEnter(Collider other)
	{
		Debug.Log("OnTriggerEnter : " + other.transform.tag);
		if(other.tag == Challenge_Data.TAG_TARGET) {
			Debug.Log("mGoalFlg = true");
			mGoalFlg = true;
		}
	}

	void OnTriggerStay(Collider other)
	{
		
	}

	void OnTriggerExit(Collider other)
	{
		Debug.Log("OnTriggerExit : " + other.transform.tag);
		if(other.tag == Challenge_Data.TAG_TARGET) {
			Debug.Log("other.tag == Challenge_Data.TAG_TARGET");
			mGoalFlg = false;
			mGoalTime = 0f;
		}
	}
}
