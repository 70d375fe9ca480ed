using UnityEngine;

/// <summary>
/// Moves the object through the moveTarget points at MOVE_SPEED by its transform, without physics
/// (the counterpart of Challenge_ObjMoveRigid); it holds still before the start and after the end,
/// and disabling it halts the move.
/// </summary>
public class Challenge_ObjMove : MonoBehaviour
{
	[SerializeField, Header("ゲーム開始を待つ")]
	private bool START_WAIT = true;

	/// 目標地点格納
	[Header("目標地点"), SerializeField]
	private Transform[] moveTarget;
	private int moveTargetNo;

	/// 移動速度格納変数
	[Header("移動速度"), SerializeField]
	private float MOVE_SPEED = 1.0f;

	/// ループするかどうか
	[SerializeField, Header("ループ")]
	private bool IS_LOOP;

	private void Update()
	{
		if (START_WAIT && !SingletonCustom<Challenge_PlayerManager>.Instance.GetGameStartFlg()) return;
		if (SingletonCustom<Challenge_StageManager>.Instance.IsGameClear() || SingletonCustom<Challenge_StageManager>.Instance.IsGameFailed()) return;
		if (moveTargetNo >= moveTarget.Length) return;

		transform.position = Vector3.MoveTowards(transform.position, moveTarget[moveTargetNo].position, MOVE_SPEED * Time.deltaTime);

		// 目標地点に着いたら次へ（ループなら最初に戻る）
		if (transform.position == moveTarget[moveTargetNo].position)
		{
			moveTargetNo++;
			if (IS_LOOP && moveTargetNo >= moveTarget.Length) moveTargetNo = 0;
		}
	}
}
