using UnityEngine;

public class Smoke : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Follows the object named "Enemy" every frame. Find returns null when no such object
		// exists; the smoke then stays where it is.
		if (GameObject.Find("Enemy") != null)
			transform.position=GameObject.Find("Enemy").transform.position;
		// 一時停止中は破棄
		if (StateBaseClass.CheckPauseFlg(StateBaseClass.PAUSE_LEVEL.GAME)) {
			Destroy(this.gameObject);
		}
	}
}
