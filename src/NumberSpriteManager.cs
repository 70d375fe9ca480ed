using UnityEngine;

/// <summary>
/// 数字スプライトの表示管理
/// Shows a number as digit sprites; the digits shown are kept as text.
/// </summary>
public class NumberSpriteManager : MonoBehaviour
{
	#region Enum

	/// <summary>
	/// フォントの種類（MAXは現在のフォントのまま）
	/// </summary>
	public enum FONT_TYPE
	{
		NORMAL,
		MAX,
	}

	#endregion


	#region Field

	/// <summary>
	/// 表示中の数字
	/// </summary>
	private string mNumber = string.Empty;

	#endregion


	#region Method

	/// <summary>
	/// 数字の設定（文字間隔が負なら現在のまま）
	/// </summary>
	public void SetNumber(string _number, float _interval = -1.0f, FONT_TYPE _font = FONT_TYPE.MAX)
	{
		mNumber = _number;
	}

	#endregion
}
