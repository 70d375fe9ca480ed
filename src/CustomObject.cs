using UnityEngine;

/// <summary>
/// カスタム消しゴムの部品
/// One part that a custom eraser is built from, as its prefab sets it: how many grid elements the
/// shape spans on each axis and how much one scale step grows it, whether a stood part is moved down
/// half a cell, and the renderers that take the eraser's colour number (0 keeps the part's own).
/// </summary>
public class CustomObject : MonoBehaviour
{
	#region Field

	/// <summary>
	/// 図形の要素数（0の軸は拡大しない）
	/// </summary>
	[SerializeField]
	private Vector3 ELEMENT_NUM = Vector3.one;

	/// <summary>
	/// 拡大1段階の倍率
	/// </summary>
	[SerializeField]
	private Vector3 SCALE_RATIO = Vector3.one;

	/// <summary>
	/// 立てた時にオフセットが必要か
	/// </summary>
	[SerializeField]
	private bool STAND_OFFSET;

	/// <summary>
	/// 色を変える部分と色番号ごとの色
	/// </summary>
	[SerializeField]
	private Renderer[] mColorRenderer;
	[SerializeField]
	private Color[] COLOR_TABLE;

	#endregion


	#region Method

	public Vector3 GetElementNum()
	{
		return ELEMENT_NUM;
	}

	public Vector3 GetScaleRatio()
	{
		return SCALE_RATIO;
	}

	public bool IsStandOffset()
	{
		return STAND_OFFSET;
	}

	/// <summary>
	/// 色番号の色に変更
	/// </summary>
	public void ChangeColor(int _colorNo)
	{
		for (int i = 0; i < mColorRenderer.Length; i++)
		{
			mColorRenderer[i].material.color = COLOR_TABLE[_colorNo];
		}
	}

	#endregion
}
