/// <summary>
/// ローディング（シーン切り替えのフェード）の定義
/// </summary>
public class LoadingManager
{
	#region Enum

	/// <summary>
	/// フェードの種類
	/// </summary>
	public enum FADE_TYPE
	{
		OUT,
	}

	#endregion


	#region Const Define

	/// <summary>
	/// フェードアウト、フェードインそれぞれの時間
	/// </summary>
	public const float FADE_TIME = 0.5f;

	#endregion
}
