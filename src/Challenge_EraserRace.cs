using UnityEngine;
using System.Collections.Generic;
using RMC.EventTrigger;
using App;

/// <summary>
/// チャレンジER専用クラス.
/// </summary>
public class Challenge_EraserRace : MonoBehaviour {

	/// <summary>
	/// クリアエリア？.
	/// </summary>
	[SerializeField]
	private bool CLEAR_AREA;

	/// <summary>
	/// 中間エリア？.
	/// </summary>
	[SerializeField]
	private bool MIDDLE_AREA;

	/// <summary>
	/// クリアエリアか.
	/// </summary>
	[SerializeField]
	private Challenge_EraserRace mClearArea;

	/// <summary>
	/// プレイヤー前回通過フラグ.
	/// </summary>
	private bool mPlayerMiddleFlg;

	/// <summary>
	/// 通過エネミー配列.
	/// </summary>
	List<GameObject> mEnemy = new List<GameObject>();

	/// <summary>
	/// クリア判定は上してからする場合.
	/// </summary>
	[SerializeField]
	private bool mClearAreaTop = true;

	/// <summary>
	/// 中間判定は上してからする場合.
	/// </summary>
	[SerializeField]
	private bool mMiddleAreaTop;

	/// <summary>
	/// トリガー条件.
	/// </summary>
	private void OnTriggerEnter(Collider other){

		//ゴールエリアの場合.
		if (CLEAR_AREA) {

			//方向キーが停止中のエネミー、または進行方向が合っている場合.
			if ((other.transform.parent.tag == Challenge_Data.TAG_ENEMY && other.transform.parent.rigidbody.isKinematic) ||

				//上に行くならZは+.
				(mClearAreaTop && other.transform.parent.rigidbody.velocity.z > 0.0f) ||

				//下に行くならZは-.
				((mClearAreaTop == false) && (other.transform.parent.rigidbody.velocity.z < 0.0f))) {

				// The player wins at the goal only after passing the middle area first; reaching
				// it directly does nothing.
				if (other.transform.parent.tag == Challenge_Data.TAG_PLAYER) {

					//中間前回通過している場合.
					if (mPlayerMiddleFlg) {

						SingletonCustom<Challenge_StageManager>.Instance.SetGameClear (true);
					}
				} else if (CheckGoalEnemy (other.transform.parent.gameObject)) {

					// An enemy reaching the goal fails the stage only if it passed the middle area
					// first, since only those are added to the list.
					SingletonCustom<Challenge_StageManager>.Instance.SetGameFailed (true);
				}
			}
		}

		//中間エリアの場合.
		else if (MIDDLE_AREA) {
			
			//方向キーが停止中のエネミー、または進行方向が合っている場合.
			if ((other.transform.parent.tag == Challenge_Data.TAG_ENEMY && other.transform.parent.rigidbody.isKinematic) ||

				//上に行くならZは+.
				(mMiddleAreaTop && other.transform.parent.rigidbody.velocity.z > 0.0f) ||

				//下に行くならZは-.
				((mMiddleAreaTop == false) && (other.transform.parent.rigidbody.velocity.z < 0.0f))) {

				//クリアエリアが使用開始.
				mClearArea.gameObject.SetActive(true);

				//プレイヤーの場合.
				if (other.transform.parent.tag == Challenge_Data.TAG_PLAYER) {
					// Flags are set on the goal area object, not this one, because the goal reads
					// its own fields when checking.
					mClearArea.SetPlayerMiddleFlg (true);
				}

				// Players are added too; CheckGoalEnemy is only reached for non-player objects, so
				// that entry is never used.
				mClearArea.AddEnemyObj(other.transform.parent.gameObject);
			}
		}
	}

	/// <summary>
	/// プレイヤー中間通過フラグを設定する.
	/// </summary>
	/// <param name="_flg">フラグ</param>
	public void SetPlayerMiddleFlg(bool _flg){
		mPlayerMiddleFlg = _flg;
	}

	/// <summary>
	/// エネミーを配列に追加する.
	/// </summary>
	/// <param name="_obj">対象エネミー</param>
	public void AddEnemyObj(GameObject _obj){
		mEnemy.Add (_obj);
	}

	/// <summary>
	/// ゴールにいるエネミーか確認.
	/// </summary>
	/// <returns><c>true</c>, if goal enemy was checked, <c>false</c> otherwise.</returns>
	/// <param name="_obj">対象オブジェクト</param>
	private bool CheckGoalEnemy(GameObject _obj){

		for (int i = 0; i < mEnemy.Count; i++) {
			if (mEnemy [i] == _obj) {
				return true;
			}
		}
		return false;
	}
}
