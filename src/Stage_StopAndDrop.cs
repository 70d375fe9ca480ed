/*
 * Each time the player stops, the stage counts stop areas with at least one hit. It fails if the
 * stock left is too small to fill the remaining areas. When the drop object falls, the stage
 * clears only if every area was counted.
 */
using UnityEngine;

/// <summary>
/// ステージStopAndDropスクリプト.
/// </summary>
public class Stage_StopAndDrop : MonoBehaviour 
{
	// 落下オブジェクト.
	[SerializeField, Header("落下オブジェクト")]
	private Challenge_Object dropObj;

	// 停止エリア.
	[SerializeField, Header("停止エリア")]
	private Challenge_HitCheck[] stopArea;

	// 停止数.
	private int stopCnt;

	// チェック完了フラグ.
	private bool isCheck;

	/// <summary>
	/// 更新処理.
	/// </summary>
	private void Update ()
	{
		if(SingletonCustom<Challenge_PlayerManager>.Instance.IsPlayerStop(-1))
		{
			if(!isCheck)
			{
				stopCnt = 0;

				for(int i = 0;i < stopArea.Length;i++) 
				{
					if(stopArea[i].GetHitCnt() > 0) stopCnt++;
				}

				if(SingletonCustom<Challenge_PlayerManager>.Instance.GetStockNum(0) >= 0 && 
				   SingletonCustom<Challenge_PlayerManager>.Instance.GetStockNum(0) < stopArea.Length - stopCnt)
				{
					SingletonCustom<Challenge_StageManager>.Instance.SetGameOnceFailed(true);
				}

				// isCheck limits the count to once per stop; it resets when the player moves
				// again.
				isCheck = true;
			}
		}
		else
		{
			isCheck = false;
		}

		if(dropObj.IsDrop())
		{
			if(stopCnt < stopArea.Length) SingletonCustom<Challenge_StageManager>.Instance.SetGameOnceFailed(true);
			else SingletonCustom<Challenge_StageManager>.Instance.SetGameClear(true);
		}
	}
}
