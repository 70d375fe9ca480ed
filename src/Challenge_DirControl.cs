using UnityEngine;

/// <summary>
/// Turns the object to face the way it moved this frame on the desk plane, so an object carried
/// along a path looks ahead; disabling it leaves the facing to physics.
/// </summary>
public class Challenge_DirControl : MonoBehaviour
{
	// 前回の座標
	private Vector3 mPrevPos;

	private void Start()
	{
		mPrevPos = transform.position;
	}

	private void Update()
	{
		CalcManager.mCalcVector3 = transform.position - mPrevPos;
		CalcManager.mCalcVector3.y = 0.0f;
		mPrevPos = transform.position;

		// 動いていなければ向きを変えない
		if (CalcManager.mCalcVector3.sqrMagnitude > 0.0f)
		{
			transform.rotation = Quaternion.LookRotation(CalcManager.mCalcVector3);
		}
	}
}
