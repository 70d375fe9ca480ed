using UnityEngine;

/// <summary>
/// シングルトン基底クラス
/// Instance finds the live T in the scene, or makes it on a new GameObject when there is none.
/// </summary>
public class SingletonCustom<T> : MonoBehaviour where T : MonoBehaviour
{
	#region Field

	/// <summary>
	/// インスタンス
	/// </summary>
	private static T mInstance;

	#endregion


	#region Property

	/// <summary>
	/// インスタンスの取得
	/// </summary>
	public static T Instance
	{
		get
		{
			if (mInstance == null)
			{
				mInstance = (T)FindObjectOfType(typeof(T));
				if (mInstance == null)
				{
					mInstance = new GameObject(typeof(T).Name).AddComponent<T>();
				}
			}
			return mInstance;
		}
	}

	#endregion
}
