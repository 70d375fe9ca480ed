using System.Globalization;
using UnityEngine;

/// <summary>
/// セーブデータ（全てPlayerPrefsに保存）
/// Points, eraser unlocks by colour, the Round1 flags, the stage and endless records and the
/// go-eraser best time.
/// </summary>
public static class GameSaveData
{
	#region Enum

	/// <summary>
	/// 消しゴムの色の種類
	/// </summary>
	public enum ERASER_COLOR_TYPE
	{
		NORMAL,
		COLOR1,
	}

	#endregion


	#region pref_key
	private const string PREF_ERASER_POINT = "PREF_ERASER_POINT";
	private const string PREF_ERASER_UNLOCK = "PREF_ERASER_UNLOCK_";
	private const string PREF_ROUND1_HOLDING = "PREF_ROUND1_HOLDING";
	private const string PREF_ROUND1_ENTRY = "PREF_ROUND1_ENTRY";
	private const string PREF_STAGE_DATA = "PREF_STAGE_DATA_";
	private const string PREF_ENDLESS_CLEAR_DATA = "PREF_ENDLESS_CLEAR_DATA";
	private const string PREF_GO_ERASER_BEST_TIME = "PREF_GO_ERASER_BEST_TIME";
	#endregion


	#region Point

	/// <summary>
	/// ポイントの取得
	/// </summary>
	public static int GetEraserPoint()
	{
		return PlayerPrefs.GetInt(PREF_ERASER_POINT, 0);
	}

	/// <summary>
	/// ポイントの加算
	/// </summary>
	public static void AddEraserPoint(int _point)
	{
		PlayerPrefs.SetInt(PREF_ERASER_POINT, GetEraserPoint() + _point);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// ポイントの消費（足りるかどうかは呼び出し側で確認する）
	/// </summary>
	public static void ReduceEraserPoint(int _point)
	{
		PlayerPrefs.SetInt(PREF_ERASER_POINT, GetEraserPoint() - _point);
		PlayerPrefs.Save();
	}

	#endregion


	#region Eraser

	/// <summary>
	/// 消しゴムの解放
	/// </summary>
	public static void OpenEraser(int _eraserNo, ERASER_COLOR_TYPE _color)
	{
		PlayerPrefs.SetInt(PREF_ERASER_UNLOCK + _color + "_" + _eraserNo, 1);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// 消しゴムが解放済みか
	/// </summary>
	public static bool IsEraserUnlock(int _eraserNo, ERASER_COLOR_TYPE _color)
	{
		return PlayerPrefs.GetInt(PREF_ERASER_UNLOCK + _color + "_" + _eraserNo, 0) == 1;
	}

	#endregion


	#region Round1

	/// <summary>
	/// ラウンドワン大会開催中フラグ
	/// </summary>
	public static void SetRound1Holding(bool _flg)
	{
		PlayerPrefs.SetInt(PREF_ROUND1_HOLDING, _flg ? 1 : 0);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// ラウンドワン大会参加中フラグ
	/// </summary>
	public static void SetRound1Entry(bool _flg)
	{
		PlayerPrefs.SetInt(PREF_ROUND1_ENTRY, _flg ? 1 : 0);
		PlayerPrefs.Save();
	}

	#endregion


	#region Stage

	/// <summary>
	/// ステージデータの読み込み
	/// </summary>
	public static int LoadStageData(int _setNo, int _stageNo)
	{
		return PlayerPrefs.GetInt(PREF_STAGE_DATA + _setNo + "_" + _stageNo, 0);
	}

	/// <summary>
	/// エンドレスのクリア数の読み込み
	/// </summary>
	public static int LoadEndlessClearData()
	{
		return PlayerPrefs.GetInt(PREF_ENDLESS_CLEAR_DATA, 0);
	}

	/// <summary>
	/// おめかし消しゴムモードのベストタイム（秒、未記録は0）
	/// </summary>
	public static double GetGoEraserBestTime()
	{
		return double.Parse(PlayerPrefs.GetString(PREF_GO_ERASER_BEST_TIME, "0"), CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// おめかし消しゴムモードのベストタイムの保存
	/// </summary>
	public static void SetGoEraserBestTime(double _time)
	{
		PlayerPrefs.SetString(PREF_GO_ERASER_BEST_TIME, _time.ToString("R", CultureInfo.InvariantCulture));
		PlayerPrefs.Save();
	}

	#endregion
}
