/*
 * On each frame where every player is stopped, each hit area with at least one hit gives one point
 * to the player whose turn it is, and the area is reset. Once no stock remains, players are ranked
 * by points, highest first, and the stage is cleared.
 */
using UnityEngine;
using System.Collections.Generic;

public class Stage_PointHitCheck : MonoBehaviour
{
	[SerializeField, Header("判定エリア")]
	private Challenge_HitCheck[] hitCheckArea;

	public class PointData
	{
		public int playerNo;
		public int point;

		public PointData(int _playerNo, int _point)
		{
			playerNo = _playerNo;
			point = _point;
		}

		public void AddPoint(int _value)
		{
			point += _value;
		}
	}
	List<PointData> pointData = new List<PointData>();


	private void Start()
	{
		// One entry per player, in player-number order, which the turn-number index below relies
		// on.
		for (int i = 0; i < SingletonCustom<Challenge_PlayerManager>.Instance.GetPlayerNum(); i++) pointData.Add(new PointData(i, 0));
	}

	private void Update()
	{
		// ゲームクリア・ゲーム失敗・失敗時（１回）のうちどれか一つでも成立していたらＵｐｄｅ以降の処理を行わない
		if (SingletonCustom<Challenge_StageManager>.Instance.IsGameClear() || SingletonCustom<Challenge_StageManager>.Instance.IsGameFailed() || SingletonCustom<Challenge_StageManager>.Instance.IsGameOnceFaile()) return;

		if (SingletonCustom<Challenge_PlayerManager>.Instance.IsPlayerMoveStop(-1))
		{
			for (int i = 0; i < hitCheckArea.Length; i++)
			{
				if (hitCheckArea[i].GetHitCnt() > 0)
				{
					// The list is sorted only just before the stage clears, so until then its
					// index still matches the player number.
					pointData[SingletonCustom<Challenge_PlayerManager>.Instance.GetTurnNo()].AddPoint(1);
					// The reset stops the same hit from scoring again on the next stopped frame.
					hitCheckArea[i].GetResetHitData();
				}
			}
			for (int i = 0; i < pointData.Count; i++) Debug.Log("No." + pointData[i].playerNo + " : ポイント = " + pointData[i].point);

			// 消しゴム残弾数がなくなった場合
			if (SingletonCustom<Challenge_PlayerManager>.Instance.IsNoneStock(-1))
			{
				// 昇順に並び替え
				pointData.Sort(CompareByPoint);
				// ゲーム結果を送る処理だけ逆順で行う（1位だけ1位を適用させるため）
				for (int i = pointData.Count - 1; i >= 0; i--) SingletonCustom<Challenge_StageManager>.Instance.SetPlayerRank(pointData[i].playerNo);

				SingletonCustom<Challenge_StageManager>.Instance.SetGameClear(true);
			}
		}
	}

	/// <summary>
	/// Ascending by points; for example, 3 against 5 gives -2. Ranks are then sent from the end, so
	/// the most points goes first.
	/// </summary>
	static int CompareByPoint(PointData a, PointData b)
	{
		return a.point - b.point;
	}
}
