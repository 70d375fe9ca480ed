/*
 * The same component runs on the passing characters and on the ball. A character holding the ball
 * throws it after a random delay toward a random entry of passCharaList. The ball stays kinematic
 * in front of the catcher until it is thrown. A player touch while isCatch is set fails the stage
 * once.
 */
using UnityEngine;

/// <summary>
/// ステージPassCutスクリプト.
/// </summary>
public class Stage_PassCut : MonoBehaviour
{
	// キャラクター.
	[SerializeField, Header("キャラクター")]
	private bool IS_CHARACTER;

	// パスキャラリスト.
	[SerializeField, Header("パスキャラリスト")]
	private Stage_PassCut[] passCharaList;

	// キャッチフラグ.
	[SerializeField, Header("キャッチフラグ")]
	private bool isCatch;

	// ボール.
	[SerializeField, Header("ボール")]
	private Stage_PassCut ball;

	// 投げ遅延.
	private float throwDelay;

	// 投げ力.
	[SerializeField, Header("投げ力")]
	private float THROW_POWER = 10.0f;

	// 停止遅延.
	private float stopDelay = 0.5f;

	/// <summary>
	/// 更新処理.
	/// </summary>
	private void Update ()
	{
		// The reset during standby means throws happen only during standby and up to 0.5 s after
		// it.
		if (SingletonCustom<Challenge_PlayerManager>.Instance.IsPlayerStandby()) stopDelay = 0.5f;
		stopDelay -= Time.deltaTime;

		if (stopDelay > 0.0f && IS_CHARACTER && isCatch)
		{
			throwDelay -= Time.deltaTime;

			if(throwDelay <= 0.0f)
			{
				isCatch = false;
				ball.Throw(passCharaList[Random.Range(0, passCharaList.Length)].transform);
			}
		}
	}

	/// <summary>
	/// 衝突時処理.
	/// </summary>
	/// <param name="_col">コリジョン</param>
	private void OnCollisionEnter(Collision _col)
	{
		// ボールがプレイヤーに触れていたらゲーム終了.
		if (_col.gameObject.tag == Challenge_Data.TAG_PLAYER && isCatch) 
		{
			SingletonCustom<Challenge_StageManager>.Instance.SetGameOnceFailed(true);
		}

		// ボールをキャッチ.
		if (_col.gameObject.tag == Challenge_Data.TAG_TARGET)
		{
			isCatch = true;
			throwDelay = Random.Range(0.1f, 1.0f);
			ball.GetComponent<Rigidbody>().velocity = CalcManager.mVector3Zero;
			ball.GetComponent<Rigidbody>().isKinematic = true;
			// The ball is parked 0.465092 ahead of the catcher with zero velocity, and throwDelay
			// of 0.1 to 1.0 s counts down in Update.
			ball.transform.position = transform.position + transform.forward * 0.465092f;
			ball.isCatch = true;
		}
	}

	/// <summary>
	/// 投げる.
	/// </summary>
	/// <param name="_target">投げる目標</param>
	public void Throw(Transform _target)
	{
		Vector3 setDir = (_target.position - transform.position).normalized;
		GetComponent<Rigidbody> ().isKinematic = false;
		// With THROW_POWER 10, the push along the direction is 8 to 12.5, plus 0.2 upward.
		GetComponent<Rigidbody>().AddForce(setDir * THROW_POWER * Random.Range(0.8f, 1.25f) + Vector3.up * 0.2f, ForceMode.Impulse);
		isCatch = false;
	}
}
