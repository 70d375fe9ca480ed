/*
 * Watches for tagged things touching this object and reports a one-time failure to the stage
 * manager. The failure comes at once, or after the contact has lasted CHECK_TIME seconds. Trigger
 * and collision contacts share one flag and one timer: enter events raise the flag, exit events
 * clear it and reset the timer, and Update turns a raised flag into failure.
 */
using UnityEngine;

public class Challenge_ObjectNG : MonoBehaviour {
	//ターゲットがオブジェクトに触れたらゲームオーバー、触れない様に安全ピンなどを置いてゲーム進行させる際などに利用
	//という超特定用途用
	[Header("オブジェクト確認フラグ")]
	[SerializeField]
	private bool IS_CHECK_OBJECT = false;							// オブジェクトに触れたら失敗にするかどうか
	private bool mNGFlg = false;									// 失敗した時のフラグ
	private float mNGTime = 0f;										// 失敗するまでの時間

	[SerializeField]
	private float CHECK_TIME = 0f;									// どの位触れている時間
	[Header("ターゲット確認フラグ")]

	[SerializeField]
	private bool IS_CHECK_TARGET = true;	
	void Update(){
		if(mNGFlg) {
			mNGTime += (Time.deltaTime);
			// With CHECK_TIME 0.5 the failure fires after half a second of unbroken contact, and
			// it is then reported again every frame while the flag stays up.
			if(mNGTime >= CHECK_TIME) {
				SingletonCustom<Challenge_StageManager>.Instance.SetGameOnceFailed(true);
			}
		}
	}

	void OnTriggerEnter(Collider other){
		// && binds tighter than ||, so this reads (IS_CHECK_TARGET and target tag) or
		// (IS_CHECK_OBJECT and object tag).
		if(IS_CHECK_TARGET && other.tag == Challenge_Data.TAG_TARGET || IS_CHECK_OBJECT && other.tag == Challenge_Data.TAG_OBJECT) {
			mNGFlg = true;
			// A zero or negative CHECK_TIME fails on the contact frame instead of waiting for
			// Update.
			if(CHECK_TIME <= 0f) {
				SingletonCustom<Challenge_StageManager>.Instance.SetGameOnceFailed(true);
			}
		}
	}

	void OnTriggerStay(Collider other){
		
	}

	void OnTriggerExit(Collider other){
		if(IS_CHECK_TARGET && other.tag == Challenge_Data.TAG_TARGET || IS_CHECK_OBJECT && other.tag == Challenge_Data.TAG_OBJECT) {
			mNGFlg = false;
			mNGTime = 0f;
		}
	}

	void OnCollisionEnter(Collision other)
	{
		if(IS_CHECK_TARGET && other.transform.tag == Challenge_Data.TAG_TARGET || IS_CHECK_OBJECT && other.transform.tag == Challenge_Data.TAG_OBJECT) {
			mNGFlg = true;
			if(CHECK_TIME <= 0f) {
				Debug.Log("失敗");
				SingletonCustom<Challenge_StageManager>.Instance.SetGameOnceFailed(true);
			}
		}
	}

	void OnCollisionExit(Collision other)
	{
		if(IS_CHECK_TARGET && other.transform.tag == Challenge_Data.TAG_TARGET || IS_CHECK_OBJECT && other.transform.tag == Challenge_Data.TAG_OBJECT) {
			mNGFlg = false;
			mNGTime = 0f;
		}
	}
}
