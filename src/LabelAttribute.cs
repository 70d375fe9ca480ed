using UnityEngine;

/// <summary>
/// インスペクターに日本語のラベルを表示する属性（エディタ専用、実行時の意味はない）
/// </summary>
public class LabelAttribute : PropertyAttribute
{
	/// <summary>
	/// 表示ラベル
	/// </summary>
	public readonly string mLabel;

	public LabelAttribute(string _label)
	{
		mLabel = _label;
	}
}
