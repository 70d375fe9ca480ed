using UnityEngine;
using RMC.EventTrigger;
using App;


/// <summary>
/// チャレンジER_型ハマりスポット.
/// </summary>
public class Challenge_EraserRaceAnchor : MonoBehaviour {

	/// <summary>
	/// 重なりフラグ(いるか？).
	/// </summary>
	private bool mStayFlg;

	/// <summary>
	/// 重なりオブジェクト(誰かいるか？).
	/// </summary>
	private GameObject mStayObj;

	// Update is called once per frame
	void Update () {

		//情報クリア.
		mStayFlg = false;
		// Stay data is cleared each frame and refilled by OnTriggerStay, so it only reflects
		// contacts seen in the last physics step.
		mStayObj = null;
	}

	/// <summary>
	/// 重なりフラグを取得(いるか？).
	/// </summary>
	/// <returns><c>true</c>, いるぜ, <c>false</c> いないぜ.</returns>
	public bool IsStay(){

		return mStayFlg;
	}

	/// <summary>
	/// 重なりオブジェクトを取得.
	/// </summary>
	/// <returns>誰だよ</returns>
	public GameObject GetStayObj(){

		return mStayObj;
	}

	/// <summary>
	/// 重なり条件.
	/// </summary>
	private void OnTriggerStay(Collider _collider){
		
		//エネミー同士かつ、衝突判定同士の場合.
		if (_collider.transform.parent.tag == Challenge_Data.TAG_ENEMY) {

			// With several enemies overlapping, the last one reported in the step wins.
			mStayObj = _collider.transform.parent.gameObject;

			//誰かが重なっている.
			mStayFlg = true;
		}
	}
}
