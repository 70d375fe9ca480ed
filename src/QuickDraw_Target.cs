/*
 * Tracks whether this target has fallen and who caused it, for Challenge_QuickDraw's counts. The
 * first collision credits the knock to the enemy or the player, and Update marks the target fallen
 * once it tilts past 45. If the object then stops or drops without falling, at least 0.1 s after
 * the hit, the credit is dropped.
 */
using UnityEngine;

public class QuickDraw_Target : MonoBehaviour {
	private bool mEnemyFall = false;							// 敵によって倒れたかどうか
	private bool mPlayerFall = false;							// プレイヤーによって倒れたかどうか
	private bool mFallFlg = false;								// 倒れたかどうか

	[SerializeField]
	private Challenge_Object mThisObject;						// このオブジェクト
	private float mHitTime = 0f;								// オブジェクトが他のオブジェクトに当たってからの効果時間

	void Start () {
	
	}
	
	void Update () {
		// Upright means both the x and z angles from GetNegativeNumberRotation lie below 45 or
		// above 315, so x 320 stays upright and x 50 counts as a fall. mFallFlg is never cleared
		// once set.
		if(!(transform.GetNegativeNumberRotation().x < 45 || transform.GetNegativeNumberRotation().x > 315) ||
			!(transform.GetNegativeNumberRotation().z < 45 || transform.GetNegativeNumberRotation().z > 315)) {
			if(mFallFlg == false) {
				Debug.Log("転倒 : " + gameObject.name);
				mFallFlg = true;
			}
		}
		mHitTime += Time.deltaTime;

		//バグ回避：ぶつかった瞬間 派換り路が真上になることがある。
		if(mThisObject.IsStop() || mThisObject.IsDrop()) {
			if(mFallFlg == false && mHitTime >= 0.1f) {
				if(mEnemyFall) {
					mEnemyFall = false;
					Debug.Log("敵倒すの失敗 : " + gameObject.name);
				}
				if(mPlayerFall) {
					mPlayerFall = false;
					Debug.Log("倒すの失敗 : " + gameObject.name);
				}
				mHitTime = 0f;
			}
		}
	}

	/// <summary>
	/// 敵たおれ 外部版
	/// </summary>
	/// <returns>The enemy fall.</returns>
	public bool GetEnemyFall() {
		return mEnemyFall;
	}
	/// <summary>
	/// 倒れたか 外部版
	/// </summary>
	/// <returns>The fall flg.</returns>
	public bool GetFallFlg() {
		return mFallFlg;
	}

	void OnCollisionEnter(Collision _collision) {
		if(mEnemyFall == false && mPlayerFall == false && mFallFlg == false) {
			if(_collision.transform.tag == Challenge_Data.TAG_ENEMY) {
				mEnemyFall = true;
				Debug.Log("敵が撃破した場合、敵撃破フラグを立てる");
			}else if(_collision.transform.tag == Challenge_Data.TAG_PLAYER) {
				mPlayerFall = true;
				Debug.Log("撃破した場合、撃破フラグを立てる");
			}else if(_collision.transform.tag == Challenge_Data.TAG_TARGET && _collision.transform.GetComponent<QuickDraw_Target>().GetEnemyFall()) {
				mEnemyFall = true;
				Debug.Log("敵連鎖フラグを立てる");
			}else {
				mPlayerFall = true;
				Debug.Log("連鎖フラグを立てる");
			}
			mHitTime = 0f;
		}
	}
	public bool IsDrop() {
		return mThisObject.IsDrop();
	}
}
