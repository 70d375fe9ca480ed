using UnityEngine;

public class CenterOfMass_Change : MonoBehaviour {

    public Transform mCenterObj;

    // Use this for initialization
    void Awake () {
        // Puts the centre of mass at the marker's offset from this object, e.g. marker 0.5 below
        // gives (0, -0.5, 0).
        rigidbody.centerOfMass = mCenterObj.position - transform.position;
    }
}
