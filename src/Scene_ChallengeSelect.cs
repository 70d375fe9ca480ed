/*
 * Runs the challenge area selection screen. OnEnable works out the lock state of every area, sets
 * scroll anchors one PAGE_WIDTH apart with a final coming-soon page, and fills a pool of three
 * page objects around the current anchor. LateUpdate refills and moves that pool whenever the
 * anchor changes. Update blocks scrolling while a dialog or the help is open and shows or hides
 * the arrow buttons. Handlers do nothing during a scene fade. Challenge, lock and link taps are
 * also ignored once the scroll length reaches 50. Otherwise they start a challenge, unlock an area
 * for points or open store pages.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Scene_ChallengeSelect : MonoBehaviour {

	[Header("スクロールマネージャー")]
	[SerializeField]
	ScrollManager scrollManager;

	[System.Serializable]
	public struct ThumbnailList{
		public Sprite[] thumbnail;
	}

	/// <summary>
	/// Pool of page objects reused while scrolling. They are created once in OnEnable and kept on
	/// later enables.
	/// </summary>
	List<ChallengeSelect_Page> selectPageList = new List<ChallengeSelect_Page >();

	[Header("ComingSoonページ")]
	[SerializeField]
	Transform comingSoonPage;


	/// <summary>
	/// Spacing of pages and scroll anchors in local units; anchor i sits at x = -PAGE_WIDTH * i.
	/// </summary>
	float PAGE_WIDTH = 750f;

	Vector3[] autoScrollAnchorPos;

	/// <summary>
	/// Pool size. (CREATE_PAGE_NUM - 1) / 2, here 1, is the middle slot, which shows the current
	/// area.
	/// </summary>
	int CREATE_PAGE_NUM = 3;

	int pageNum;
	int areaNum;
	int nowPageNo;

	[Header("ページ左移動ボタン")]
	[SerializeField]
	GameObject[] pageLeftMoveBtn;

	[Header("ページ右移動ボタン")]
	[SerializeField]
	GameObject[] pageRightMoveBtn;

	/// <summary>
	/// Created by the first ShowHelp call and parented to this object.
	/// </summary>
	ChallengeSelect_Help help;
	/// <summary>
	/// PlayerPrefs key recording that the help has already been shown automatically.
	/// </summary>
	string PREF_HELP_OPEN = "PREF_HELP_OPEN";

	/// <summary>
	/// Points spent to unlock a locked area, and the threshold checked in ClickLockButton.
	/// </summary>
	int CHALLENGE_UNLOCK_POINT = 5000;

	[Header("所持ポイント表示")]
	[SerializeField]
	NumberSpriteManager havePoint;



	/// <summary>
	/// lockData[a] is true while area a is locked.
	/// </summary>
	bool[] lockData = new bool[Challenge_Data.CHALLENGE_SET_NUM];


	/// <summary>
	/// Maps an area number to the index in collaboObj shown on that area's page; for example, area
	/// 13 uses collaboObj[1].
	/// </summary>
	Dictionary < int,int > collaboData =  new Dictionary< int,int > () { 
		{  12 , 0 },
		{  13 , 1 },
		{  19 , 2 },
		{  24 , 3 },
		{  29 , 4 },
		{  30 , 5 },
		{  33 , 6 },
		{  36 , 7 },
		{  39 , 8 },
		{  42 , 9 },
		{  44 , 10 }

	};

	[SerializeField]
	[Header("コラボオブジェクト")]
	GameObject[] collaboObj;

	/// <summary>
	/// Thumbnail sprites per area, filled by LoadThumbnail and, if still empty, by GetThumbnail.
	/// </summary>
	ThumbnailList[] thumbnailList = new ThumbnailList[Challenge_Data.CHALLENGE_SET_NUM];

	void Awake(){
		LoadThumbnail ();
	}

	void OnEnable(){

		// On the very first enable, the flag is saved before showing, so the help opens by itself
		// only once.
		if(PlayerPrefs.GetInt(PREF_HELP_OPEN,0) == 0){
			PlayerPrefs.SetInt(PREF_HELP_OPEN,1);
			PlayerPrefs.Save();
			ShowHelp();
		}
	
		int clearCount = 0;
		// Area 0 is always open. Area j opens when at least CHALLENGE_OPEN_NEED challenges of area
		// j - 1 are cleared, or when it was bought with points.
		lockData[0] = false;
		for (int j = 1; j < Challenge_Data.CHALLENGE_SET_NUM; j++) {
			clearCount = 0;
			for (int i = 0; i < Challenge_Data.CHALLENGE_ONESET_NUM; i++) {
				if (Challenge_Data.GetChallengeClearData (Challenge_Data.ChallengeType.SINGLE, (j - 1) * Challenge_Data.CHALLENGE_ONESET_NUM + i)) {
					clearCount++;
				}
			}
			lockData [j] = !(clearCount >= Challenge_Data.CHALLENGE_OPEN_NEED || Challenge_Data.IsUnlockChallenge(Challenge_Data.ChallengeType.SINGLE,j));
		}
	
		// One extra page after the last area holds the coming-soon page. With areaNum 5 it sits at
		// x = 3750, and the scroll ends at x = -3750.
		areaNum =  SingletonCustom < Challenge_StageList >.Instance.AreaNum(Challenge_Data.GetChallengeTye());
		pageNum = areaNum + 1;
		comingSoonPage.SetLocalPositionX (PAGE_WIDTH * areaNum);
		scrollManager.SetEndAnchorPos (-PAGE_WIDTH * areaNum,0f,0f);

		autoScrollAnchorPos = new Vector3[pageNum];

		// Anchors are x = 0, -750, -1500 and so on, one per page including the coming-soon page.
		for(int i = 0;i < autoScrollAnchorPos.Length;i++){
			autoScrollAnchorPos[i].x = - (PAGE_WIDTH*i);
		}

		scrollManager.SetAutoScrollAnchor (autoScrollAnchorPos);
		// Cached so that LateUpdate rebuilds pages only after the anchor changes.
		nowPageNo = scrollManager.GetNowAnchorNo ();

		// Pool slots 0, 1 and 2 show areas nowPageNo - 1, nowPageNo and nowPageNo + 1, and slots
		// with no such area are hidden. New pages are placed -750, 0 and +750 from the scroll
		// object. Only this call passes the click callbacks.
		for(int i = 0;i < CREATE_PAGE_NUM;i++){
			if(selectPageList.Count  <= i){
				selectPageList.Add((ChallengeSelect_Page)Instantiate ((Resources.Load ("ChallengeSelectPage") as GameObject).GetComponent<ChallengeSelect_Page >(), scrollManager.GetScrollObj ().position + new Vector3(PAGE_WIDTH * (i - (CREATE_PAGE_NUM - 1) / 2),0f,0f), Quaternion.identity));//ChallengeSelectPageを生成
				selectPageList[i].transform.parent = scrollManager.GetScrollObj();
			}
			selectPageList[i].gameObject.SetActive (IsActivePage(i));
			if(IsActivePage(i)){
				selectPageList [i].SetPageData (GetAreaNo (i),lockData [GetAreaNo (i)],GetThumbnail (GetAreaNo (i)),ClickButton,ClickLockButton);
			}

		}

		ShowCollabo ();

		AdManager.Instance.ShowBanner (AdManager.BANNER_POS.TOP, false);
		AdManager.Instance.ShowBanner (AdManager.BANNER_POS.BOTTOM, true);


		// On returning from the challenge scene, the music stops, and title music restarts only
		// when GetSeFlg is true.
		if (SingletonCustom < SceneManager >.Instance.CheckPastScene (SceneManager.SCENE_TYPE.CHALLENGE)) {
			if (!SingletonCustom< AudioManager>.Instance.GetSeFlg ()) {

				SingletonCustom<	AudioManager >.Instance.BgmStop ();

			} else {
				SingletonCustom<	AudioManager >.Instance.BgmStop ();
				SingletonCustom<	AudioManager >.Instance.BgmPlay (AudioManager.BGM_INDEX.TITLE);
			}

		}

		// The point display is set here and refreshed every frame in Update.
		havePoint.SetNumber(GameSaveData.GetEraserPoint().ToString(),-1,NumberSpriteManager.FONT_TYPE.MAX);

	}
	void Update(){

		// Scrolling is off while any of the three overlays is open, including during the help's
		// close animation.
		scrollManager.SetDisableFlg ( SingletonCustom < Tk2dDialogManager >.Instance.IsOpenDialog () || IsShowHelp() ||  SingletonCustom < PointGetManager >.Instance.IsOpenDialog()  );

		// Left arrows hide on the first anchor and right arrows on the last, the coming-soon
		// anchor.
		for (int i = 0; i < pageLeftMoveBtn.Length; i++) {
			pageLeftMoveBtn [i].SetActive ( scrollManager.GetNowAnchorNo () != 0);
		}

		for (int i = 0; i < pageRightMoveBtn.Length; i++) {
			pageRightMoveBtn [i].SetActive ( scrollManager.GetNowAnchorNo () !=  pageNum - 1);
		}

		havePoint.SetNumber(GameSaveData.GetEraserPoint().ToString(),-1,NumberSpriteManager.FONT_TYPE.MAX);
	}
	//移動終了後の処理
	void LateUpdate(){
		// When the anchor changes, each pool slot moves to x = PAGE_WIDTH * its area and is
		// refilled. The three-argument SetPageData keeps the callbacks set in OnEnable.
		if (nowPageNo != scrollManager.GetNowAnchorNo ()) {

			nowPageNo = scrollManager.GetNowAnchorNo ();


		

			for(int i = 0;i < selectPageList.Count;i++){
				selectPageList[i].gameObject.SetActive (IsActivePage(i));
				if (selectPageList [i].gameObject.activeSelf) {
					selectPageList[i].transform.SetLocalPositionX (PAGE_WIDTH * GetAreaNo (i));
					selectPageList [i].SetPageData (GetAreaNo (i),lockData [GetAreaNo (i)],GetThumbnail (GetAreaNo (i)));
				}
			}

			ShowCollabo ();

		}
	}



	/// <summary>
	/// Area shown by pool slot _partsNo: the current page, offset by the slot's distance from the
	/// middle slot. With nowPageNo 4, slots 0, 1 and 2 give areas 3, 4 and 5.
	/// </summary>
	int GetAreaNo(int _partsNo){
		return nowPageNo + (_partsNo - (CREATE_PAGE_NUM - 1) / 2);  

	}

	/// <summary>
	/// Leaves out areas below 0 and the coming-soon index areaNum. On the last area the right slot
	/// is hidden, and on the coming-soon page only the left slot stays.
	/// </summary>
	bool IsActivePage(int _partsNo){
		return (GetAreaNo (_partsNo) >= 0) && (GetAreaNo (_partsNo) < areaNum);
	}

	//コラボ表示
	void ShowCollabo(){
		// Every collaboration object is hidden first. Each one still needed is then moved onto the
		// active page showing its area and centered there.
		for (int i = 0; i < collaboObj.Length;i++){
			collaboObj [i].gameObject.SetActive (false);	
		}
		for (int i = 0; i < selectPageList.Count; i++) {
			if(selectPageList[i].gameObject.activeSelf && collaboData.ContainsKey( GetAreaNo(i) )){
				collaboObj [ collaboData [GetAreaNo(i)] ].transform.parent = selectPageList [i].transform;
				collaboObj [ collaboData [GetAreaNo(i)] ].transform.SetLocalPosition (0f, 0f, 0f);	
				collaboObj [ collaboData [GetAreaNo(i)] ].gameObject.SetActive (true);	
			}
		}
	}


	//サムネイル読み込み
	void LoadThumbnail(){

		// The path is Area{area}/bt_challenge{global number}, so area 2, slot 3 loads number 2 *
		// CHALLENGE_ONESET_NUM + 3 from folder Area2. A missing asset leaves a null sprite.
		for (int i = 0; i < Challenge_Data.CHALLENGE_SET_NUM;i++) {
			if (thumbnailList [i].thumbnail == null) {
				thumbnailList [i].thumbnail = new Sprite[Challenge_Data.CHALLENGE_ONESET_NUM];
				for (int j = 0; j < thumbnailList [i].thumbnail.Length; j++) {
					thumbnailList [i].thumbnail [j] = Resources.Load<Sprite> ("Area" + i + "/bt_challenge" + (i * Challenge_Data.CHALLENGE_ONESET_NUM + j));
				}
			}
		}
		
	}

	//エリア番号からサムネイルに登録されている画像を取ってくる
	Sprite[] GetThumbnail(int _area){
		// Loads with the same path scheme if the area's array is still null. _area must be below
		// CHALLENGE_SET_NUM.
		if (thumbnailList[_area].thumbnail == null) {
			thumbnailList [_area].thumbnail = new Sprite[Challenge_Data.CHALLENGE_ONESET_NUM];
			for (int j = 0; j < thumbnailList [_area].thumbnail.Length; j++) {
				thumbnailList [_area].thumbnail [j] = Resources.Load<Sprite> ("Area" + _area + "/bt_challenge" + (_area * Challenge_Data.CHALLENGE_ONESET_NUM + j));
			}
		}
		return thumbnailList[_area].thumbnail;
	}
		
	
	public void	ClickButton (int _buttonNo)
	{

		// A tap counts only when no fade is running and the scroll length is under 50, so a tap
		// that ends a longer scroll is ignored.
		if (SingletonCustom <SceneManager >.Instance.GetFadeFlg () || scrollManager.GetScrollLength()>= 50.0f) {
			return;
		}

		SingletonCustom<	AudioManager >.Instance.SePlay (AudioManager.SE_INDEX.BUTTON_OK01, false);
		SingletonCustom<SceneManager>.Instance.NextScene (SceneManager.SCENE_TYPE.CHALLENGE, LoadingManager.FADE_TYPE.OUT,false);
		Debug.Log ("_buttonNo = " + _buttonNo);
		// _buttonNo is the global challenge number from ChallengeSelect_Page.ClickButton. It is
		// stored right after the scene change is requested.
		Challenge_Data.SetSelectChallengeNo (_buttonNo);
	}

	public void ClickTitleButton(){

		if (SingletonCustom <SceneManager >.Instance.GetFadeFlg ()) {
			return;
		}

		SingletonCustom<SceneManager>.Instance.NextScene (SceneManager.SCENE_TYPE.TITLE, LoadingManager.FADE_TYPE.OUT,false);
		SingletonCustom<	AudioManager >.Instance.SePlay (AudioManager.SE_INDEX.BUTTON_OK01, false);


	}

	public void ClickLeftArrowButton(){
			
		if (SingletonCustom <SceneManager >.Instance.GetFadeFlg ()) {
			return;
		}

		// Moves one anchor; the D variants below jump five.
		scrollManager.ForcingMove (scrollManager.GetNowAnchorNo () - 1);
		SingletonCustom<	AudioManager >.Instance.SePlay (AudioManager.SE_INDEX.BUTTON_OK01, false);
	}
	public void ClicRightArrowButton(){

		if (SingletonCustom <SceneManager >.Instance.GetFadeFlg ()) {
			return;
		}
		scrollManager.ForcingMove(scrollManager.GetNowAnchorNo () + 1);
		SingletonCustom<	AudioManager >.Instance.SePlay (AudioManager.SE_INDEX.BUTTON_OK01, false);
	}

	public void ClickLeftArrowDButton(){

		if (SingletonCustom <SceneManager >.Instance.GetFadeFlg ()) {
			return;
		}

		// Jumps five anchors back at once.
		scrollManager.ForcingMove (scrollManager.GetNowAnchorNo () - 5);
		SingletonCustom<	AudioManager >.Instance.SePlay (AudioManager.SE_INDEX.BUTTON_OK01, false);
	}

	public void ClickRightArrowDButton(){

		if (SingletonCustom <SceneManager >.Instance.GetFadeFlg ()) {
			return;
		}
		scrollManager.ForcingMove(scrollManager.GetNowAnchorNo () + 5);
		SingletonCustom<	AudioManager >.Instance.SePlay (AudioManager.SE_INDEX.BUTTON_OK01, false);
	}

	//	ヘルプ
	public void ClickHelpButton(){
		
		if (SingletonCustom <SceneManager >.Instance.GetFadeFlg ()) {
			return;
		}


		ShowHelp ();
		
	}

	//　ヘルプ
	void ShowHelp(){
		// Created on first use and reused afterwards; Show plays the open animation again.
		if (help == null) {
			help = (ChallengeSelect_Help)Instantiate ((Resources.Load ("ChallengeSelectHelp") as GameObject).GetComponent<ChallengeSelect_Help >(), transform.position, Quaternion.identity);
			help.transform.parent = transform;
		}
		help.Show ();
	}

	/// <summary>
	/// False until the help has been created.
	/// </summary>
	bool IsShowHelp(){
		if (help == null) {
			return false;
		}
		return help.IsShow() ;
	}


	//	ロックボタン
	public void ClickLockButton(){
		
		if (SingletonCustom <SceneManager >.Instance.GetFadeFlg () || scrollManager.GetScrollLength()>= 50.0f) {
			Debug.Log ("return");
			return;
		}

		// With enough points, a confirm dialog opens whose first button calls UnlockChallenge on
		// this object. Otherwise its first button calls PlayVideAd to offer free points. The
		// second button has no target in either case.
		if (GameSaveData.GetEraserPoint () >= CHALLENGE_UNLOCK_POINT) {
			if (Define.IsEnglishLanguage ()) {
				SingletonCustom <Tk2dDialogManager >.Instance.OpenDialog ("You use 5000P, and"+System.Environment.NewLine +"do you open the area？" , new GameObject[]{ gameObject, null }, new string[]{ "UnlockChallenge" ,string.Empty }, new string[]{ "Yes", "No" }, -1, false, 0.3f);

			} else {
				SingletonCustom <Tk2dDialogManager >.Instance.OpenDialog ("5000Pを消費してエリア"+System.Environment.NewLine +"を開放しますか？", new GameObject[]{ gameObject, null }, new string[]{ "UnlockChallenge" ,string.Empty }, new string[]{ "はい", "いいえ" }, -1, false, 0.3f);
			}
		} else {
				if (Define.IsEnglishLanguage ()) {
					SingletonCustom <Tk2dDialogManager >.Instance.OpenDialog ("A point is insufficient."+System.Environment.NewLine +"Do you win the" +System.Environment.NewLine+ "points free?", new GameObject[]{ gameObject, null }, new string[]{ "PlayVideAd" ,string.Empty }, new string[]{ "Yes", "No" }, -1, false, 0.3f);
				} else {
					SingletonCustom <Tk2dDialogManager >.Instance.OpenDialog ("ポイントが足りません"+System.Environment.NewLine +"無料でポイントを"+System.Environment.NewLine +"獲得しますか？", new GameObject[]{ gameObject, null }, new string[]{ "PlayVideAd" ,string.Empty }, new string[]{ "はい", "いいえ" }, -1, false, 0.3f);
				}
		}
	}

	public void UnlockChallenge(){
		// The current anchor number is the area number, because anchor i is area i. The area is
		// unlocked in save data, the points are spent, lockData is updated and the middle pool
		// slot, which shows the current area, is refreshed.
		Challenge_Data.UnlockChallenge(Challenge_Data.ChallengeType.SINGLE,scrollManager.GetNowAnchorNo ());
		GameSaveData.ReduceEraserPoint (CHALLENGE_UNLOCK_POINT);
		lockData [scrollManager.GetNowAnchorNo ()] = false;
		selectPageList [(CREATE_PAGE_NUM - 1) / 2].SetPageData (scrollManager.GetNowAnchorNo (), false,GetThumbnail (scrollManager.GetNowAnchorNo ())); 


		if (Define.IsEnglishLanguage ()) {
			// The result message opens after a 0.51 s delay.
			SingletonCustom <Tk2dDialogManager >.Instance.OpenDialogDelay ("I opened the area", null, string.Empty, -1, 0.51f);	
		} else {
			SingletonCustom <Tk2dDialogManager >.Instance.OpenDialogDelay ("エリアを開放しました", null, string.Empty, -1, 0.51f);	
		}



	
	}

	//ポイント獲得ダイアログを開く
	public void PlayVideAd(){
		// The point dialog opens 0.5 s later, not right away.
		StartCoroutine (_OpenPointGetDialog ());
	}

	public IEnumerator _OpenPointGetDialog(){

		yield return new WaitForSeconds (0.5f);

		SingletonCustom<PointGetManager>.Instance.OpenDialog ();
	}


	/// <summary>
	/// Each store link below uses the same guard as a challenge tap.
	/// </summary>
	public void ClickDLRulerBattle(){
		if (SingletonCustom <SceneManager >.Instance.GetFadeFlg () || scrollManager.GetScrollLength()>= 50.0f) {
			return;
		}

		Application.OpenURL ("market://details?id=jp.co.dravito.lormerio.rulerbattle");
	}

	public void ClickDLChalkDashDX(){
		if (SingletonCustom <SceneManager >.Instance.GetFadeFlg () || scrollManager.GetScrollLength()>= 50.0f) {
			return;
		}

		Application.OpenURL ("market://details?id=com.lormerio.chalkdashdx");
	}


	public void ClickDLWorldSpin(){
		if (SingletonCustom <SceneManager >.Instance.GetFadeFlg () || scrollManager.GetScrollLength()>= 50.0f) {
			return;
		}

		// Takes an entry from AdManager's URL table with its Japanese language parameter removed.
		Application.OpenURL (AdManager.IM_NATIVE_HOUSE_AD_URL[8].Replace("&hl=ja",string.Empty));

	}

	public void ClickDLClusterBattle(){
		if (SingletonCustom <SceneManager >.Instance.GetFadeFlg () || scrollManager.GetScrollLength()>= 50.0f) {
			return;
		}


		// Opens the English or Japanese variant of the same page, chosen by the current language.
		if (Define.IsEnglishLanguage ()) {
			Application.OpenURL ("market://details?id=jp.co.dravito.lormerio.clusterbattleofficial&hl=en");
		} else {
			Application.OpenURL ("market://details?id=jp.co.dravito.lormerio.clusterbattleofficial&hl=jp");
		}


	}
	public void ClickDLGolfOnDesk(){
		if (SingletonCustom <SceneManager >.Instance.GetFadeFlg () || scrollManager.GetScrollLength()>= 50.0f) {
			return;
		}

		if (Define.IsEnglishLanguage ()) {
			Application.OpenURL ("market://details?id=jp.co.dravito.lormerio.golfondesk&hl=en");
		} else {
			Application.OpenURL ("market://details?id=jp.co.dravito.lormerio.golfondesk&hl=jp");
		}
	}
	public void ClickDLEraserParty(){
		if (SingletonCustom <SceneManager >.Instance.GetFadeFlg () || scrollManager.GetScrollLength()>= 50.0f) {
			return;
		}
		if (Define.IsEnglishLanguage ()) {
			Application.OpenURL ("market://details?id=jp.co.dravito.lormerio.eraserparty&hl=en");
		} else {
			Application.OpenURL ("market://details?id=jp.co.dravito.lormerio.eraserparty&hl=jp");
		}
	}
		
	public void ClickDLBaseBallOnDesk(){
		if (SingletonCustom <SceneManager >.Instance.GetFadeFlg () || scrollManager.GetScrollLength()>= 50.0f) {
			return;
		}
		if (Define.IsEnglishLanguage ()) {
			Application.OpenURL ("market://details?id=jp.co.dravito.lormerio.baseballondesk&hl=en");
		} else {
			Application.OpenURL ("market://details?id=jp.co.dravito.lormerio.baseballondesk&hl=jp");
		}
	}
	public void ClickDLSoocerOnDesk(){
		if (SingletonCustom <SceneManager >.Instance.GetFadeFlg () || scrollManager.GetScrollLength()>= 50.0f) {
			return;
		}
		if (Define.IsEnglishLanguage ()) {
			Application.OpenURL ("market://details?id=jp.co.dravito.lormerio.soccerondesk&hl=en");
		} else {
			Application.OpenURL ("market://details?id=jp.co.dravito.lormerio.soccerondesk&hl=jp");
		}
		
	}

	public void ClickDLBowlingOnDesk(){
		if (SingletonCustom <SceneManager >.Instance.GetFadeFlg () || scrollManager.GetScrollLength()>= 50.0f) {
			return;
		}

		Application.OpenURL (AdManager.IM_NATIVE_HOUSE_AD_URL[4].Replace("&hl=ja",string.Empty));
	}

	public void ClickDLShogiOnDesk(){
		if (SingletonCustom <SceneManager >.Instance.GetFadeFlg () || scrollManager.GetScrollLength()>= 50.0f) {
			return;
		}
		Application.OpenURL (AdManager.IM_NATIVE_HOUSE_AD_URL[7].Replace("&hl=ja",string.Empty));
	}

	public void ClickDLBasketballOnDesk(){
		if (SingletonCustom <SceneManager >.Instance.GetFadeFlg () || scrollManager.GetScrollLength()>= 50.0f) {
			return;
		}
		Application.OpenURL (AdManager.IM_NATIVE_HOUSE_AD_URL[10].Replace("&hl=ja",string.Empty));
	}



}
