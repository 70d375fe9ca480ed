/*
 * Once the stage manager reports everything stopped, tests spheres around this object, either when
 * IsPlayerStop(-1, false) holds or every CHECK_INTERVAL seconds, and clears the stage if any
 * sphere holds no collider on the target layer.
 */
using UnityEngine;

public class Challenge_ObjCheck : MonoBehaviour
{
	[System.Serializable]
	public struct ChechData
	{
		public Vector3 pos;
		public float radius;
	}
	[HeaderAttribute("確認座標情報")]
	[SerializeField] private ChechData[] chechData;

	[HeaderAttribute("確認インターバル")]
	[SerializeField]
	private float CHECK_INTERVAL = 0.2f;					//ターゲットが確認される時間
	
	[HeaderAttribute("消しゴムが停止時に確認")][SerializeField]
	private bool CHECK_ERASER_STOP = false;
	[HeaderAttribute("常に確認")][SerializeField]
	private bool CHECK_STAY = false;						//停止中、常に確認する
	
	private float checkInterval;
	private RaycastHit checkHit;
	
	public void Update()
	{
		if (! SingletonCustom<Challenge_StageManager>.Instance.IsAllStop())
		return;
		
		if (CHECK_ERASER_STOP)
		{
			if (SingletonCustom<Challenge_PlayerManager>.Instance.IsPlayerStop(-1, false))
			{
				if (CheckHit())
				{
					SingletonCustom<Challenge_StageManager>.Instance.SetGameClear(true);
				}
			}
		}
		else if (CHECK_STAY)
		{
			// checkInterval starts at zero, so the first test runs on the first frame after
			// everything stops.
			checkInterval -= Time.deltaTime;
			
			if (checkInterval <= 0.0f)
			{
				checkInterval = CHECK_INTERVAL;
				if (CheckHit())
				{
					SingletonCustom<Challenge_StageManager>.Instance.SetGameClear(true);
				}
			}
		}
	}
	
	private bool CheckHit()
	{
		for (var i = 0; i < chechData.Length; ++i)
		{
			// Offsets are added in world axes and do not turn with the object; the first empty
			// sphere returns true, and an empty chechData returns false.
			if (!Physics.CheckSphere(transform.position + chechData[i].pos, chechData[i].radius, 
				1 << Define.LAYER_TARGET_OBJ))
			{
				return true;
			}
		}
		
		return false;
	}
	
	private void OnDrawGizmos()
	{
		if (chechData != null)
		{
			for (var i = 0; i < chechData.Length; ++i)
			{
				Gizmos.DrawWireSphere(transform.position + chechData[i].pos, chechData[i].radius);
			}
		}
	}
}
