using System.IO;
using UnityEngine;

/// <summary>
/// スクリーンショット管理
/// Shot reads the screen into a texture and writes it as a file in the app's data folder (the
/// persistentDataPath setting); the dialog then shows the picture from that path.
/// </summary>
public class ScreenShotManager : SingletonCustom<ScreenShotManager>
{
	#region Field

	/// <summary>
	/// 表示する画像のパス
	/// </summary>
	private string mTexturePath = string.Empty;

	/// <summary>
	/// ダイアログ表示中フラグ
	/// </summary>
	private bool mDialogFlg;

	#endregion


	#region Method

	/// <summary>
	/// 画面をテクスチャに読み込んでファイルに書き出し、そのパスを返す
	/// </summary>
	public string Shot(ref Texture2D _tex, string _ext)
	{
		_tex.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
		_tex.Apply();
		string path = Path.Combine(Application.persistentDataPath, "ScreenShot." + _ext.ToLower());
		File.WriteAllBytes(path, _tex.EncodeToJPG());
		Debug.Log("ScreenShot : " + path);
		return path;
	}

	/// <summary>
	/// 画面サイズのテクスチャで撮影
	/// </summary>
	public string Shot(string _ext)
	{
		Texture2D tex = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
		return Shot(ref tex, _ext);
	}

	public void SetTexturePath(string _path)
	{
		mTexturePath = _path;
	}

	/// <summary>
	/// スクリーンショットダイアログの表示切替
	/// </summary>
	public void ShowScreenShot(bool _flg)
	{
		mDialogFlg = _flg;
		Debug.Log(_flg ? "[dialog] ScreenShot " + mTexturePath : "[dialog] closed");
	}

	public bool IsDialogFlg()
	{
		return mDialogFlg;
	}

	#endregion
}
