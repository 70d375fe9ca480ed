using UnityEngine;

/// <summary>
/// コンティニューダイアログ
/// </summary>
public class ContinueDialog : MonoBehaviour
{
	/// <summary>
	/// 表示
	/// </summary>
	public void Show()
	{
		gameObject.SetActive(true);
		Debug.Log("[dialog] ContinueDialog");
	}
}
