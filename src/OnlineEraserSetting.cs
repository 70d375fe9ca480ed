/// <summary>
/// オンライン用消しゴム設定
/// One row per eraser, in eraser number order, with the thumbnail sprite names of its colours in
/// GameSaveData.ERASER_COLOR_TYPE order. OnlineSelectList draws erasers up to 160 from the first
/// thumbnail collection and the later ones from the second.
/// </summary>
public static class OnlineEraserSetting
{
	#region Class

	/// <summary>
	/// 消しゴム1つ分の設定
	/// </summary>
	public class EraserData
	{
		public string[] image_name;
	}

	#endregion


	#region Const Define

	/// <summary>
	/// 消しゴムの数（GlobalEraserManager と同じ）
	/// </summary>
	private const int ERASER_NUM = 180;

	#endregion


	#region Field

	/// <summary>
	/// 消しゴムのテーブル
	/// </summary>
	public static readonly EraserData[] EraserTable = CreateTable();

	#endregion


	#region Method

	private static EraserData[] CreateTable()
	{
		EraserData[] table = new EraserData[ERASER_NUM];
		for (int i = 0; i < table.Length; i++)
		{
			string name = "eraser_thumbnail_" + i.ToString("000");
			table[i] = new EraserData { image_name = new string[] { name, name + "_color1" } };
		}
		return table;
	}

	#endregion
}
