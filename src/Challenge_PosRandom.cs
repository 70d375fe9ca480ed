/*
 * Once in Awake, shifts this object sideways by a random x within ±RANDOM_RANGE.x and a random z
 * within ±RANDOM_RANGE.y, leaving its height unchanged.
 */
using UnityEngine;

// オブジェクトのポジションをランダムで決定

public class Challenge_PosRandom : MonoBehaviour {
	[SerializeField]
	private Vector2 RANDOM_RANGE;								// ランダム距離

	void Awake () {
		CalcManager.mCalcVector3.x = Random.Range(-RANDOM_RANGE.x, RANDOM_RANGE.x);
		CalcManager.mCalcVector3.z = Random.Range(-RANDOM_RANGE.y, RANDOM_RANGE.y);
		CalcManager.mCalcVector3.y = 0.0f;
		transform.position += CalcManager.mCalcVector3;
	}
}
