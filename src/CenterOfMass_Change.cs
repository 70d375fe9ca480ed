using UnityEngine;

public class CenterOfMass_Change : MonoBehaviour {

    public Transform mCenterObj;

    // Use this for initialization
    void Awake () {
        // Sets the centre of mass to the offset between this object and the marker, e.g. marker
        // 0.5 below gives (0, 0.5, 0).
        rigidbody.centerOfMass = transform.position - mCenterObj.position;
    }
}
