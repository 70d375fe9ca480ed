/*
 * Moves a rigidbody through a list of target transforms by setting its velocity every frame, and
 * can steer it with angular velocity so it faces where it is going. Start records the first target
 * and the position the first leg starts from. Update waits for game start (if enabled) and the
 * start delay, and stops for good once the linked object falls or drops. Otherwise it pushes
 * toward the current target, or on arrival or overshoot picks the next target in order, at random,
 * or by wrapping. Reaching the last target without looping halts the body and can mark the stage
 * failed.
 */
using UnityEngine;

public class Challenge_ObjMoveRigid : MonoBehaviour
{
	/// 移動開始遅延時間
	[SerializeField, Header("移動開始遅延時間")]
	private float START_DELAY;
	/// <summary>
	/// Counts down from START_DELAY once the game has started; movement begins only when it reaches
	/// zero or below.
	/// </summary>
	private float startDelay;

	/// 目標地点格納
	[Header("目標地点"), SerializeField]
	private Transform[] moveTarget;
	private int moveTargetNo;

	/// <summary>
	/// Snapshot of the current target's position, taken when that target is chosen.
	/// </summary>
	private Vector3 moveTargetPos;

	[SerializeField, Header("ゲーム開始を待つ")]
	private bool START_WAIT = true;

	/// 緩やかに移動するかどうか
	[SerializeField, Header("緩やかな移動")]
	private bool GENTLE_MOVE = true;

	/// 移動速度格納変数
	[Header("移動速度"), SerializeField]
	private float MOVE_SPEED = 1.0f;

	/// 重心
	[SerializeField, Header("重心")]
	private Transform centerOfMassAnchor;
	private Challenge_Object obj;

	/// ターゲットをランダムで変更
	[Header("目標ランダム"), SerializeField]
	private bool IS_RANDOM_TARGET;

	// 振り向き速度変数
	[SerializeField, Header("向きを変える速度")]
	private float lookRotSpeed = 2;

	[Header("進行方向を見る"), SerializeField]
	private bool IS_LOOK_MOVE_DIR = true;
	private Vector3 moveDir;

	/// 移動開始地点を保存
	private Vector3 moveStartPos;

	/// ループするかどうか
	[SerializeField, Header("ループ")]
	private bool IS_LOOP;

	/// 移動をやめる
	private bool isMove = true;

	// 移動終了後ゲームオーバー処理を行うかのフラッグ
	[Header("移動終了で失敗"), SerializeField]
	private bool FAILED_WHEN_MOVE_FINISH;

	// Use this for initialization
	private void Start()
	{
		obj = GetComponent<Challenge_Object>();
		// The centre of mass is zero unless an anchor sets it.
		rigidbody.centerOfMass = Vector2.zero;
		// Applied only when both the anchor and the Challenge_Object exist, and only to that
		// object's rigidbody.
		if (centerOfMassAnchor != null && obj != null) obj.rigidbody.centerOfMass = centerOfMassAnchor.localPosition;

		moveStartPos = transform.position;

		// 移動地点を保存
		moveTargetNo = 0;
		// moveTarget must hold at least one entry; an empty array throws here.
		moveTargetPos = moveTarget[moveTargetNo].position;

		startDelay = START_DELAY;
	}

	// Update is called once per frame
	private void Update()
	{
		// Until the player manager reports game start, the delay does not count down and nothing
		// moves.
		if (START_WAIT && !SingletonCustom<Challenge_PlayerManager>.Instance.GetGameStartFlg()) return;

		if (startDelay > 0.0f)
		{
			startDelay -= Time.deltaTime;
			return;
		}

		if (!isMove) return;

		// Nothing sets isMove back to true, so once the object has fallen or dropped it never
		// moves again.
		if (obj != null && (obj.IsFall() || obj.IsDrop()))
		{
			isMove = false;
			return;
		}

		// Keeps moving while more than 0.1 from the target's live position and no farther from the
		// leg's start than the target is. For example, with the target 5 units from the start,
		// being 5.2 from the start fails the second test, so an overshoot counts as arrival.
		if (CalcManager.Length(moveTarget[moveTargetNo].position, transform.position) >= 0.1f && CalcManager.Length(transform.position, moveStartPos) <= CalcManager.Length(moveTarget[moveTargetNo].position, moveStartPos))
		{
			if (IS_LOOK_MOVE_DIR)
			{
				// Direction uses the snapshot in moveTargetPos, while the arrival test above reads
				// the target's live position.
				moveDir = (moveTargetPos - transform.position).normalized;

				// The cross product's y component turns the body toward the flattened direction,
				// and its length grows with the sine of the angle between them. The spin scales
				// with both lookRotSpeed and MOVE_SPEED.
				Vector3 angularVel = Vector3.Cross(transform.forward, new Vector3(moveDir.x, 0, moveDir.z)) * lookRotSpeed * MOVE_SPEED;
				rigidbody.angularVelocity = angularVel;

				// Velocity follows the current facing rather than moveDir, so the path curves
				// while the body turns.
				rigidbody.velocity = transform.forward * MOVE_SPEED;
			}
			else
			{
				moveDir = (moveTargetPos - transform.position).normalized;
				rigidbody.velocity = moveDir * MOVE_SPEED;
			}
		}
		else
		{
			// 開始地点をここに保存
			moveStartPos = transform.position;


			// ランダムで目標地点を変更するかどうか
			if (IS_RANDOM_TARGET) moveTargetNo = Random.Range(0, moveTarget.Length);
			else
			{
				moveTargetNo++;
				if (moveTargetNo >= moveTarget.Length)
				{
					if (IS_LOOP) moveTargetNo = 0;
					else
					{
						isMove = false;
						// Clamped back to the last index so that the position reads further down
						// stay in range.
						moveTargetNo = moveTarget.Length - 1;
						rigidbody.angularVelocity = CalcManager.mVector3Zero;
						rigidbody.velocity = CalcManager.mVector3Zero;

						// Reported on the single finishing frame, because isMove is now false and
						// Update returns early afterwards.
						if (FAILED_WHEN_MOVE_FINISH) SingletonCustom<Challenge_StageManager>.Instance.SetGameFailed(true);
					}
				}
			}

			// With gentle movement off, moveTargetPos is refreshed below instead.
			if (IS_LOOK_MOVE_DIR || GENTLE_MOVE)
			{
				// 移動地点を保存
				moveTargetPos = moveTarget[moveTargetNo].position;
			}

			// 緩やかな移動を行わない場合は即時に値を初期化する
			if (!GENTLE_MOVE)
			{
				// 移動地点を保存
				moveTargetPos = moveTarget[moveTargetNo].position;

				rigidbody.angularVelocity = CalcManager.mVector3Zero;
				rigidbody.velocity = CalcManager.mVector3Zero;
			}
		}
	}
}
