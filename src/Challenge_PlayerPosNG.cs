/*
 * Every frame, reports a one-time failure when the current player eraser is at or below this
 * object's height.
 */
using UnityEngine;

public class Challenge_PlayerPosNG : MonoBehaviour {
	void Start () {
	
	}
	
	void Update () {
		Vector3 _playerPos = SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser().transform.position;
		if(_playerPos.y <= this.transform.position.y) {
			Debug.Log("失敗");
			SingletonCustom<Challenge_StageManager>.Instance.SetGameOnceFailed(true);
		}
	}
}
