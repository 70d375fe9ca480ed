/*
 * Fills one page of challenge buttons for an area and passes clicks upward as global challenge
 * numbers. Awake points every button at ClickButton. SetPageData sets the area, thumbnails, clear
 * marks and lock cover, and its five-argument form also stores the callbacks that the page reports
 * to.
 */
using UnityEngine;

public class ChallengeSelect_Page : MonoBehaviour {


	[SerializeField]
	[Header("ボタン")]
	ChallengeSelect_Button[] buttonList;


	System.Action< int > clickSelectCallBack;
	System.Action clickLockCallBack;

	[Header("エリア番号設定")]
	[SerializeField]
	TextMesh areaNoText;

	[SerializeField]
	[Header("ロックオブジェクト")]
	GameObject lockObj;
	int areaNo;
	public void Awake(){
		for(int i = 0;i < buttonList.Length;i++){
			buttonList [i].SetBtnCallBack (ClickButton);
		}
	}




	public void SetPageData(int _areaNo,  bool _lock, Sprite[] _thumbnail , System.Action< int > _callBack,System.Action _lockCallBack){
		clickSelectCallBack = _callBack;
		clickLockCallBack = _lockCallBack;
		SetPageData (_areaNo, _lock,_thumbnail);
	}

	/// <summary>
	/// Keeps any callbacks stored earlier. _thumbnail must hold at least as many sprites as
	/// buttonList. Button i of area a reads the clear data for challenge a * CHALLENGE_ONESET_NUM +
	/// i.
	/// </summary>
	public void SetPageData(int _areaNo,  bool _lock, Sprite[] _thumbnail ){
		areaNo = _areaNo;


		for(int i = 0;i < buttonList.Length;i++){
			buttonList [i].SetButtonData (i , _thumbnail[i] ,Challenge_Data.GetChallengeClearData(  Challenge_Data.ChallengeType.SINGLE ,_areaNo * Challenge_Data.CHALLENGE_ONESET_NUM + i) );
		}

		lockObj.SetActive (_lock);

		// The label is one-based, so area 0 is shown as 1.
		areaNoText.text = "エリア" + StringWidthConverter.ConvertToFullWidth ((_areaNo+1).ToString());


	}

	/// <summary>
	/// Turns the local button index back into the global challenge number, using the same formula
	/// as SetPageData.
	/// </summary>
	public void ClickButton (int _no){
		if (clickSelectCallBack != null) {
			clickSelectCallBack.Invoke (areaNo * Challenge_Data.CHALLENGE_ONESET_NUM + _no);
		}
	}

	public void ClickLockButton(){
		if (clickLockCallBack != null) {
			clickLockCallBack.Invoke ();
		}
	}

}
