using UnityEngine;

/// <summary>
/// パーティーモードのステージ選択ボタン
/// Shows a party stage's thumbnail and clear mark; a tap passes the stage's number to its page.
/// </summary>
public class PartyModeSelectButton : MonoBehaviour
{
	#region Field

	[SerializeField][Header("サムネ")]
	private Renderer thumbnail;

	[SerializeField][Header("花丸")]
	private GameObject clearMark;

	/// <summary>
	/// ステージ番号（エリア内）
	/// </summary>
	private int mStageNo;

	#endregion


	#region Method

	/// <summary>
	/// ボタンデータをセット（クリアはそのタイプのエリアのステージのもの）
	/// </summary>
	public void SetButtonData(Challenge_Data.ChallengeType _type, int _areaNo, PartyMode_Stage _stage)
	{
		mStageNo = _stage.stageNo;
		thumbnail.material.mainTexture = _stage.GetThumbnail();
		clearMark.SetActive(Challenge_Data.GetChallengeClearData(_type, _areaNo * Challenge_Data.CHALLENGE_ONESET_NUM + mStageNo));
	}

	/// <summary>
	/// ボタンを押した時（tk2dボタンのメッセージ）
	/// </summary>
	public void ClickButton()
	{
		GetComponentInParent<PartyModeSelectPage>().ClickButton(mStageNo);
	}

	#endregion
}
