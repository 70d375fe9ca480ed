using UnityEngine;

/// <summary>
/// Pushes forward once physics is on, keeping the direction it faced at that first frame.
/// </summary>
public class Challenge_Aircraf : MonoBehaviour {

    bool isCrash = false;
    Vector3 moveVec;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    if(!gameObject.rigidbody.isKinematic)
        {
            if(isCrash == false)
            {
                // Direction is fixed at the first non-kinematic frame; later turns do not steer
                // it.
                moveVec = transform.TransformDirection(Vector3.forward * 10);
                isCrash = true;
            }
            gameObject.rigidbody.AddForce(moveVec);
        }
	}
}
