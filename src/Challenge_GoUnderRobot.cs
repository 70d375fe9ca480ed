/*
 * Component with empty Start and Update; attaching it changes nothing.
 */
using UnityEngine;

public class Challenge_GoUnderRobot : MonoBehaviour
{

    void Start()
    {
    }

    void Update()
    {
    }
}
