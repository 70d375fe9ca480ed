/*
 * Once GetStockNum(0) drops below zero, gives this body a single push of -50 along z; mStartFlg
 * keeps it from repeating.
 */
using UnityEngine;

public class Challenge_AvertSpace : MonoBehaviour {

    bool mStartFlg;

    void Start()
    {
        mStartFlg = false;
    }

	// Update is called once per frame
	void Update () {
	    if(!mStartFlg && SingletonCustom<Challenge_PlayerManager>.Instance.GetStockNum(0) < 0)
        {
            mStartFlg = true;
            rigidbody.AddForce(0, 0, -50);

            Debug.Log("Stamp");
        }
	}
}
