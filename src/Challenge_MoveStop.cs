/*
 * Pauses up to three movers when this object hits something whose tag is switched on, and
 * re-enables them REVIVAL_TIME seconds later unless PERSISTENCE keeps them stopped. A disabled
 * component is the paused marker; the path mover's tween is also paused and later resumed.
 */
using UnityEngine;

public class Challenge_MoveStop : MonoBehaviour
{
	[SerializeField][Header("停止対象")]
	private Challenge_MovePath movePath;
	[SerializeField][Header("停止対象")]
	private Challenge_Move move;
	[SerializeField][Header("停止対象")]
	private Challenge_ObjMove objmove;

	[SerializeField][Header("ターゲットとの衝突")]
	private bool IS_TARGET = true;
	[SerializeField][Header("プレイヤーとの衝突")]
	private bool IS_PLAYER = false;
	[SerializeField][Header("オブジェクトとの衝突")]
	private bool IS_OBJECT = false;

	[SerializeField][Header("復活時間")]
	private float REVIVAL_TIME = 0.5f;
	[Header("永続")]
	[SerializeField]
	private bool PERSISTENCE;

	private float revivalTime;

	private void Update()
	{
		if (!PERSISTENCE)
		{
			if (movePath != null && movePath.enabled == false)
			{
				if (revivalTime <= 0)
				{
					movePath.enabled = true;
	
					movePath.Resume();
				}
				else
				{
					// All three movers share one timer; it counts down once a frame, in the block
					// of the first mover still disabled.
					revivalTime -= Time.deltaTime;
				}
			}
	
			// After the block above re-enables movePath, this block sees the same spent timer and
			// re-enables objmove in the same frame.
			if (objmove != null && objmove.enabled == false)
			{
				if (revivalTime <= 0)
				{
					objmove.enabled = true;
				}
				else if (movePath == null || movePath.enabled)
				{
					revivalTime -= Time.deltaTime;
				}
			}
	
			if (move != null && move.enabled == false)
			{
				if (revivalTime <= 0)
				{
					move.enabled = true;
				}
				else if ((movePath == null || movePath.enabled) && (objmove == null || objmove.enabled))
				{
					revivalTime -= Time.deltaTime;
				}
			}
		}
	}
	
	private void OnTriggerEnter(Collider other)
	{
		Debug.Log("OnTriggerEnter : " + other.name);
		// && binds tighter than ||, so each tag is paired only with its own switch.
		if (other.tag == Challenge_Data.TAG_TARGET && IS_TARGET
		    || other.tag == Challenge_Data.TAG_OBJECT && IS_OBJECT
		    || other.tag == Challenge_Data.TAG_PLAYER && IS_PLAYER)
		{
			Pause();
		}
	}
	
	private void OnCollisionEnter(Collision other)
	{
		Debug.Log("OnCollisionEnter : " + other.collider.name);
		if (other.transform.tag == Challenge_Data.TAG_TARGET && IS_TARGET
		    || other.transform.tag == Challenge_Data.TAG_OBJECT && IS_OBJECT
		    || other.transform.tag == Challenge_Data.TAG_PLAYER && IS_PLAYER)
		{
			Pause();
		}
	}
	
	private void Pause()
	{
		if (movePath != null)
		{
			movePath.Pause();
			movePath.enabled = false;
			// A hit while already paused resets the timer, e.g. 0.2 s left becomes 0.5 again with
			// the default REVIVAL_TIME.
			revivalTime = REVIVAL_TIME;
		}
	
		if (move != null)
		{
			// The disabled flag is what Update here checks to count down and revive the mover.
			move.enabled = false;
			revivalTime = REVIVAL_TIME;
		}
	
		if (objmove != null)
		{
			objmove.enabled = false;
			revivalTime = REVIVAL_TIME;
		}
	}
}
