/*
 * Clears the stage when the player, stopped inside this trigger, has an orientation that matches
 * CHECK_ROT on each flagged axis.
 */
using UnityEngine;

public class Challenge_AreaAndRotCheck : MonoBehaviour {

    public Vector3 CHECK_ROT;
    public Vector3 CHECK_ROT_RANGE;
    public bool CHECK_ROT_X;
    public bool CHECK_ROT_Y;
    public bool CHECK_ROT_Z;

    void Update()
    {
    }

    void OnTriggerEnter(Collider other)
    {
    }

    void OnTriggerStay(Collider other)
    {
        Debug.Log("Stay : " + other.transform.parent.tag);
        if (other.transform.parent.tag == Challenge_Data.TAG_PLAYER)
        {
            if (other.transform.parent.GetComponent<Challenge_Player>().IsStop())
            {
                // Each flagged axis must pass CalcManager.ChackRange with that axis of CHECK_ROT
                // and CHECK_ROT_RANGE. The first failing axis returns without clearing. Unflagged
                // axes are not checked, so with no flags set, stopping inside the trigger is
                // enough.
                if(CHECK_ROT_X)
                {
                    if(!CalcManager.ChackRange(other.transform.parent.GetNegativeNumberRotation().x, CHECK_ROT.x, CHECK_ROT_RANGE.x))
                        return;
                }
                if (CHECK_ROT_Y)
                {
                    if (!CalcManager.ChackRange(other.transform.parent.GetNegativeNumberRotation().y, CHECK_ROT.y, CHECK_ROT_RANGE.y))
                        return;
                }
                if (CHECK_ROT_Z)
                {
                    if (!CalcManager.ChackRange(other.transform.parent.GetNegativeNumberRotation().z, CHECK_ROT.z, CHECK_ROT_RANGE.z))
                        return;
                }
                SingletonCustom<Challenge_StageManager>.Instance.SetGameClear(true);
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
    }
}
