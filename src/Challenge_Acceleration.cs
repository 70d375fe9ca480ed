/*
 * Pushes the player with the constant force ACCEL_SPEED on every physics step it stays in the
 * trigger, whether the player's rigidbody sits on the collider's parent or on the collider itself.
 */
using UnityEngine;

public class Challenge_Acceleration : MonoBehaviour {

    [SerializeField]
    private Vector3 ACCEL_SPEED;

    [SerializeField]
    private float SPEED_LOW_LIMIT = -1;

    void OnTriggerStay(Collider other)
    {
        if (other.transform.parent.tag == Challenge_Data.TAG_PLAYER)
        {
            // A SPEED_LOW_LIMIT of -1 turns the floor off; otherwise a slower speed is raised
            // along the current direction, e.g. a velocity of (0,0,0.5) with a limit of 2 becomes
            // (0,0,2).
            if (SPEED_LOW_LIMIT != -1 && Vector3.Distance(Vector3.zero, other.transform.parent.rigidbody.velocity) < SPEED_LOW_LIMIT)
            {
                other.transform.parent.rigidbody.velocity = Vector3.Normalize(other.transform.parent.rigidbody.velocity) * SPEED_LOW_LIMIT;
            }
            other.transform.parent.rigidbody.AddForce(ACCEL_SPEED);
        }
        if (other.tag == Challenge_Data.TAG_PLAYER && other.rigidbody)
        {
            if (SPEED_LOW_LIMIT != -1 && Vector3.Distance(Vector3.zero, other.rigidbody.velocity) < SPEED_LOW_LIMIT)
            {
                other.rigidbody.velocity = Vector3.Normalize(other.rigidbody.velocity) * SPEED_LOW_LIMIT;
            }
            other.rigidbody.AddForce(ACCEL_SPEED);
            Debug.Log("OnTriggerStay");
        }
    }
}
