using UnityEngine;

/// <summary>
/// 敵の戦闘機
/// The fighter to shoot down: a stage object of its own, destroyed once it has dropped off the
/// desk. From then on PlayerJet no longer crashes.
/// </summary>
public class EnemyJet : MonoBehaviour
{
	#region Field

	/// <summary>
	/// 戦闘機のオブジェクト
	/// </summary>
	private Challenge_Object mObj;

	#endregion


	#region Method

	void Awake()
	{
		mObj = GetComponent<Challenge_Object>();
	}

	/// <summary>
	/// 撃墜されたか
	/// </summary>
	public bool IsDestroyEnemy()
	{
		return mObj.IsDrop();
	}

	#endregion
}
