using UnityEngine;

public class SoccerBallDelete : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The retry flag is stored in PlayerPrefs, so every ball still alive while it is set
		// removes itself.
		if (Scene_Challenge.gsChallengeRetry)
		{
			Destroy(this.gameObject);
		}
	}

	/// <summary>
	/// Raises the trigger enter event.
	/// </summary>
	/// <param name="col">Col.</param>
	private void OnTriggerEnter (Collider col){
		// Trigger contacts and solid contacts with FieldWall both remove the ball.
		if(col.gameObject.tag == "FieldWall"){
			Destroy(this.gameObject);
		}
	}

	private void OnCollisionEnter(Collision _col){
		if(_col.gameObject.tag == "FieldWall"){
			Destroy(this.gameObject);
		}
		
	}
}
