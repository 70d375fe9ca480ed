using UnityEngine;

/// <summary>
/// 消しゴム全体の管理
/// </summary>
public class GlobalEraserManager : SingletonCustom<GlobalEraserManager>
{
	#region Const Define

	/// <summary>
	/// 消しゴムの数（PuckStatusManagerの性能表の行数）
	/// </summary>
	private const int ERASER_MAX_NUM = 182;

	#endregion


	#region Method

	/// <summary>
	/// 消しゴムの数の取得
	/// </summary>
	public int GetEraserMaxNum()
	{
		return ERASER_MAX_NUM;
	}

	#endregion
}
