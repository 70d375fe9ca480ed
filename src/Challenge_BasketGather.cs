/*
 * Counts target-tagged objects that have stayed inside this trigger for at least half a second.
 * OnTriggerStay lists a target once and zeroes its timer in mContactTime. Update adds frame time
 * to every listed object's timer, and OnTriggerExit zeroes the timer and drops the object from
 * mInObj. GetGatherNum then counts listed objects whose timer has reached 0.5 seconds.
 */
using UnityEngine;
using System.Collections.Generic;

public class Challenge_BasketGather : SingletonCustom<Challenge_BasketGather>
{	//メンバ変数
    int mGatherNum;
    List<GameObject> mInObj = new List<GameObject>();
	/// <summary>
	/// Keys stay after exit with their timer at zero, so an object that comes back reuses its
	/// entry; OnTriggerStay adds the key before Update first indexes it.
	/// </summary>
	Dictionary<GameObject, float> mContactTime = new Dictionary<GameObject, float>();

	//初期化関数
	void Awake ()
	{
		Debug.Log ("Challenge_BasketGather");
        mInObj.Clear();
	}
	
	//更新関数
	void Update ()
	{
		//接触時間を計る
		for (int i = mInObj.Count - 1; i >= 0; i--) {
			mContactTime[mInObj[i]] += Time.deltaTime;
		}
	}

	void OnTriggerStay(Collider other) {
		if (other.tag == Challenge_Data.TAG_TARGET) {
			//当たった場合
			//レイの判定に引っかかったらオブジェクトを加える処理
			if (CheckHitObj(other.gameObject)) {
				Debug.Log("Gather");
				mInObj.Add(other.gameObject);
                if (!mContactTime.ContainsKey(other.gameObject))
                {
                    mContactTime.Add(other.gameObject, 0.0f);
                }
                else
                {
                    mContactTime[other.gameObject] = 0.0f;
                }
			}
		}
	}
	
	void OnTriggerExit(Collider other) {
		if (other.tag == Challenge_Data.TAG_TARGET) {
			//当たっていない場合
			//一旦リストから外す処理
			for(int i = 0; i < mInObj.Count; i++){
				if(mInObj[i] == other.gameObject){
					mContactTime[mInObj[i]] = 0.0f;
					mInObj.RemoveAt(i);
				}
			}
		}
	}

	bool CheckHitObj(GameObject _inObj){
		for(int i = 0; i < mInObj.Count; i++){
			if(mInObj[i] == _inObj){
				return false;
			}
		}
		return true;
	}

	//収集数を取得
	public int GetGatherNum(){
		mGatherNum = 0;
		for (int i = mInObj.Count - 1; i >= 0; i--) {
			// Example: with timers 0.7, 0.2 and 0.5 the result is 2, since 0.5 passes the >= test.
			if (mContactTime [mInObj [i]] >= 0.5f) {
				mGatherNum++;
			}
		}
		return mGatherNum;
	}
}
