/*
 * Keeps this object at the position of the GameObject named CanonTank, looked up by name every
 * frame, and destroys it once the game is paused.
 */
using UnityEngine;

public class PlayerSomoke : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        GameObject ShotPos;
        ShotPos = GameObject.Find("CanonTank");

        Vector3 newPos = ShotPos.transform.position;

        this.transform.position = newPos;

        if (StateBaseClass.CheckPauseFlg(StateBaseClass.PAUSE_LEVEL.GAME)) Destroy(this.gameObject);
    }
}
