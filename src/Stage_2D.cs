using UnityEngine;

public class Stage_2D : MonoBehaviour {
	/// <summary>
	/// Limits on world X. The object named "Eraser0(Clone)" is clamped to them every frame.
	/// </summary>
	public float RIGHT_LIMIT = 2376.813f;
	public float LEFT_LIMIT = 2373.105f;
	
	[SerializeField] private Vector3 GRAVITY;
	private Vector3 mDefGravity;
	
	// Use this for initialization
	void Start () {
	
	}

	void Awake () {
		
		// Physics.gravity is global, so the default is saved here. It is restored when the round
		// ends and when this object is destroyed.
		mDefGravity = Physics.gravity;
		Physics.gravity = GRAVITY;
	}

	// Update is called once per frame
	void Update () {
		
		if(SingletonCustom<Challenge_StageManager>.Instance.IsGameEnd()){
			Physics.gravity = mDefGravity;
		}
		
		// With no such object (none made yet, or gone) there is nothing to hold.
		if (GameObject.Find("Eraser0(Clone)") == null) return;
		var pos = GameObject.Find("Eraser0(Clone)").transform.position;
		if(pos.x > RIGHT_LIMIT){
			pos.x = RIGHT_LIMIT;
		}
		if(pos.x < LEFT_LIMIT){
			pos.x = LEFT_LIMIT;
		}
		GameObject.Find("Eraser0(Clone)").transform.position = pos;
	}

	void OnDestroy () {
		Physics.gravity = mDefGravity;
	}
}
