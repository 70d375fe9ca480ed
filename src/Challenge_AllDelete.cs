/*
 * Clears the stage once the player's eraser is stopped and every Challenge_DeleteObj in mTarget
 * reports erased; with an empty mTarget, the eraser stopping is enough on its own.
 */
using UnityEngine;

public class Challenge_AllDelete : MonoBehaviour {

    public Challenge_DeleteObj[] mTarget;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        if (!SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser().IsStop())
            return;

        for (int i = 0; i < mTarget.Length; i++)
        {
            if (!mTarget[i].IsErase())
                return;
        }

        SingletonCustom<Challenge_StageManager>.Instance.SetGameClear(true);
    }
}
