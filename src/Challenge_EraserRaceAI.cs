/*
 * Drives one race opponent that hops along a ring of anchors. After the start wait, which is cut
 * to 0.5 s on a retry and held until the player's eraser enters its stop check, it shoots toward
 * the anchor after the one it sits on, with a random tilt. It then waits for itself to stop and
 * for the wait timer before it shoots again. On each active frame it also marks the enemy side as
 * stopped and copies its rigidbody constraints to the player's eraser.
 */
using UnityEngine;
using RMC.EventTrigger;
using App;

/// <summary>
/// チャレンジER_AI.
/// </summary>
public class Challenge_EraserRaceAI : MonoBehaviour {

	/// <summary>
	/// エネミー.
	/// </summary>
	[SerializeField]
	private Challenge_Enemy mEnemy;

	/// <summary>
	/// 射出フラグ.
	/// </summary>
	private bool mShotFlg;

	/// <summary>
	/// ルートポス配列.
	/// </summary>
	public Challenge_EraserRaceAnchor[] mRouteAnchor;

	/// <summary>
	/// ルートポス.
	/// </summary>
	private Vector3 mRoutePos;

	/// <summary>
	/// スタート時間待ち.
	/// </summary>
	[SerializeField]
	private float START_WAIT_TIME;

	/// <summary>
	/// スタートウェート時間.
	/// </summary>
	private float mStartWaitTime;

	/// <summary>
	/// 待ち時間.
	/// </summary>
	[SerializeField]
	private float WAIT_TIME;

	/// <summary>
	/// 待ち時間.
	/// </summary>
	private float mWaitTime;

	/// <summary>
	/// 待ち処理中フラグ.
	/// </summary>
	private bool mWaitFlg;

	/// <summary>
	/// ずれ角度.
	/// </summary>
	private float TARGET_DIR_TILT = 9 * (Mathf.PI / 180);	//9°.

	//初期処理.
	void Awake () {

		//リトライの場合.
		if (Scene_Challenge.gsChallengeRetry) {

			START_WAIT_TIME = 0.5f;
			mWaitFlg = true;
		} else {
			mWaitFlg = false;
		}
	}
	
	// Update is called once per frame
	void Update () {

		//ゲームスタート時間になっていない場合.
		if (SingletonCustom<Challenge_PlayerManager>.Instance.GetGameStartFlg()==false||

			//ゲームクリアならエネミーを止める.
			SingletonCustom<Challenge_StageManager>.Instance.IsGameClear()||

			//ゲーム失敗なら待機に戻す.
			SingletonCustom<Challenge_StageManager>.Instance.IsGameFailed()) {

			return;
		}

		//エネミー停止.
		SingletonCustom<Challenge_StageManager>.Instance.SetEnemyStopFlg(true);
		SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser (-1).GetComponent<Rigidbody> ().constraints = GetComponent<Rigidbody> ().constraints;

		//プレイヤーの停止確認中なら待機解除.
		if (SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser (-1).IsStopCheck ()) {
			mWaitFlg = false;
		}

		//待機中の場合.
		if (mWaitFlg)return;

		//スタート待ち時間を加算.
		mStartWaitTime += Time.deltaTime;

		//スタート時間未満の場合.
		if (mStartWaitTime < START_WAIT_TIME)return;


		//静止時間.
		mWaitTime -= Time.deltaTime;

		//まだ射出していなくて、待機時間が過ぎた場合.
		if (mShotFlg ==false&& mWaitTime <= 0.0f) {

			// Fixed speed of 600/68, about 8.82, independent of any power value of the enemy.
			CalcManager.mCalcFloat = 600.0f / 68.0f;  //威力調整.
			CalcManager.mCalcVector3 = Vector3.Normalize (GetRoutePos() - transform.position) * CalcManager.mCalcFloat;

			Vector3 mVec = CalcManager.mCalcVector3;

			//射出方向のずれ.
			CalcManager.mCalcFloat = Random.Range (-TARGET_DIR_TILT, TARGET_DIR_TILT);
			// Same random Y-axis rotation as in the enemy manager, here up to 9 degrees either way
			// (about 0.157 rad).
			mVec.x = CalcManager.mCalcVector3.x * Mathf.Cos (CalcManager.mCalcFloat) - CalcManager.mCalcVector3.z * Mathf.Sin (CalcManager.mCalcFloat);
			mVec.z = CalcManager.mCalcVector3.x * Mathf.Sin (CalcManager.mCalcFloat) + CalcManager.mCalcVector3.z * Mathf.Cos (CalcManager.mCalcFloat);
			mVec.y = 0.0f;		//縦成分は0にしておく

			//射出.
			GetComponent<Rigidbody>().velocity = mVec;

			//回転方向の反量.
			CalcManager.mCalcVector3.y = CalcManager.Length (CalcManager.mVector3Zero, mVec);
			CalcManager.mCalcVector3.x = 0;		//横成分は0にしておく
			CalcManager.mCalcVector3.z = 0;		//縦成分は0にしておく
			GetComponent<Rigidbody>().angularVelocity = (CalcManager.mCalcVector3 * -4);

			mEnemy.STATE_STOP_CHECK();
			mShotFlg = true;
			// The wait timer keeps counting down while the eraser moves, so if the travel outlasts
			// WAIT_TIME, the next shot follows as soon as it stops.
			mWaitTime = WAIT_TIME;
		}

		//止まっているか.
		if (mEnemy.IsStop ()) {
			mShotFlg = false;
		}
	}

	/// <summary>
	/// ルートポスを取得する.
	/// </summary>
	/// <returns>ポス</returns>
	private Vector3 GetRoutePos(){

		//まずは一番奥から.
		for (int i = mRouteAnchor.Length - 1; i >= 0; i--) {
			//足場の上にいるとき且つ、このエネミーがいるとき.
			if (mRouteAnchor [i].IsStay() && mRouteAnchor [i].GetStayObj() == gameObject) {
				// Scans from the last anchor down and aims at the next one, wrapping around: with
				// four anchors, sitting on anchor 3 targets anchor 0. If no anchor reports this
				// object, the previous target is reused, and that starts as the zero vector.
				mRoutePos = mRouteAnchor [(i + 1) % mRouteAnchor.Length].transform.position;
				Debug.Log ("Name = " + gameObject.name+" : No = " + (i + 1) % mRouteAnchor.Length);
				break;
			}
		}

		return mRoutePos;
	}
}
