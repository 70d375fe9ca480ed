/*
 * Static helpers for distance, inclusive range checks and rotating a point about a center, plus
 * static scratch fields that callers overwrite freely, so a value left in them lasts only until
 * the next writer.
 */
using UnityEngine;

/// <summary>
/// 計算用の共通処理と作業用変数
/// </summary>
public static class CalcManager
{
	#region Enum

	/// <summary>
	/// 回転軸
	/// </summary>
	public enum AXIS
	{
		X,
		Y,
		Z,
	}

	#endregion


	#region Field

	/// <summary>
	/// 作業用変数
	/// </summary>
	public static Vector3 mCalcVector3;
	public static float mCalcFloat;
	public static int mCalcInt;

	/// <summary>
	/// ゼロベクトル
	/// </summary>
	public static Vector3 mVector3Zero = Vector3.zero;

	#endregion


	#region Method

	/// <summary>
	/// 二点間の距離
	/// </summary>
	public static float Length(Vector3 _pos1, Vector3 _pos2)
	{
		return Vector3.Distance(_pos1, _pos2);
	}

	/// <summary>
	/// 値が基準値から範囲内にあるか（範囲の端を含む）
	/// </summary>
	public static bool ChackRange(float _value, float _standard, float _range)
	{
		// The range is inclusive: value 3, standard 5, range 2 gives |3 - 5| = 2 <= 2, so true.
		return Mathf.Abs(_value - _standard) <= _range;
	}

	/// <summary>
	/// 中心点を軸に座標を回転（角度は度）
	/// </summary>
	public static Vector3 PosRotation2D(Vector3 _pos, Vector3 _center, float _angle, AXIS _axis)
	{
		// Any value other than X or Y, that is Z, rotates about Vector3.forward.
		Vector3 axis = _axis == AXIS.X ? Vector3.right : (_axis == AXIS.Y ? Vector3.up : Vector3.forward);
		return _center + Quaternion.AngleAxis(_angle, axis) * (_pos - _center);
	}

	#endregion
}
