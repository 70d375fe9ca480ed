using UnityEngine;

/// <summary>
/// ゲーム全体の定義
/// </summary>
public static class Define
{
	#region Const Define

	/// <summary>
	/// ステージデータの1セットのステージ数
	/// </summary>
	public const int STAGE_NUM = 20;

	/// <summary>
	/// ターゲットオブジェクトのレイヤー
	/// </summary>
	public const int LAYER_TARGET_OBJ = 8;

	#endregion


	#region Method

	/// <summary>
	/// 英語環境か
	/// </summary>
	public static bool IsEnglishLanguage()
	{
		return Application.systemLanguage == SystemLanguage.English;
	}

	#endregion
}
