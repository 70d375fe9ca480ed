/*
 * Runs the party-mode area selection screen. OnEnable sizes the horizontal scroll to one page per
 * area plus a trailing Coming Soon page and registers one snap anchor per page. It also creates,
 * on first use, three reusable page objects placed at the previous, current and next page. Update
 * keeps the arrow buttons and the point display current and locks scrolling while a dialog is
 * open. When the scroll settles on another anchor, Update moves and refills those three pages.
 * Button handlers ignore input during a scene fade or a long drag, then change the scene, the
 * selected area or the challenge type.
 */
using UnityEngine;
using System.Collections.Generic;

public class Scene_PartyModeSelect : MonoBehaviour
{
	//エリア描写オブジェクトリスト
	List<PartyModeSelectPage> selectPageList = new List<PartyModeSelectPage>();

	[SerializeField][Header("パーティタイプ")]
	private tk2dSpriteController partyType;

	[SerializeField][Header("スクロールマネージャー")]
	private ScrollManager scrollManager;

	//描写オブジェクト間の距離
	private float PAGE_WIDTH = 750f;

	//オートスクロールの到着点
	Vector3[] autoScrollAnchorPos;

	//ページ数
	int pageNum = 0;

	//エリア数
	int areaNum = 0;

	[SerializeField][Header("ComingSoonページ")]
	Transform comingSoonPage;

	[SerializeField][Header("ページ左移動ボタン")]
	GameObject[] pageLeftMoveBtn;

	[SerializeField][Header("ページ右移動ボタン")]
	GameObject[] pageRightMoveBtn;

	[SerializeField][Header("ヘルプダイアログ")]
	GameObject helpDialog;

	[SerializeField][Header("所持ポイント表示")]
	private NumberSpriteManager havePoint;

	[SerializeField][Header("タイプ切り替えボタン")]
	private tk2dButtonController typeChangeBtn;


	/// <summary>
	/// Starts as BATTLE, so entering first in COOP mode counts as a type change and resets the
	/// scroll to the first page.
	/// </summary>
	Challenge_Data.ChallengeType nowType = Challenge_Data.ChallengeType.PARTY_MODE_BATTLE;

	/// <summary>
	/// Anchor index last seen, from 0 to areaNum, where areaNum itself is the Coming Soon page.
	/// </summary>
	int nowPageNo;

	[SerializeField][Header("エリア番号")]
	TextMesh areaNoText;

	void OnEnable()
	{
		//エリア数を取得
		areaNum = SingletonCustom<Challenge_StageList>.Instance.AreaNum(Challenge_Data.GetChallengeTye());
		//表示オブジェクトの数がエリア数+ComingSoon分
		pageNum = areaNum + 1;

		//ComingSoonオブジェクトの配置
		comingSoonPage.SetLocalPositionX(PAGE_WIDTH * areaNum);

		//スクロールの終端アンカーを設定
		scrollManager.SetEndAnchorPos(-PAGE_WIDTH * areaNum, 0, 0);

		//オートスクロールの登録
		autoScrollAnchorPos = new Vector3[pageNum];
		// Example: with 3 areas, pageNum is 4 and the anchors sit at x 0, -750, -1500 and -2250;
		// the last one is the Coming Soon page and matches the end anchor.
		for (int i = 0; i < autoScrollAnchorPos.Length; ++i)
		{
			autoScrollAnchorPos[i].x = -(PAGE_WIDTH * i);
		}
		scrollManager.SetAutoScrollAnchor(autoScrollAnchorPos);

		//画面に戻ってきた時、最初に現在地のアンカーにスクロール
		if (nowType != Challenge_Data.GetChallengeTye())
		{
			nowType = Challenge_Data.GetChallengeTye();
			scrollManager.MovePos(0);
		}
		// Read after the possible reset, so the page slots below are laid out around the anchor
		// actually shown.
		nowPageNo = scrollManager.GetNowAnchorNo();

		//ページの初期化
		for (int i = 0; i < 3; ++i)
		{
			//エリア描写オブジェクトの生成
			if (selectPageList.Count <= i)
			{
				// Slots are created once and kept in selectPageList, so later OnEnable calls reuse
				// them. Parenting to the scroll object makes them move with the scroll.
				selectPageList.Add((PartyModeSelectPage)Instantiate((Resources.Load("Page/PartyModeSelectPage") as GameObject).GetComponent<PartyModeSelectPage>(), scrollManager.GetScrollObj().position + new Vector3(PAGE_WIDTH * (i - 1), 0, 0), Quaternion.identity));
				selectPageList[i].transform.parent = scrollManager.GetScrollObj();
			}
			// Slots that would show an area below 0 or at or beyond areaNum, including the Coming
			// Soon page, are hidden; the others are placed around the current page.
			selectPageList[i].gameObject.SetActive(IsActivePage(i));
			if (IsActivePage(i))
			{
				// Example: nowPageNo 2 places slots 0, 1 and 2 at x 750, 1500 and 2250. With 3
				// areas, slot 2 would show area 3 and is hidden, since the Coming Soon page sits
				// there.
				selectPageList[i].transform.SetLocalPositionX((nowPageNo + (i - 1)) * PAGE_WIDTH);
				selectPageList[i].SetPageData(GetAreaNo(i), ClickButton);
			}
		}

		//パーティタイプの描写
		switch (Challenge_Data.GetChallengeTye())
		{
			// Swapping the "coop"/"vs" part of the texture name keeps the rest of the name. The
			// change button shows the other type, since pressing it switches to that type.
			case Challenge_Data.ChallengeType.PARTY_MODE_BATTLE:
				partyType.TextureName = partyType.TextureName.Replace("coop", "vs");
				typeChangeBtn.TextureName = "party_mode_coop";
				break;
			case Challenge_Data.ChallengeType.PARTY_MODE_COOP:
				partyType.TextureName = partyType.TextureName.Replace("vs", "coop");
				typeChangeBtn.TextureName = "party_mode_vs";
				break;
		}

		//バナーを表示
		AdManager.Instance.ShowBanner(AdManager.BANNER_POS.BOTTOM, true);

		//アドモブのポップアップ広告表示
		AdManager.Instance.ShowInterstitial(0);

		//エリアNoのテキスト表示
		areaNoText.text = "エリア" + StringWidthConverter.ConvertToFullWidth((nowPageNo + 1).ToString());
		// The Coming Soon page has no area number, so the label is blank there.
		if (nowPageNo == areaNum)
		{
			areaNoText.text = string.Empty;
		}

		//このシーンを通過している場合は、BGMが再生されていないので再生
		if (SingletonCustom<SceneManager>.Instance.CheckPastScene(SceneManager.SCENE_TYPE.CHALLENGE))
		{
			//BGMストップ
			SingletonCustom<AudioManager>.Instance.BgmStop(AudioManager.BGM_INDEX.MAX_NUM);

			//タイトルBGM再生
			SingletonCustom<AudioManager>.Instance.BgmPlay(AudioManager.BGM_INDEX.TITLE, true, 0.0f, 0.5f, 1.0f);
		}

	}

	void Update()
	{
		//ダイアログが開いている時はスクロールバーを操作できないようにする
		scrollManager.SetDisableFlg(SingletonCustom<Tk2dDialogManager>.Instance.IsOpenDialog() || helpDialog.activeSelf || SingletonCustom<PointGetManager>.Instance.IsOpenDialog());

		//移動ボタンの表示非表示
		for (int i = 0; i < pageLeftMoveBtn.Length; ++i)
		{
			// Only index 0 of each arrow array is driven here. The left arrow hides on the first
			// anchor and the right arrow on the last (Coming Soon) one.
			if( i == 0 )
			{
				pageLeftMoveBtn[i].SetActive(scrollManager.GetNowAnchorNo() != 0);
			}
		}
		for (int i = 0; i < pageRightMoveBtn.Length; ++i)
		{
			if( i == 0 )
			{
				pageRightMoveBtn[i].SetActive(scrollManager.GetNowAnchorNo() != pageNum - 1);
			}
		}

		//所持ポイントを描写
		havePoint.SetNumber(GameSaveData.GetEraserPoint().ToString(), -1, NumberSpriteManager.FONT_TYPE.MAX);

		//ページの移動チェック
		if (nowPageNo != scrollManager.GetNowAnchorNo())
		{
			// Pages are only moved and refilled when the anchor changes, not every frame.
			nowPageNo = scrollManager.GetNowAnchorNo();

			areaNoText.text = "エリア" + StringWidthConverter.ConvertToFullWidth((nowPageNo + 1).ToString());
			if (nowPageNo == areaNum)
			{
				areaNoText.text = string.Empty;
			}

			for (int i = 0; i < selectPageList.Count; ++i)
			{
				selectPageList[i].gameObject.SetActive(IsActivePage(i));
				// activeSelf reflects the SetActive call just above, so only slots showing a real
				// area are moved.
				if (selectPageList[i].gameObject.activeSelf)
				{
					//表示オブジェクトの位置を移動
					selectPageList[i].transform.SetLocalPositionX((nowPageNo + (i - 1)) * PAGE_WIDTH);

					//中身を移動
					selectPageList[i].SetPageNo(GetAreaNo(i));
				}
			}
		}
	}

	//表示エリアNO取得
	int GetAreaNo(int _partsNo)
	{
		// Slot 0 shows the previous area, slot 1 the current one and slot 2 the next, e.g.
		// nowPageNo 4 gives areas 3, 4 and 5.
		return nowPageNo + (_partsNo - 1);
	}

	//表示パーツがアクティブならTrue
	bool IsActivePage(int _partsNo)
	{
		// Valid areas are 0 to areaNum - 1; the Coming Soon index and negatives are rejected.
		return (GetAreaNo(_partsNo) >= 0 && GetAreaNo(_partsNo) < areaNum);
	}

	// ボタンを押した時のコールバック
	public void ClickButton(int _buttonNo)
	{
		// The selected area is taken from the scroll's current anchor, and the pressed stage from
		// the button index passed by the page.
		if (!IsButtonActive())
		{
			return;
		}

		//SE再生
		SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK01, false, 0.0f, 1.0f, 1.0f);

		//次のシーンへ
		SingletonCustom<SceneManager>.Instance.NextScene(SceneManager.SCENE_TYPE.CHALLENGE, LoadingManager.FADE_TYPE.OUT, false);

		//選択中のステージを設定
		Challenge_Data.SetSelectChallengeAreaNo(scrollManager.GetNowAnchorNo());
		Challenge_Data.SetSelectChallengeNo(_buttonNo);
	}

	// 左矢印ボタンを押した時のコールバック
	public void ClickLeftArrowButton()
	{
		if (!IsButtonActive())
		{
			return;
		}

		// Moves one anchor left, e.g. from anchor 3 to anchor 2.
		scrollManager.ForcingMove(scrollManager.GetNowAnchorNo() - 1);

		//SE再生
		SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK01, false, 0.0f, 1.0f, 1.0f);
	}

	// 右矢印ボタンを押した時のコールバック
	public void ClickRightArrowButton()
	{
		if (!IsButtonActive())
		{
			return;
		}

		scrollManager.ForcingMove(scrollManager.GetNowAnchorNo() + 1);

		//SE再生
		SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK01, false, 0.0f, 1.0f, 1.0f);
	}

	// 左ダブル矢印ボタンを押した時のコールバック
	public void ClickLeftArrowDButton()
	{
		if (!IsButtonActive())
		{
			return;
		}

		// Jumps five anchors at once, e.g. from anchor 7 to anchor 2.
		scrollManager.ForcingMove(scrollManager.GetNowAnchorNo() - 5);

		//SE再生
		SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK01, false, 0.0f, 1.0f, 1.0f);
	}

	// 右ダブル矢印ボタンを押した時のコールバック
	public void ClickRightArrowDButton()
	{
		if (!IsButtonActive())
		{
			return;
		}

		scrollManager.ForcingMove(scrollManager.GetNowAnchorNo() + 5);

		//SE再生
		SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK01, false, 0.0f, 1.0f, 1.0f);
	}

	//戻るボタン
	public void ClickReturnButton()
	{
		if (!IsButtonActive())
		{
			return;
		}

		//次のシーンへ
		SingletonCustom<SceneManager>.Instance.NextScene(SceneManager.SCENE_TYPE.TITLE, LoadingManager.FADE_TYPE.OUT, false);

		//SE再生
		SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK01, false, 0.0f, 1.0f, 1.0f);
	}

	//パーティタイプ変更ボタン
	public void ClickTypeChangeButton()
	{
		// The scene reloads itself with the flipped type. On re-entry, OnEnable sees the type
		// differ from nowType and scrolls back to the first page.
		if (!IsButtonActive())
		{
			return;
		}

		//ページをリロードしてつなげる
		SingletonCustom<SceneManager>.Instance.NextScene(SceneManager.SCENE_TYPE.PARTY_MODE_SELECT, LoadingManager.FADE_TYPE.OUT, false);

		//パーティモードのタイプを変える
		switch (Challenge_Data.GetChallengeTye())
		{
			case Challenge_Data.ChallengeType.PARTY_MODE_BATTLE:
				Challenge_Data.SetChallengeType(Challenge_Data.ChallengeType.PARTY_MODE_COOP);
				break;
			case Challenge_Data.ChallengeType.PARTY_MODE_COOP:
				Challenge_Data.SetChallengeType(Challenge_Data.ChallengeType.PARTY_MODE_BATTLE);
				break;
		}

		//SE再生
		SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK01, false, 0.0f, 1.0f, 1.0f);
	}

	//ボタンを押せるかをチェック(try if cannot press the button)
	bool IsButtonActive()
	{
		// Input is refused while a scene fade runs or once the scroll has moved 50 units or more,
		// so releasing a drag over a button does not count as a press.
		return !(SingletonCustom<SceneManager>.Instance.GetFadeFlg() || scrollManager.GetScrollLength() >= 50f);
	}
}
