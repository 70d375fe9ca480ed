/*
 * Each frame, while the stage is still running and the player is either stopped or on standby, the
 * stage checks an area on the desk. It returns early if any repel object is inside the area or any
 * fruit is outside it. Otherwise it marks the stage cleared. With both arrays empty, the stage
 * clears as soon as these state checks pass.
 */
using UnityEngine;

/// <summary>
/// ステージDropOtherThanFruitスクリプト.
/// </summary>
public class Stage_DropOtherThanFruit : MonoBehaviour
{
	// 退けるオブジェクト.
	[SerializeField, Header("退けるオブジェクト")]
	private Challenge_Object[] repelObjs;

	// 果物.
	[SerializeField, Header("果物")]
	private Challenge_Object[] fruit;

	// エリア.
	[SerializeField, Header("エリア")]
	private BoxCollider area;

	/// <summary>
	/// 更新処理.
	/// </summary>
	private void Update()
	{
		// ゲームが終了していたら処理しない.
		if (SingletonCustom<Challenge_StageManager>.Instance.IsGameClear() || 
			SingletonCustom<Challenge_StageManager>.Instance.IsGameFailed() || 
			SingletonCustom<Challenge_StageManager>.Instance.IsGameOnceFaile()) return;

		// プレイヤーが自由に動かせない状態であれば処理しない.
		if(!SingletonCustom<Challenge_PlayerManager>.Instance.IsPlayerStop(-1) &&
		   !SingletonCustom<Challenge_PlayerManager>.Instance.IsPlayerStandby()) return;

		// 退ける用のオブジェクト.
		for (int i = 0; i < repelObjs.Length; i++)
		{
			// エリア内にあるかチェック.
			// エリア内にあればクリア出来ない.
			if (CheckArea(repelObjs[i].transform.position)) return;
		}

		// 果物.
		for(int i=0; i < fruit.Length; i++) 
		{
			// エリア内にあるかチェック.
			if (!CheckArea(fruit[i].transform.position)) return;
		}

		// ゲームクリア.
		SingletonCustom<Challenge_StageManager>.Instance.SetGameClear(true);	
	}

	/// <summary>
	/// エリア内にいるかチェック.
	/// </summary>
	/// <param name="_pos">座標</param>
	/// <returns>エリア内にいたらtrue,エリア外にいたらfalse</returns>
	private bool CheckArea(Vector3 _pos)
	{
		// This tests x and z only, edges included, against a rectangle centred on this object's
		// position with the BoxCollider's size; height, the collider's center offset, rotation and
		// scale are ignored. Example: x 0 with size.x 2 accepts x from -1 to 1.
		return (_pos.x >= transform.position.x - area.size.x * 0.5f && _pos.x <= transform.position.x + area.size.x * 0.5f) &&
			    (_pos.z >= transform.position.z - area.size.z * 0.5f && _pos.z <= transform.position.z + area.size.z * 0.5f) ;
	}
}
