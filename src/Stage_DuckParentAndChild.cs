/*
 * Moves a duck toward the player's eraser each frame while the stage is running and the duck is
 * not below this object's height, and stops once it is within DISTANCE.
 */
using UnityEngine;

/// <summary>
/// ステージDuckParentAndChildスクリプト.
/// </summary>
public class Stage_DuckParentAndChild : MonoBehaviour
{
	// アヒル.
	[SerializeField, Header("アヒル")]
	private Rigidbody duck;

	// 移動速度.
	[SerializeField, Header("移動速度")]
	private float MOVE_SPEED = 1.0f;

	// 親との距離.
	[SerializeField, Header("親との距離")]
	private float DISTANCE = 0.4f;

	/// <summary>
	/// 開始処理.
	/// </summary>
	private void Start() {}

	/// <summary>
	/// 更新処理.
	/// </summary>
	private void Update()
	{
		// ゲームが終了していたら処理しない.
		if (SingletonCustom<Challenge_StageManager>.Instance.IsGameFailed() || 
			SingletonCustom<Challenge_StageManager>.Instance.IsGameClear() ||
			SingletonCustom<Challenge_StageManager>.Instance.IsGameOnceFaile()) return;

		// 落下していれば更新処理しない.
		if (duck.transform.position.y < transform.position.y) return;

		// 消しゴムとの距離.
		if (CalcManager.Length(SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser ().transform.position, duck.transform.position) >= DISTANCE)
		{
			// 消しゴムに近づく.
			CalcManager.mCalcVector3 = SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser ().transform.position - duck.transform.position; 
			// Zeroing y keeps the step horizontal, so the duck neither climbs nor sinks toward the
			// eraser.
			CalcManager.mCalcVector3.y = 0.0f;
			// The offset times MOVE_SPEED is applied with no deltaTime, so the step is per frame:
			// at 1.0 the duck reaches the eraser's x and z in one frame.
			duck.transform.AddPosition (CalcManager.mCalcVector3.x * MOVE_SPEED, 0.0f, CalcManager.mCalcVector3.z * MOVE_SPEED);
			// World up is kept as the up axis, so the duck still tilts toward the eraser if the
			// two sit at different heights.
			duck.transform.LookAt (SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser ().transform, Vector3.up);
		}

	}
}
