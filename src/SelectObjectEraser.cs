using UnityEngine;

/// <summary>
/// 消しゴム選択の枠のサムネイル
/// Shows the eraser's thumbnail in the colour in use when it is the chosen eraser, else in its
/// normal colour. Custom erasers (past the thumbnail table) show their model instead.
/// </summary>
public class SelectObjectEraser : MonoBehaviour
{
	#region Field

	/// <summary>
	/// 消しゴム選択シーン
	/// </summary>
	public Scene_PuckSelect mSceneEraserSelect;

	[SerializeField]
	[Header("サムネイル")]
	private tk2dSpriteController mThumbnail;

	private int mEraserNo;

	#endregion


	#region Method

	public void SetEraserNo(int _no)
	{
		mEraserNo = _no;
	}

	/// <summary>
	/// サムネイルの色の切り替え
	/// </summary>
	public void ChangeColorThumbnail()
	{
		if (mEraserNo >= OnlineEraserSetting.EraserTable.Length)
		{
			return;
		}
		int color = mEraserNo == PuckStatusManager.GetUsePuckNo() ? PuckStatusManager.GetUseEraserColor() : 0;
		mThumbnail.TextureName = OnlineEraserSetting.EraserTable[mEraserNo].image_name[color];
	}

	#endregion
}
