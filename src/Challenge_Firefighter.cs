/*
 * Each frame counts the fire sources whose effect still loops, which Firefighter_Eraser turns off
 * when the player touches one. It clears the stage once none burn and the player's eraser has
 * stopped.
 */
using UnityEngine;
using RMC.EventTrigger;

public class Challenge_Firefighter : MonoBehaviour {

	/// <summary>
	/// 炎の数.
	/// </summary>
	private int fireNum;

	/// <summary>
	/// 火元.
	/// </summary>
	[SerializeField, Header("火の元")]
	private Firefighter_Eraser[] burnningObj;

	void Update () {

		fireNum = 0;

		//燃えているオブジェクトをカウントする.
		for (int i = 0; i < burnningObj.Length; i++) {
			if(burnningObj[i].IsBurning()){

				fireNum++;
			}
		}

		//プレイヤー停止状態で炎残りゼロならクリア.
		if(SingletonCustom<Challenge_PlayerManager>.Instance.IsPlayerStop(-1,false)&&fireNum==0){

			SingletonCustom<Challenge_StageManager>.Instance.SetGameClear (true);
		}
	}
}
