/*
 * Runs a kick stage. The ball waits on its start spot, free to move only vertically, and is kicked
 * with a random impulse after resting for a delay. Each time it afterwards stops or drops, keepNum
 * rises. At KEEP_NUM the stage clears; before that, the ball resets and the cycle repeats.
 */
using UnityEngine;

/// <summary>
/// ステージKeeperスクリプト.
/// </summary>
public class Stage_Keeper : MonoBehaviour
{
	private int keepNum; 

	// 守備数.
	[SerializeField, Header("守備数")]
	private int KEEP_NUM = 1;

	// ボール.
	[SerializeField, Header("ボール")]
	private Challenge_Object ball;

	// ボール配置フラグ.
	private bool isBallStandby;

	// ボールを蹴るまでの時間.
	private float isBallKickTime;

	// ボールの初期位置.
	private Vector3 ballStartPos;

	/// <summary>
	/// 開始処理.
	/// </summary>
	private void Start()
	{
		ballStartPos = ball.transform.position;

		isBallStandby = true;
		isBallKickTime = 2.0f;

		// Freezing x, z and rotation lets the ball settle straight down before the kick.
		ball.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;
	}

	/// <summary>
	/// 更新処理.
	/// </summary>
	private void Update ()
	{
		// ゲーム開始フラグがfalseなら処理しない.
		if (!SingletonCustom<Challenge_PlayerManager>.Instance.GetGameStartFlg () || 
			SingletonCustom<Challenge_StageManager>.Instance.IsGameFailed() ||
			SingletonCustom<Challenge_StageManager>.Instance.IsGameClear() || 
			SingletonCustom<Challenge_StageManager>.Instance.IsGameOnceFaile()) return;

		// ボールを蹴る.
		if(isBallStandby)
		{
			// ボールが止まっていたら.
			if(ball.IsStop())
			{
				isBallKickTime -= Time.deltaTime;
				if(isBallKickTime <= 0.0f)
				{
					isBallStandby = false;
					ball.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
					// Random.Range(0,10) > 5 holds only for 6 to 9, so the sideways 0.1 to 0.15
					// push is positive 4 times in 10. The ball also gets 0.5 up and 1.25 to 1.75
					// toward negative z.
					ball.GetComponent<Rigidbody>().AddForce(Random.Range(0.1f,0.15f) * (Random.Range(0,10) > 5 ? 1 : -1), 0.5f, -Random.Range(1.25f,1.75f),ForceMode.Impulse);
					ball.STATE_STOP_CHECK ();
				}
			}
		} 
		else if(ball.IsStop() || ball.IsDrop())
		{
			keepNum++;
			if(keepNum >= KEEP_NUM) SingletonCustom<Challenge_StageManager>.Instance.SetGameClear(true);
			else
			{
				ball.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;
				// The reset starts 2 units above the start point so the ball falls back, and later
				// kicks wait 1.5 s instead of 2 s.
				ball.transform.SetPosition(ballStartPos.x, ballStartPos.y + 2.0f, ballStartPos.z);
				isBallStandby = true;
				isBallKickTime = 1.5f;
				ball.STATE_STOP_CHECK();
			}
		}
	}
}
