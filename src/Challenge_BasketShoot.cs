/*
 * Watches a goal trigger, freezes objects that land in it and counts the player's shots toward a
 * clear. OnTriggerEnter records non-player objects with a timer in the parallel lists mObj and
 * mHitTime. After 0.1 seconds, Update removes the Rigidbody from the object's parent and reparents
 * the object under this trigger. OnTriggerStay counts one shot per stop of the player's eraser
 * inside, and Update rearms that count when the eraser returns to standby. When the stop is
 * decided, Update fails the stage if remaining stock and shots cannot reach CLEAR_NUM.
 */
using UnityEngine;
using System.Collections.Generic;

public class Challenge_BasketShoot : MonoBehaviour
{	
	[SerializeField]
	private int CLEAR_NUM;	//クリアの数

    int mShootNum;  //シュートの数
    /// <summary>
    /// Index i of mObj and of mHitTime describe the same object, so every add and remove must touch
    /// both lists.
    /// </summary>
    List<GameObject> mObj = new List<GameObject>();	//侵入オブジェクトリスト
    List<float> mHitTime = new List<float>();       //侵入時間リスト

    float mTime;    //仮置き時間

    /// <summary>
    /// Set on the first stopped frame inside the trigger so that one stop counts as one shot; it is
    /// cleared only when the eraser is back in standby.
    /// </summary>
    bool mStopFlg;  //止まったかどうか

    //更新
    void Update()
    {
        if (SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(-1).IsStandby())
        {
            mStopFlg = false;
        }

        // While the eraser is still settling, the manager is told to hold the restart; the hold is
        // released below once the stop is decided.
        if (SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(-1).IsStopCheck())
        {
            SingletonCustom<Challenge_PlayerManager>.Instance.SetRestartWaitFlg(true);
        }

        for (int i = 0; i < mObj.Count; ++i) {
            // Objects already parented here are skipped, so their timer stops and the freeze is
            // not repeated.
            if (mObj[i].transform.parent == transform) continue;
            mHitTime[i] += Time.deltaTime;
			if(mHitTime[i] >= 0.1f){
				// The Rigidbody sits on the collider's parent; destroying it keeps physics from
				// carrying the object away once it is attached here.
				if (mObj[i].transform.parent.GetComponent<Rigidbody>()) {
					Destroy(mObj[i].transform.parent.GetComponent<Rigidbody>());
				}
				mObj[i].transform.parent = transform;
			}
			// The freeze waits for the timer and is done once, above.
			if (mHitTime[i] < 0.1f || mObj[i].transform.parent == transform) continue;
			if (mObj[i].transform.parent.GetComponent<Rigidbody>()) {
				Destroy(mObj[i].transform.parent.GetComponent<Rigidbody>());
			}
			mObj[i].transform.parent = transform;
        }

		// Example: with CLEAR_NUM 5, stock 2 and 1 shot made, 2 + 1 + 1 = 4 is below 5, so the
		// stage is marked failed.
		if (SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(-1).IsStopDecision()) {
			//ゲームオーバー判定
			if(SingletonCustom<Challenge_PlayerManager>.Instance.GetStockNum(0) + 1 + mShootNum < CLEAR_NUM)
				SingletonCustom<Challenge_StageManager>.Instance.SetGameFailed(true);

			SingletonCustom<Challenge_PlayerManager>.Instance.SetRestartWaitFlg(false);
		}
    }

    //Enterしているなら呼び出し
	void OnTriggerEnter(Collider other) {
		// Colliders without a parent are only logged, since the check below also requires a parent
		// whose tag is not the player tag.
		if (other.transform.parent == null) {
			Debug.Log("Parent Null : " + other.name);
		}
        //リストにないかどうかの判定と、プレイヤーかどうかの判定
        if (CheckHitObj(other.gameObject) && other.transform.parent != null && other.transform.parent.tag != Challenge_Data.TAG_PLAYER) {
			//接触
			mObj.Add(other.gameObject);
            mHitTime.Add(0.0f);
		}
	}
	
	//Stayしているなら呼び出し
	void OnTriggerStay(Collider other) {
		//オブジェクトがプレイヤーかどうか確認
		if(other.tag == Challenge_Data.TAG_PLAYER)
        {
            // A player-tagged collider that maps to an eraser is the player's piece; any other
            // player-tagged collider has its parent body frozen here instead.
            if (SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(other.gameObject) != null)
            {
                if (SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(-1).IsStop())
                {
                    if (!mStopFlg)
                    {
                        mStopFlg = true;
                        mShootNum++;
                    }
                    // On reaching CLEAR_NUM the eraser component is disabled, its Rigidbody
                    // destroyed and it is parented here before the stage is marked cleared.
                    if (mShootNum >= CLEAR_NUM)
                    {
                        SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(other.gameObject).enabled = false;
                        if (SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(other.gameObject).rigidbody)
                        {
                            Destroy(SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(other.gameObject).rigidbody);
                        }
                        SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(other.gameObject).transform.parent = transform;
                        SingletonCustom<Challenge_StageManager>.Instance.SetGameClear(true);
                    }
                }
            }
            else
            {
                //岩とか空のものにオブジェクトが属している場合
                if (other.transform.parent.rigidbody != null)
                {
                    Destroy(other.transform.parent.rigidbody);
                    other.transform.parent = transform;
                }
            }
        }
	}
	
	//出たなら呼び出し
	void OnTriggerExit(Collider other) {
        for (int i = 0; i < mObj.Count; ++i) {
            if (mObj[i] == other.gameObject) {
                mObj.RemoveAt(i);
                mHitTime.RemoveAt(i);
            }
		}
    }
	
	//アタッチされたオブジェクトがリストにあるなら、falseを返す
	bool CheckHitObj(GameObject _inObj) {
		for (int i = 0; i < mObj.Count; ++i) {
			if (mObj[i] == _inObj) {
				return false;
			}
		}
		return true;
	}
}
