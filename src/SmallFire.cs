using UnityEngine;

public class SmallFire : MonoBehaviour {

	[SerializeField, Header("回転角度")]
	public Vector3 Rotate;

	// Use this for initialization
	void Start () {
		transform.eulerAngles = Rotate;
	}
	
	// Update is called once per frame
	void Update () {
		// 一時停止中は破棄
		if (StateBaseClass.CheckPauseFlg(StateBaseClass.PAUSE_LEVEL.GAME)) {
			// Pausing removes the effect instead of freezing it.
			Destroy(this.gameObject);
		}
	}
}
