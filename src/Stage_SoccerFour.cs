/*
 * Four-goal soccer in which goal i belongs to player i. When a goal reports a hit while players
 * are stopped, the shooter (taken from the trigger's turn number) gains a point and the goal's
 * owner loses one. Reaching clearNeedNum gives the shooter the next rank and clears them. A shot
 * into the shooter's own goal ends the game at once with the shooter ranked last. When all but one
 * player have finished, that player takes the last rank and the stage clears; a dropped ball is
 * put back above this object.
 */
using UnityEngine;

public class Stage_SoccerFour : MonoBehaviour
{
	[Header("ゴール判定"), SerializeField]
	private Challenge_HitCheck[] goalCheck;
	/// <summary>
	/// One count per goal and player; it can go negative, because conceding subtracts.
	/// </summary>
	private int[] goalCnt;

	[SerializeField, Header("サッカーボール")]
	private Challenge_Object soccerBall;

	private int isFinishNum;

	[Header("ゴール回数テキスト"), SerializeField]
	private TextMesh[] goalNumText;

	[Header("ゴールの蓋"), SerializeField]
	private GameObject[] goalLid;

	[SerializeField, Header("ゴールの蓋移動アンカー")]
	private GameObject[] goalLidMoveAnchor;
	private bool[] isMoveGoalLid;

	[SerializeField, Header("クリアに必要なゴール数")]
	private int clearNeedNum = 3;
	/// <summary>
	/// The next rank to give, zero-based.
	/// </summary>
	private int rank;
	private int nowPlayerNo;


	void Start()
	{
		goalCnt = new int[goalCheck.Length];
		// テキスト初期化
		for (int i = 0; i < goalNumText.Length; i++) goalNumText[i].text = "0点";

		isMoveGoalLid = new bool[goalLid.Length];
	}

	void Update()
	{
		// ゲームクリアが達成されていたら以降の処理は行わない
		if (SingletonCustom<Challenge_StageManager>.Instance.IsGameEnd()) return;

		// ボールをゴール手前に戻す
		if (soccerBall.IsDrop())
		{
			soccerBall.transform.position = transform.position;
			// Puts the ball 0.75 above this object's pivot.
			soccerBall.transform.AddLocalPositionY(0.75f);
			soccerBall.STATE_STOP_CHECK();
		}

		if (SingletonCustom<Challenge_PlayerManager>.Instance.IsPlayerMoveStop(-1))
		{
			for (int i = 0; i < goalCheck.Length; i++)
			{
				// ゴールに入ったら
				if (goalCheck[i].GetHitCnt() > 0)
				{
					// The shooter comes from the trigger's own turn number.
					nowPlayerNo = goalCheck[i].GetTurnNo();
					// The reset stops the same goal from counting again on the next frame.
					goalCheck[i].GetResetHitData();

					SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.WHISTLE, false);
					SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.CHEER, false);

					// 自陣に入ったらオウンゴール判定
					if (i == nowPlayerNo)
					{
						Debug.Log("オウンゴール");

						// The players still playing take the next ranks in order and the scorer the last.
						for (int j = 0; j < goalCnt.Length; j++) if (j != nowPlayerNo && !SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(j).IsClear()) SingletonCustom<Challenge_StageManager>.Instance.SetPlayerRank(j);
						SingletonCustom<Challenge_StageManager>.Instance.SetPlayerRank(nowPlayerNo);

						SingletonCustom<Challenge_StageManager>.Instance.SetGameClear(true);
						return;
					}

					// ゴールと判定
					Debug.Log("ゴール");

					// For example, if player 1 scores in goal 2, goalCnt[1] goes up and goalCnt[2]
					// goes down.
					goalCnt[nowPlayerNo]++;
					goalCnt[i]--;
					if (goalCnt[nowPlayerNo] >= clearNeedNum)
					{
						// Shown as rank + 1 because rank is zero-based.
						goalNumText[nowPlayerNo].text = (rank + 1) + "位";
						SingletonCustom<Challenge_StageManager>.Instance.SetPlayerRank(rank, nowPlayerNo);
						rank++;

						SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(nowPlayerNo).STATE_CLEAR();
						isMoveGoalLid[nowPlayerNo] = true;
					}
					else goalNumText[nowPlayerNo].text = goalCnt[nowPlayerNo] + "点";

					goalNumText[i].text = goalCnt[i] + "点";

					// Only one goal is handled per frame.
					break;
				}
			}
		}

		isFinishNum = 0;
		for (int i = 0; i < goalCnt.Length; i++) isFinishNum += (goalCnt[i] >= clearNeedNum) ? 1 : 0;
		// With 4 goals, 3 finishers are enough; goalCnt.Length - 1 is also the last rank index, 3.
		if (isFinishNum >= goalCnt.Length - 1)
		{
			for (int i = 0; i < goalCnt.Length; i++)
			{
				if (goalCnt[i] < clearNeedNum)
				{
					SingletonCustom<Challenge_StageManager>.Instance.SetPlayerRank(goalCnt.Length - 1, i);
					break;
				}
			}

			SingletonCustom<Challenge_StageManager>.Instance.SetGameClear(true);
		}
	}
}
