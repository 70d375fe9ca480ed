/*
 * Moves each spotlight's target object around a rectangle set by STOP_RANGE about the light, while
 * the light keeps pointing at it. Each light has a countdown in mMoveTime; when it runs out,
 * SetSpotTarget picks a new spot and starts an iTween move lasting that same time. mSpotTarget is
 * indexed by light, so it needs at least as many entries as mSpotLight.
 */
using UnityEngine;

// 演出用にスポットライトを動かす

public class Challenge_SpotLight : SingletonCustom<Challenge_SpotLight> {
	[SerializeField]
	private Vector2 STOP_RANGE = new Vector2();					// 停止範囲
	[SerializeField]
	private GameObject[] mSpotTarget;							// スポットライトの動かす対象
	[SerializeField]
	private Light[] mSpotLight;									// スポットライトオブジェクト
	[SerializeField]
	private float MOVE_SPEED;									// 動く速さ
	[SerializeField]
	private float RESET_LENGTH;									// リセットする対象の距離

	private Vector3 mMovePos;									// 動きの距離
	private float[] mMoveTime;									// 動く時間

	void Awake () {
		mMoveTime = new float[mSpotLight.Length];
	}

	void Start () {
		for(int i = 0; i < mSpotLight.Length; i++) {
			SetSpotTarget(i);
		}
	}
	
	void Update () {
		for(int i = 0; i < mSpotLight.Length; i++) {
			mMoveTime[i] -= Time.deltaTime;
			if(mMoveTime[i] < 0f) {
				SetSpotTarget(i);
			}
			mSpotLight[i].transform.LookAt(mSpotTarget[i].transform);
		}
	}

	/// <summary>
	/// もう一度動き先を決めます
	/// </summary>
	/// <param name="_no">対象の配列番</param>
	void SetSpotTarget(int _no) {
		// Draws offsets until the light position plus the offset lies at least RESET_LENGTH from
		// the target's current position. If no point within STOP_RANGE is that far, drawing does
		// not stop.
		do {
			CalcManager.mCalcVector3.x = Random.Range(-STOP_RANGE.x, STOP_RANGE.x);
			CalcManager.mCalcVector3.z = Random.Range(-STOP_RANGE.y, STOP_RANGE.y);
			CalcManager.mCalcVector3.y = 0.0f;
			mMovePos = CalcManager.mCalcVector3;
		}while(Vector3.Distance(CalcManager.mVector3Zero, mMovePos + mSpotLight[_no].transform.position - mSpotTarget[_no].transform.position) < RESET_LENGTH );	//リセットする範囲

		// Move time is that distance divided by MOVE_SPEED, so 6 units at speed 2 gives 3 seconds.
		// The distance includes the height gap between light and target, which the move itself
		// does not cover, since the target keeps its own height.
		mMoveTime[_no] = Vector3.Distance(CalcManager.mVector3Zero, mMovePos + mSpotLight[_no].transform.position - mSpotTarget[_no].transform.position) / MOVE_SPEED;	//動く時間の取得
		mMovePos.x += mSpotLight[_no].transform.position.x;
		mMovePos.z += mSpotLight[_no].transform.position.z;

		mMovePos.y = mSpotTarget[_no].transform.position.y;

		//対象オブジェクトを動かす
		iTween.MoveTo(mSpotTarget[_no], iTween.Hash(iTween.PARAM_LIST.X, mMovePos.x,
		                                           iTween.PARAM_LIST.Z, mMovePos.z,
		                                           iTween.PARAM_LIST.TIME, mMoveTime[_no],
		                                           iTween.PARAM_LIST.EASE_TYPE, iTween.EaseType.easeInOutSine));
	}
}
