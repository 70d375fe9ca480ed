using UnityEngine;

/// <summary>
/// おめかし消しゴムモードのステージ1つ分
/// Its start and end anchors mark where the course enters and leaves it.
/// </summary>
public class GoEraserStageObject : MonoBehaviour
{
	#region Enum

	/// <summary>
	/// ステージの種類
	/// </summary>
	public enum STAGE_TYPE
	{
		NORMAL,
		BETWEEN,
	}

	#endregion


	#region Field

	/// <summary>
	/// ステージの始点と終点
	/// </summary>
	[SerializeField]
	private Transform mStartAnchor;
	[SerializeField]
	private Transform mEndAnchor;

	/// <summary>
	/// ステージ番号と種類
	/// </summary>
	private int mStageNo;
	private STAGE_TYPE mStageType;

	#endregion


	#region Method

	public void SetStageNo(int _no)
	{
		mStageNo = _no;
	}

	public void SetStageType(STAGE_TYPE _type)
	{
		mStageType = _type;
	}

	public Transform GetStartAnchor()
	{
		return mStartAnchor;
	}

	public Transform GetEndAnchor()
	{
		return mEndAnchor;
	}

	#endregion
}
