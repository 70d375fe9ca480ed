/// <summary>
/// カスタム消しゴムの配置グリッドの定義
/// </summary>
public class CustomGridManager
{
	#region Const Define

	/// <summary>
	/// グリッド全体の大きさ
	/// </summary>
	public const float TOTAL_GRID_SIZE = 5.0f;

	/// <summary>
	/// 横方向のグリッド数
	/// </summary>
	public const int MAX_GRID_NUM_X = 5;

	#endregion
}
