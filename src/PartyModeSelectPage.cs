/*
 * Shows one area page of party-mode stage buttons. Each button is filled from Challenge_StageList
 * for the current challenge type and area, with the button's index as its stage number, and
 * presses are forwarded to a stored callback.
 */
using UnityEngine;


public class PartyModeSelectPage : MonoBehaviour
{
	[SerializeField][Header("ボタン")]
	PartyModeSelectButton[] buttonList;

	System.Action<int> callBack;

	//ページデータをセット
	public void SetPageData(int _areaNo, System.Action<int> _callBack)
	{
		callBack = _callBack;

		for( int i = 0; i < buttonList.Length; ++i )
		{

			buttonList[i].SetButtonData(Challenge_Data.GetChallengeTye(), _areaNo, SingletonCustom<Challenge_StageList>.Instance.GetMultiStagePref(Challenge_Data.GetChallengeTye(), _areaNo, i));
		}
	}

	//ページNOをセット
	public void SetPageNo(int _areaNo)
	{
		// Refreshes button contents for a new area but keeps the callback stored by SetPageData.
		for (int i = 0; i < buttonList.Length; ++i)
		{
			//ボタンデータを書きかえる
			buttonList[i].SetButtonData(Challenge_Data.GetChallengeTye(), _areaNo, SingletonCustom<Challenge_StageList>.Instance.GetMultiStagePref(Challenge_Data.GetChallengeTye(), _areaNo, i));
		}
	}

	// ボタンを押した時のコールバック
	public void ClickButton(int _no)
	{
		// Presses do nothing until SetPageData has stored a callback.
		if (callBack != null)
		{
			callBack(_no);
		}
	}
}
