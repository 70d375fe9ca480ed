using System.Globalization;
using UnityEngine;

/// <summary>
/// カスタム消しゴムのデータ管理
/// Each custom eraser (numbered from ERASER_FIRST_NO) is saved as one string: the eraser's colour
/// number, size and centre, then one part per object, each "objNo,x,y,z,rotNo,standNo,reverseNo,
/// scaleNo", all separated by '/'. An eraser never made is an empty string.
/// </summary>
public class CustomDataManager
{
	#region Class

	/// <summary>
	/// カスタム消しゴム1つ分のデータ
	/// </summary>
	public class CustomEraserData
	{
		public CustomObjData[] objData;
		public Vector2 centerPos;
		public int colorNo;
		public float eraserSize;
	}

	/// <summary>
	/// 配置したオブジェクト1つ分のデータ
	/// </summary>
	public class CustomObjData
	{
		public int objNo;
		public Vector3 localPos;
		public int rotNo;
		public int standNo;
		public int reverseNo;
		public int scaleNo;
	}

	#endregion


	#region Const Define

	/// <summary>
	/// カスタム消しゴムの最初の番号（通常の消しゴムの番号の後）
	/// </summary>
	public const int ERASER_FIRST_NO = 1000;

	private const string PREF_CUSTOM_ERASER_DATA = "PREF_CUSTOM_ERASER_DATA_";

	#endregion


	#region Method

	/// <summary>
	/// 保存されたカスタム消しゴムのデータの取得（未作成は空文字）
	/// </summary>
	public static string GetCustomEraserData(int _eraserNo)
	{
		return PlayerPrefs.GetString(PREF_CUSTOM_ERASER_DATA + _eraserNo, string.Empty);
	}

	/// <summary>
	/// 保存形式からデータへの変換（空文字はオブジェクト無し）
	/// </summary>
	public static CustomEraserData ConvertCustomEraserData(string _data)
	{
		CustomEraserData data = new CustomEraserData();
		if (string.IsNullOrEmpty(_data))
		{
			return data;
		}
		string[] parts = _data.Split('/');
		string[] head = parts[0].Split(',');
		data.colorNo = int.Parse(head[0], CultureInfo.InvariantCulture);
		data.eraserSize = float.Parse(head[1], CultureInfo.InvariantCulture);
		data.centerPos = new Vector2(float.Parse(head[2], CultureInfo.InvariantCulture), float.Parse(head[3], CultureInfo.InvariantCulture));
		data.objData = new CustomObjData[parts.Length - 1];
		for (int i = 0; i < data.objData.Length; i++)
		{
			string[] v = parts[i + 1].Split(',');
			data.objData[i] = new CustomObjData
			{
				objNo = int.Parse(v[0], CultureInfo.InvariantCulture),
				localPos = new Vector3(float.Parse(v[1], CultureInfo.InvariantCulture), float.Parse(v[2], CultureInfo.InvariantCulture), float.Parse(v[3], CultureInfo.InvariantCulture)),
				rotNo = int.Parse(v[4], CultureInfo.InvariantCulture),
				standNo = int.Parse(v[5], CultureInfo.InvariantCulture),
				reverseNo = int.Parse(v[6], CultureInfo.InvariantCulture),
				scaleNo = int.Parse(v[7], CultureInfo.InvariantCulture),
			};
		}
		return data;
	}

	#endregion
}
