/*
 * Once players, stage objects and stock are all stopped or used up, ranks the rolling objects by
 * how far each lies along -z from this object. Erasers, listed obstacles and all rolling objects
 * are hidden, then each rolling object is shown alone and a capsule is cast backwards at its x.
 * The hit distances are sorted shortest first and registered as ranks. Everything is then shown
 * again and the stage cleared, with each rolling object's array index used as the player number.
 */
using UnityEngine;
using System.Collections.Generic;

public class Stage_RollingObject : MonoBehaviour
{
	// オブジェクト格納
	[SerializeField, Header("転がすオブジェクト")]
	private Challenge_Object[] rollingObj;

	// 計測時は非表示
	[SerializeField, Header("判定時に非表示にするオブジェクト")]
	private GameObject[] invisibleObjWhenCheck;


	private RaycastHit checkData;

	// 計測した距離を持つデータ
	public class ObjData
	{
		public int playerNo;
		public float distance;

		public ObjData(int _playerNo, float _distance)
		{
			playerNo = _playerNo;
			distance = _distance;
		}
	}
	List<ObjData> objData = new List<ObjData>();


	void Update()
	{
		// ゲームクリア・ゲーム失敗・失敗時（１回）のうちどれか一つでも成立していたらＵｐｄｅ以降の処理を行わない
		if (SingletonCustom<Challenge_StageManager>.Instance.IsGameClear() || SingletonCustom<Challenge_StageManager>.Instance.IsGameFailed() || SingletonCustom<Challenge_StageManager>.Instance.IsGameOnceFaile()) return;

		if (SingletonCustom<Challenge_PlayerManager>.Instance.IsPlayerMoveStop(-1) && SingletonCustom<Challenge_StageManager>.Instance.IsAllStop() && SingletonCustom<Challenge_PlayerManager>.Instance.IsNoneStock(-1))
		{
			for (int i = 0; i < invisibleObjWhenCheck.Length; i++) invisibleObjWhenCheck[i].gameObject.SetActive(false);
			for (int i = 0; i < SingletonCustom<Challenge_PlayerManager>.Instance.GetPlayerNum(); i++) SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(i).gameObject.SetActive(false);
			// Everything is hidden so that each cast can only meet the one object shown for it, or
			// other scene geometry.
			for (int i = 0; i < rollingObj.Length; i++) rollingObj[i].gameObject.SetActive(false);
			for (int i = 0; i < rollingObj.Length; i++)
			{
				// 判定前にオブジェクト表示
				rollingObj[i].gameObject.SetActive(true);

				// オブジェクト配置（オブジェクトの設置されているラインの上のX座標）
				CalcManager.mCalcVector3 = transform.position;
				// The cast line keeps this object's y and z and moves to the rolling object's x.
				CalcManager.mCalcVector3.x = rollingObj[i].transform.position.x;
				// The capsule spans 1 unit either side in x, with a radius of 0.99 of this
				// object's local y (0.5 gives 0.495), swept 20 units along -z. An object the cast
				// misses gets no rank.
				if (Physics.CapsuleCast(CalcManager.mCalcVector3 + Vector3.left, CalcManager.mCalcVector3 + Vector3.right, transform.localPosition.y * 0.99f, Vector3.back, out checkData, 20))
				{
					Debug.Log("No." + i + " : " + checkData.collider.name + "までの距離 : " + checkData.distance);
					// Index i stands for the player number when ranks are registered.
					objData.Add(new ObjData(i, checkData.distance));
				}
				// 判定後にオブジェクト非表示
				rollingObj[i].gameObject.SetActive(false);
			}

			// 当たり判定に使った座標への距離を基に順位付けし、順位登録
			objData.Sort(CompareByDistance);
			// Shortest distance first.
			for (int i = 0; i < objData.Count; i++) SingletonCustom<Challenge_StageManager>.Instance.SetPlayerRank(objData[i].playerNo);

			for (int i = 0; i < invisibleObjWhenCheck.Length; i++) invisibleObjWhenCheck[i].gameObject.SetActive(true);
			for (int i = 0; i < SingletonCustom<Challenge_PlayerManager>.Instance.GetPlayerNum(); i++) SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser(i).gameObject.SetActive(true);
			// Every rolling object is set active, whatever its state was before the check.
			for (int i = 0; i < rollingObj.Length; i++) rollingObj[i].gameObject.SetActive(true);

			SingletonCustom<Challenge_StageManager>.Instance.SetGameClear(true);
		}
	}

	/// <summary>
	/// Ascending by distance; ties compare as 0.
	/// </summary>
	int CompareByDistance(ObjData a, ObjData b)
	{
		if (a.distance > b.distance) return 1;
		else if (a.distance < b.distance) return -1;
		else return 0;
	}

	private void OnDrawGizmos()
	{
		for (int i = 0; i < objData.Count; i++)
		{
			switch (objData[i].playerNo)
			{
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
			Gizmos.DrawWireSphere(transform.position, objData[i].distance);
		}
	}
}
