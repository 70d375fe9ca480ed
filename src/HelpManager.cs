using UnityEngine;

/// <summary>
/// ヘルプのページ一覧
/// </summary>
public class HelpManager : MonoBehaviour
{
	/// <summary>
	/// ヘルプのページ
	/// </summary>
	[SerializeField]
	private GameObject[] mHelpList;

	/// <summary>
	/// ページ一覧の取得
	/// </summary>
	public GameObject[] GetHelpList()
	{
		return mHelpList;
	}
}
