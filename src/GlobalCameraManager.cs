using UnityEngine;

/// <summary>
/// カメラ管理
/// Fits a camera's viewport to the game's 640 x 1136 screen, with bars on the longer side.
/// </summary>
public class GlobalCameraManager : SingletonCustom<GlobalCameraManager>
{
	#region Const Define

	/// <summary>
	/// ゲーム画面の縦横比（幅 / 高さ）
	/// </summary>
	private const float GAME_ASPECT = 640.0f / 1136.0f;

	#endregion


	#region Method

	/// <summary>
	/// カメラの表示範囲を画面に合わせる
	/// </summary>
	public void SetCameraGlobalRect(Camera _camera)
	{
		float scale = ((float)Screen.width / Screen.height) / GAME_ASPECT;
		if (scale > 1.0f)
		{
			_camera.rect = new Rect((1.0f - 1.0f / scale) / 2.0f, 0.0f, 1.0f / scale, 1.0f);
		}
		else
		{
			_camera.rect = new Rect(0.0f, (1.0f - scale) / 2.0f, 1.0f, scale);
		}
	}

	#endregion
}
