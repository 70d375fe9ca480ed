using UnityEngine;

/// <summary>
/// 通信中ダイアログ
/// </summary>
public class OnlineAccessDialog : MonoBehaviour
{
	/// <summary>
	/// 表示
	/// </summary>
	public void Show(bool _isBack, bool _isAnimation)
	{
		gameObject.SetActive(true);
		Debug.Log("[dialog] OnlineAccessDialog");
	}

	/// <summary>
	/// 非表示
	/// </summary>
	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
