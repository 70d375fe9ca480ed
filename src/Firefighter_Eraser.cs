using UnityEngine;
using RMC.EventTrigger;

public class Firefighter_Eraser : MonoBehaviour {

	/// <summary>
	/// 火エフェクト.
	/// </summary>
	[SerializeField,Header("火エフェクト")]
	private ParticleSystem fireEffect;

	/// <summary>
	/// 当たり判定.
	/// </summary>
	public void OnCollisionEnter(Collision _col){

		//プレイヤーと当たったら炎消化.
		if (_col.gameObject.tag == Challenge_Data.TAG_PLAYER) {
			// Turning loop off marks the fire as out; the current particles play through rather
			// than stopping at once.
			fireEffect.loop = false;
		}
	}

	/// <summary>
	/// 燃えているか.
	/// </summary>
	public bool IsBurning(){

		// Burning state is read straight from the effect's loop flag, so nothing else may change
		// that flag.
		return fireEffect.loop;
	}
}
