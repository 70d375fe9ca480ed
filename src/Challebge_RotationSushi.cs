/*
 * Counts the player's stops inside this trigger and fixes other pieces onto this object.
 * Non-player objects that enter are tracked in the parallel lists mObj and mHitTime. After 0.5 s
 * inside, the rigidbody on each tracked object's parent is destroyed and the object is reparented
 * here, so it moves with this transform. Each stop of the player inside raises mShootNum once,
 * guarded by mStopFlg, which Update clears while the eraser is in its stop-check state. Reaching
 * CLEAR_NUM clears the stage; otherwise, once the eraser's stop is decided, too few remaining
 * shots marks the stage failed.
 */
using UnityEngine;
using System.Collections.Generic;

public class Challebge_RotationSushi : MonoBehaviour {

    /// <summary>
    /// Static, so it is shared across instances; Awake resets it, so each load starts counting from
    /// zero.
    /// </summary>
    static int mShootNum;

    float mTime;
    [SerializeField]
    int CLEAR_NUM = 3;

    bool mStopFlg;

    List<GameObject> mObj = new List<GameObject>();
    List <float> mHitTime = new List<float>();

    void Awake()
    {
        mShootNum = 0;
    }

    void Update()
    {
        if (SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser().IsStopCheck())
        {
            SingletonCustom<Challenge_PlayerManager>.Instance.SetRestartWaitFlg(true);
            mStopFlg = false;
        }
        for(int i=0;i<mObj.Count;i++)
        {
            if (mObj[i].transform.parent == this.transform) continue;
            mHitTime[i] += Time.deltaTime;
            if (mHitTime[i] >= 0.5f)
            {
                if (mObj[i].transform.parent.rigidbody)
                {
                    Destroy(mObj[i].transform.parent.rigidbody);
                }
                mObj[i].transform.parent = this.transform;
            }
            // The freeze waits for the half-second timer and is done once, above.
            if (mHitTime[i] < 0.5f || mObj[i].transform.parent == this.transform) continue;
            if (mObj[i].transform.parent.rigidbody)
            {
                Destroy(mObj[i].transform.parent.rigidbody);
            }
            mObj[i].transform.parent = this.transform;
        }

        // 消しゴムが静止したら直し帰る
        if(SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser().IsStopDecision())
        {
            // Fails when the stock plus one plus the counted stops cannot reach CLEAR_NUM. For
            // example, with CLEAR_NUM 3, a stock of 0 and one counted stop, 0+1+1=2 is below 3.
            if(SingletonCustom<Challenge_PlayerManager>.Instance.GetStockNum(0) + 1 + mShootNum < CLEAR_NUM)
            {
                SingletonCustom<Challenge_StageManager>.Instance.SetGameFailed(true);
            }
            SingletonCustom<Challenge_PlayerManager>.Instance.SetRestartWaitFlg(false);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if(CheckHitObj(other.gameObject))
        {
            if (other.transform.parent.tag != Challenge_Data.TAG_PLAYER)
            {
                Debug.Log("Fix");
                mObj.Add(other.gameObject);
                mHitTime.Add(0);
            }
        }
    }

    void OnTriggerStay(Collider other)
	{
        if (other.transform.parent.tag == Challenge_Data.TAG_PLAYER)
		{
            if (other.transform.parent.GetComponent<Challenge_Player>().IsStop() && !mStopFlg)
            {
                mStopFlg = true;
                mShootNum++;
            }
            // Once mShootNum reaches CLEAR_NUM and the player is stopped, the player's control
            // script is disabled, its rigidbody is removed and the player is reparented here
            // before the stage is cleared.
            if (mShootNum >= CLEAR_NUM && other.transform.parent.GetComponent<Challenge_Player>().IsStop())
            {
                other.transform.parent.GetComponent<Challenge_Player>().enabled = false;
                if (other.transform.parent.rigidbody)
                {
                    Destroy(other.transform.parent.rigidbody);
                }
                other.transform.parent.parent = this.transform;

                SingletonCustom<Challenge_StageManager>.Instance.SetGameClear(true);
            }
        }
	}

    void OnTriggerExit(Collider other)
    {
        Debug.Log("Challenge_ObjectFix : Exit : " + other.gameObject);
        for(int i=0;i<mObj.Count;i++)
        {
            if(mObj[i] == other.gameObject)
            {
                // Removing the same index from both lists keeps each timer matched with its
                // object.
                mObj.RemoveAt(i);
                mHitTime.RemoveAt(i);
            }
        }
    }

    bool CheckHitObj(GameObject _inObj)
    {
        for (int i = 0; i < mObj.Count; i++)
        {
            if (mObj[i] == _inObj)
            {
                return false;
            }
        }
        return true;
    }
}
