/*
 * Once every player has stopped and no stock remains, ranks players by how close their eraser lies
 * to this object, then clears the stage. A dropped eraser is measured by flat straight-line
 * distance. Any other eraser is made the only visible one and measured with a capsule cast from
 * this object toward it. Results are sorted ascending so the nearest is registered first, and an
 * eraser the cast misses gets no entry. Gizmos draw one coloured ring per result.
 */
using UnityEngine;
using System.Collections.Generic;

public class Stage_DistanceCheck : MonoBehaviour
{
	private Vector3 targetDir;
	private RaycastHit checkData;
	/// <summary>
	/// Overwritten for each eraser with its flat distance; the cast length is 1.5 times this value.
	/// </summary>
	private float checkDistance = 2;

	[SerializeField, Header("計測サイズ(横幅)")]
	private float checkSize = 1;

	/// <summary>
	/// The two end points of the capsule, relative to this object, laid across the direction to the
	/// eraser.
	/// </summary>
	private Vector3[] capsuleCastPoint = new Vector3[2];


	// 計測した距離を持つデータ
	public class PlayerData
	{
		public int playerNo;
		public float distance;

		public PlayerData(int _playerNo, float _distance)
		{
			playerNo = _playerNo;
			distance = _distance;
		}
	}
	List<PlayerData> playerData = new List<PlayerData>();


	void Update()
	{
		// ゲームクリア・ゲーム失敗・失敗時（１回）のうちどれか一つでも成立していたらＵｐｄｅ以降の処理を行わない
		if (SingletonCustom<Challenge_StageManager>.Instance.IsGameClear() || SingletonCustom<Challenge_StageManager>.Instance.IsGameFailed() || SingletonCustom<Challenge_StageManager>.Instance.IsGameOnceFaile()) return;

		if (SingletonCustom<Challenge_PlayerManager>.Instance.IsPlayerMoveStop(-1) && SingletonCustom<Challenge_PlayerManager>.Instance.IsNoneStock(-1))
		{
			// 計測前にプレイヤーを全員非表示にしておく
			for (int i = 0; i < SingletonCustom<Challenge_PlayerManager>.Instance.GetPlayerNum(); i++) SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(i).gameObject.SetActive(false);

			// All erasers are already hidden at this point, so during each cast only the one being
			// measured is visible.
			for (int i = 0; i < SingletonCustom<Challenge_PlayerManager>.Instance.GetPlayerNum(); i++)
			{
				// 消しゴムが落ちていたら、単純な当たり判定を行う
				if (SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(i).IsDrop())
				{
					CalcManager.mCalcVector3 = SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(i).transform.position;
					// Height is flattened to this object's y so that a difference in height does
					// not add to the distance.
					CalcManager.mCalcVector3.y = transform.position.y;
					playerData.Add(new PlayerData(i, CalcManager.Length(transform.position, CalcManager.mCalcVector3)));
				}
				else
				{
					SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(i).gameObject.SetActive(true);
					CalcManager.mCalcVector3 = SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(i).transform.position;
					CalcManager.mCalcVector3.y = transform.position.y;
					checkDistance = CalcManager.Length(transform.position, CalcManager.mCalcVector3);

					// 座標から次の座標へのベクトルを取得
					targetDir = (CalcManager.mCalcVector3 - transform.position).normalized;
					// The ends start on the x axis, half of checkSize to either side; for example,
					// checkSize 1 gives -0.5 and +0.5.
					capsuleCastPoint[0] = Vector3.left * checkSize * 0.5f;
					capsuleCastPoint[1] = Vector3.right * checkSize * 0.5f;
					// オブジェクトの向いている方向によって始点と終点を回転
					CalcManager.mCalcFloat = Mathf.Atan2(targetDir.x, targetDir.z) * Mathf.Rad2Deg;
					// The angle is the direction's heading in the XZ plane measured from +z; for
					// example, direction (1,0,0) gives 90 degrees.
					capsuleCastPoint[0] = CalcManager.PosRotation2D(capsuleCastPoint[0], CalcManager.mVector3Zero, CalcManager.mCalcFloat, CalcManager.AXIS.Y);
					capsuleCastPoint[1] = CalcManager.PosRotation2D(capsuleCastPoint[1], CalcManager.mVector3Zero, CalcManager.mCalcFloat, CalcManager.AXIS.Y);

					// Both ends are pulled back 0.2 along the direction, because CapsuleCast does
					// not report colliders that already overlap its start.
					for (int j = 0; j < capsuleCastPoint.Length; j++) capsuleCastPoint[j] -= targetDir.normalized * 0.2f;

					// 消しゴムに対して当たり判定を行う
					if (Physics.CapsuleCast(transform.position + capsuleCastPoint[0], transform.position + capsuleCastPoint[1], 0.1f, targetDir, out checkData, checkDistance * 1.5f))
					{
						// The recorded distance is to the hit point on the eraser's surface, not
						// to its pivot.
						playerData.Add(new PlayerData(i, CalcManager.Length(transform.position, checkData.point)));
					}

					// 判定を行ったらもう一度非表示
					SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(i).gameObject.SetActive(false);
				}
			}
			// 当たり判定が取り終わったらプレイヤー表示
			for (int i = 0; i < SingletonCustom<Challenge_PlayerManager>.Instance.GetPlayerNum(); i++) SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(i).gameObject.SetActive(true);

			// 当たり判定に使った座標への距離を基に順位付けし、順位登録
			playerData.Sort(CompareByDistance);
			// Called in sorted order, nearest first.
			for (int i = 0; i < playerData.Count; i++) SingletonCustom<Challenge_StageManager>.Instance.SetPlayerRank(playerData[i].playerNo);

			SingletonCustom<Challenge_StageManager>.Instance.SetGameClear(true);
		}
	}

	/// <summary>
	/// Ascending by distance; equal distances compare as 0.
	/// </summary>
	static int CompareByDistance(PlayerData a, PlayerData b)
	{
		if (a.distance > b.distance) return 1;
		else if (a.distance < b.distance) return -1;
		else return 0;
	}

	private void OnDrawGizmos()
	{
		for (int i = 0; i < playerData.Count; i++)
		{
			switch (playerData[i].playerNo)
			{
				// Player numbers 0 to 3 get fixed colours, and any other number keeps the previous
				// colour.
				case 0:
					Gizmos.color = Color.green;
					break;
				case 1:
					Gizmos.color = Color.red;
					break;
				case 2:
					Gizmos.color = Color.blue;
					break;
				case 3:
					Gizmos.color = Color.yellow;
					break;
				default: break;
			}
			Gizmos.DrawWireSphere(transform.position, playerData[i].distance);
		}
	}
}
