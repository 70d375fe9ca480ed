/*
 * Every frame, reports a one-time failure when any object in mTargetObj is at or below this
 * object's height.
 */
using UnityEngine;

public class Challenge_ObjectPosNG : MonoBehaviour {
	[SerializeField]
	private GameObject[] mTargetObj;							// ターゲットのオブジェクト
	void Start () {
	
	}
	
	void Update () {
		for(int i = 0; i < mTargetObj.Length; i++) {
			if(mTargetObj[i].transform.position.y <= transform.position.y) {
				Debug.Log("失敗");
				SingletonCustom<Challenge_StageManager>.Instance.SetGameOnceFailed(true);
			}
		}
	}
}
