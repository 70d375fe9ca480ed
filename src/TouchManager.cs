using UnityEngine;

/// <summary>
/// タッチ管理
/// Reads touch 0 (the mouse's left button and position) once a frame, when first asked: held, gone
/// down this frame, and how far it moved since the frame before. A hit check casts a ray from the
/// touch point into the screen (+Z), as the orthographic UI camera at one unit a pixel sees it.
/// </summary>
public class TouchManager : SingletonCustom<TouchManager>
{
	#region Const Define

	/// <summary>
	/// 当たり判定のレイの長さ
	/// </summary>
	private const float RAY_LENGTH = 10000.0f;

	#endregion


	#region Field

	/// <summary>
	/// 入力を読んだフレーム
	/// </summary>
	private int mReadFrame = -1;

	/// <summary>
	/// タッチ中フラグ、タッチした瞬間フラグ
	/// </summary>
	private bool mTouchFlg;
	private bool mTouchDownFlg;

	/// <summary>
	/// タッチ位置と前フレームからの移動量
	/// </summary>
	private Vector3 mTouchPos;
	private Vector3 mDeltaPos;

	#endregion


	#region Method

	/// <summary>
	/// このフレームの入力を読む（1フレームに1回）
	/// </summary>
	private void ReadTouch()
	{
		if (mReadFrame == Time.frameCount)
		{
			return;
		}
		mReadFrame = Time.frameCount;
		bool wasTouch = mTouchFlg;
		mTouchFlg = Input.GetMouseButton(0);
		mTouchDownFlg = Input.GetMouseButtonDown(0);
		mDeltaPos = (wasTouch && mTouchFlg && !mTouchDownFlg) ? Input.mousePosition - mTouchPos : Vector3.zero;
		mTouchPos = Input.mousePosition;
	}

	/// <summary>
	/// タッチ中か
	/// </summary>
	public bool TouchFlg(int _touchNo)
	{
		ReadTouch();
		return _touchNo == 0 && mTouchFlg;
	}

	/// <summary>
	/// タッチした瞬間か
	/// </summary>
	public bool CheckTouchDown(int _touchNo)
	{
		ReadTouch();
		return _touchNo == 0 && mTouchDownFlg;
	}

	/// <summary>
	/// 前フレームからのタッチ位置の移動量
	/// </summary>
	public Vector3 GetMouseDeltaPos()
	{
		ReadTouch();
		return mDeltaPos;
	}

	/// <summary>
	/// タッチ位置にオブジェクトがあるか（手前にある別のコライダーに遮られたらfalse）
	/// </summary>
	public bool CheckHitObject(GameObject _obj, int _touchNo = 0)
	{
		RaycastHit hit;
		if (!TouchFlg(_touchNo) || _obj == null)
		{
			return false;
		}
		return Physics.Raycast(new Vector3(mTouchPos.x, mTouchPos.y, -RAY_LENGTH * 0.5f), Vector3.forward, out hit, RAY_LENGTH) && hit.collider.gameObject == _obj;
	}

	#endregion
}
