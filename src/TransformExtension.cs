/*
 * Extension methods on Transform that set or add to one or all axes of the world position, local
 * position, Euler angles and local scale, plus a read of the world rotation folded into 0 to 360
 * degrees. Each single-axis method reads the vector, changes one component and writes the whole
 * vector back, because the property hands out a copy of a Vector3 struct. No state is kept, so
 * calls can come in any order.
 */
using UnityEngine;

/// <summary>
/// Transformの拡張メソッド
/// </summary>
public static class TransformExtension
{
	#region Method

	/// <summary>
	/// positionを設定
	/// </summary>
	public static void SetPosition(this Transform _transform, float _x, float _y, float _z)
	{
		// The value is in world space, so the local position it leaves behind depends on the
		// parent's position, rotation and scale.
		_transform.position = new Vector3(_x, _y, _z);
	}

	/// <summary>
	/// positionに加算
	/// </summary>
	public static void AddPosition(this Transform _transform, float _x, float _y, float _z)
	{
		// The offset is along world axes: under a parent turned 90 degrees about Z, AddPosition(1,
		// 0, 0) still moves the object along world X.
		_transform.position += new Vector3(_x, _y, _z);
	}

	/// <summary>
	/// positionのXを設定
	/// </summary>
	public static void SetPositionX(this Transform _transform, float _x)
	{
		// v is a copy, so the write-back on the next lines is what actually moves the Transform.
		Vector3 v = _transform.position;
		v.x = _x;
		_transform.position = v;
	}

	/// <summary>
	/// positionのYを設定
	/// </summary>
	public static void SetPositionY(this Transform _transform, float _y)
	{
		Vector3 v = _transform.position;
		v.y = _y;
		_transform.position = v;
	}

	/// <summary>
	/// localPositionを設定
	/// </summary>
	public static void SetLocalPosition(this Transform _transform, float _x, float _y, float _z)
	{
		_transform.localPosition = new Vector3(_x, _y, _z);
	}

	/// <summary>
	/// localPositionのXを設定
	/// </summary>
	public static void SetLocalPositionX(this Transform _transform, float _x)
	{
		Vector3 v = _transform.localPosition;
		v.x = _x;
		_transform.localPosition = v;
	}

	/// <summary>
	/// localPositionのYを設定
	/// </summary>
	public static void SetLocalPositionY(this Transform _transform, float _y)
	{
		Vector3 v = _transform.localPosition;
		v.y = _y;
		_transform.localPosition = v;
	}

	/// <summary>
	/// localPositionのZを設定
	/// </summary>
	public static void SetLocalPositionZ(this Transform _transform, float _z)
	{
		Vector3 v = _transform.localPosition;
		v.z = _z;
		_transform.localPosition = v;
	}

	/// <summary>
	/// localPositionのXに加算
	/// </summary>
	public static void AddLocalPositionX(this Transform _transform, float _x)
	{
		Vector3 v = _transform.localPosition;
		v.x += _x;
		_transform.localPosition = v;
	}

	/// <summary>
	/// localPositionのYに加算
	/// </summary>
	public static void AddLocalPositionY(this Transform _transform, float _y)
	{
		Vector3 v = _transform.localPosition;
		v.y += _y;
		_transform.localPosition = v;
	}

	/// <summary>
	/// localPositionのZに加算
	/// </summary>
	public static void AddLocalPositionZ(this Transform _transform, float _z)
	{
		Vector3 v = _transform.localPosition;
		v.z += _z;
		_transform.localPosition = v;
	}

	/// <summary>
	/// eulerAnglesを設定
	/// </summary>
	public static void SetEulerAngles(this Transform _transform, float _x, float _y, float _z)
	{
		_transform.eulerAngles = new Vector3(_x, _y, _z);
	}

	/// <summary>
	/// localEulerAnglesのXを設定
	/// </summary>
	public static void SetLocalEulerAnglesX(this Transform _transform, float _x)
	{
		// The other two angles are the ones Unity derives from the rotation. They may differ from
		// the values last assigned while still describing the same rotation.
		Vector3 v = _transform.localEulerAngles;
		v.x = _x;
		_transform.localEulerAngles = v;
	}

	/// <summary>
	/// localEulerAnglesのYを設定
	/// </summary>
	public static void SetLocalEulerAnglesY(this Transform _transform, float _y)
	{
		Vector3 v = _transform.localEulerAngles;
		v.y = _y;
		_transform.localEulerAngles = v;
	}

	/// <summary>
	/// localEulerAnglesのZを設定
	/// </summary>
	public static void SetLocalEulerAnglesZ(this Transform _transform, float _z)
	{
		Vector3 v = _transform.localEulerAngles;
		v.z = _z;
		_transform.localEulerAngles = v;
	}

	/// <summary>
	/// localEulerAnglesのXに加算
	/// </summary>
	public static void AddLocalEulerAnglesX(this Transform _transform, float _x)
	{
		// The sum is not wrapped: 350 + 20 assigns 370, which reads back as 10 once Unity rebuilds
		// the rotation.
		Vector3 v = _transform.localEulerAngles;
		v.x += _x;
		_transform.localEulerAngles = v;
	}

	/// <summary>
	/// localEulerAnglesのYに加算
	/// </summary>
	public static void AddLocalEulerAnglesY(this Transform _transform, float _y)
	{
		Vector3 v = _transform.localEulerAngles;
		v.y += _y;
		_transform.localEulerAngles = v;
	}

	/// <summary>
	/// localEulerAnglesのZに加算
	/// </summary>
	public static void AddLocalEulerAnglesZ(this Transform _transform, float _z)
	{
		Vector3 v = _transform.localEulerAngles;
		v.z += _z;
		_transform.localEulerAngles = v;
	}

	/// <summary>
	/// localScaleを設定
	/// </summary>
	public static void SetLocalScale(this Transform _transform, float _x, float _y, float _z)
	{
		_transform.localScale = new Vector3(_x, _y, _z);
	}

	/// <summary>
	/// localScaleに加算
	/// </summary>
	public static void AddLocalScale(this Transform _transform, float _x, float _y, float _z)
	{
		// The addition is per component, so negative amounts can push an axis past zero and mirror
		// the object.
		_transform.localScale += new Vector3(_x, _y, _z);
	}

	/// <summary>
	/// 回転角度を0～360度の範囲で取得（負の角度は360度を足した値）
	/// </summary>
	public static Vector3 GetNegativeNumberRotation(this Transform _transform)
	{
		Vector3 angle = _transform.eulerAngles;
		// Repeat maps -30 to 330 and 360 to 0, so each axis ends in [0, 360).
		angle.x = Mathf.Repeat(angle.x, 360.0f);
		angle.y = Mathf.Repeat(angle.y, 360.0f);
		angle.z = Mathf.Repeat(angle.z, 360.0f);
		return angle;
	}

	#endregion
}
