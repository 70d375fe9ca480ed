using UnityEngine;

/// <summary>
/// 打ち上げ花火管理
/// Shoots up the fireworks under it for the time given, then lets them burn out.
/// </summary>
public class FireWorksManager : MonoBehaviour
{
	#region Field

	/// <summary>
	/// 打ち上げる残り時間
	/// </summary>
	private float mShootUpTime;

	#endregion


	#region Method

	void Update()
	{
		if (mShootUpTime <= 0.0f) return;
		mShootUpTime -= Time.deltaTime;
		if (mShootUpTime <= 0.0f)
		{
			foreach (ParticleSystem fireWork in GetComponentsInChildren<ParticleSystem>()) fireWork.loop = false;
		}
	}

	/// <summary>
	/// 打ち上げる時間の設定（その間、花火を繰り返し打ち上げる）
	/// </summary>
	public void SetShootUpTime(float _time)
	{
		mShootUpTime = _time;
		foreach (ParticleSystem fireWork in GetComponentsInChildren<ParticleSystem>())
		{
			fireWork.loop = true;
			fireWork.Play();
		}
	}

	#endregion
}
