/*
 * Tests of the challenge select, which is reached from the title the way a player would reach it.
 * Enter fills the shared page prefab with stage buttons, sets the help-seen preference, boots the
 * game, trims the stage list to the requested number of areas and then taps into the scene. The
 * helpers read the scene's private fields by name, so assertions can check the anchor, the pages,
 * the lock objects and the dialog that is waiting. Drag and the Tap calls feed touches and button
 * calls, and EngineHost.Run advances time so that scrolls and fades can finish. Dispose empties
 * the prefab's button list so the next test starts from an empty prefab.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The challenge select, entered from the title as the host does and driven by its buttons.</summary>
public class ChallengeSelectTests : GameTestBase
{
	/// <summary>
	/// Short alias used for every save and unlock call in this file.
	/// </summary>
	const Challenge_Data.ChallengeType SINGLE = Challenge_Data.ChallengeType.SINGLE;

	/// <summary>The page prefab is not in the project: its six stage buttons are laid out under it here.</summary>
	static ChallengeSelect_Page PagePrefab { get { return (Resources.Load("ChallengeSelectPage") as GameObject).GetComponent<ChallengeSelect_Page>(); } }

	/// <summary>
	/// Enter writes this test's buttons into the prefab, and Resources.Load returns that same
	/// prefab every time, so the list is emptied before the base teardown runs.
	/// </summary>
	public override void Dispose()
	{
		Set(PagePrefab, "buttonList", new ChallengeSelect_Button[0]);
		base.Dispose();
	}

	/// <summary>Boots, keeps the first areas of the stage list, and taps into the challenge select.</summary>
	static Scene_ChallengeSelect Enter(int areas, bool helpSeen = true)
	{
		// One button per stage of an area. Marks reads six of them, one for each stage slot on a
		// page.
		ChallengeSelect_Button[] buttons = new ChallengeSelect_Button[Challenge_Data.CHALLENGE_ONESET_NUM];
		for (int i = 0; i < buttons.Length; i++)
		{
			buttons[i] = (Resources.Load("ChallengeSelectButton" + i) as GameObject).GetComponent<ChallengeSelect_Button>();
			buttons[i].transform.parent = PagePrefab.transform;
		}
		Set(PagePrefab, "buttonList", buttons);
		// Passing false stores 0, and the help test expects that value to make the help open by
		// itself.
		PlayerPrefs.SetInt("PREF_HELP_OPEN", helpSeen ? 1 : 0);
		Boot();
		// The list must hold at least the requested number of areas, or RemoveRange throws. For
		// example, Enter(3) keeps areas 0 to 2 and drops the rest.
		List<Challenge_StageList.AreaStageList> list = SingletonCustom<Challenge_StageList>.Instance.singleStageList;
		list.RemoveRange(areas, list.Count - areas);
		// Lets 1.2 s of play pass after the title's challenge tap before Live looks up the select
		// scene.
		Tap("ClickChallengeButton");
		EngineHost.Run(1.2f);
		return Live<Scene_ChallengeSelect>();
	}

	static ScrollManager Scroll(Scene_ChallengeSelect scene) { return Get<ScrollManager>(scene, "scrollManager"); }

	/// <summary>Page slot 1 shows the area at the anchor, slots 0 and 2 its neighbours.</summary>
	static ChallengeSelect_Page Page(Scene_ChallengeSelect scene, int slot) { return Get<List<ChallengeSelect_Page>>(scene, "selectPageList")[slot]; }

	static ChallengeSelect_Button Button(ChallengeSelect_Page page, int no) { return Get<ChallengeSelect_Button[]>(page, "buttonList")[no]; }

	static bool Locked(ChallengeSelect_Page page) { return Get<GameObject>(page, "lockObj").activeSelf; }

	static int Points { get { return GameSaveData.GetEraserPoint(); } }

	/// <summary>
	/// Holds the name of the first method stored in the open dialog. Tests compare it with
	/// "UnlockChallenge" or "PlayVideAd" to tell which dialog the lock tap opened.
	/// </summary>
	static string DialogMethod { get { return Get<string[]>(SingletonCustom<Tk2dDialogManager>.Instance, "mMethods")[0]; } }

	/// <summary>The finger goes down, moves sideways by dx, and lifts unless told to stay.</summary>
	static void Drag(float dx, bool lift = true)
	{
		// The finger goes down at (400, 600) and moves by dx one frame later. When lift is false
		// the finger stays down, so a test can act in the middle of a drag.
		EngineHost.Touch(new Vector3(400f, 600f, 0f), true);
		EngineHost.Step(FRAME);
		EngineHost.Touch(new Vector3(400f + dx, 600f, 0f), true);
		EngineHost.Step(FRAME);
		if (lift)
		{
			EngineHost.Touch(Input.mousePosition, false);
			EngineHost.Step(FRAME);
		}
	}

	[Fact]
	public void EachAreaHasALabelledPageWithClearMarksAndArrowsThatHideAtTheEnds()
	{
		// A stage number is area × 6 + slot. Stage 1 marks slot 1 of area 0's page, and stage 8 (1
		// × 6 + 2) marks slot 2 of area 1's page. The two Marks checks below trace exactly these
		// values.
		Challenge_Data.SetChallengeClearData(SINGLE, 1, true);
		Challenge_Data.SetChallengeClearData(SINGLE, 8, true);
		Scene_ChallengeSelect scene = Enter(3);
		// Index 0 of each array is the single-step arrow and index 1 is the double-step arrow. On
		// the first page both left arrows must be hidden.
		GameObject[] left = { new GameObject("Left"), new GameObject("LeftD") }, right = { new GameObject("Right"), new GameObject("RightD") };
		Set(scene, "pageLeftMoveBtn", left);
		Set(scene, "pageRightMoveBtn", right);
		EngineHost.Step(FRAME);
		bool[] Marks() { return Get<ChallengeSelect_Button[]>(Page(scene, 1), "buttonList").Select(b => Get<GameObject>(b, "clearMark").activeSelf).ToArray(); }
		string Label(int slot) { return Get<TextMesh>(Page(scene, slot), "areaNoText").text; }

		Assert.Equal(new[] { "エリア１", "エリア２" }, new[] { Label(1), Label(2) });
		// At anchor 0 no area comes before the first one, so neighbour slot 0 is inactive.
		Assert.False(Page(scene, 0).gameObject.activeSelf);
		Assert.Equal(new[] { false, true, false, false, false, false }, Marks());
		Assert.True(!left[0].activeSelf && !left[1].activeSelf && right[0].activeSelf && right[1].activeSelf);

		// The button name is used exactly as the scene spells it.
		Tap("ClicRightArrowButton");
		EngineHost.Run(1f);
		Assert.Equal(1, Scroll(scene).GetNowAnchorNo());
		Assert.Equal(new[] { "エリア１", "エリア２", "エリア３" }, new[] { Label(0), Label(1), Label(2) });
		Assert.Equal(new[] { false, false, true, false, false, false }, Marks());
		Assert.True(left[0].activeSelf && right[0].activeSelf);

		// Five pages on from area 2 stops at the last page, the coming-soon one after area 3.
		Tap("ClickRightArrowDButton");
		EngineHost.Run(1f);
		Assert.Equal(3, Scroll(scene).GetNowAnchorNo());
		Assert.True(left[1].activeSelf && !right[0].activeSelf && !right[1].activeSelf);
		Assert.Equal("エリア３", Label(0));

		// The double-left arrow goes straight back from the last page to anchor 0.
		Tap("ClickLeftArrowDButton");
		EngineHost.Run(1f);
		Assert.Equal(0, Scroll(scene).GetNowAnchorNo());
		Assert.Equal("エリア１", Label(1));
	}

	/// <summary>
	/// The rows are: four clears of area 0 open area 1; three clears leave it locked; six clears in
	/// area 1 itself (stages 6 to 11) do not count; and the saved unlock flag alone opens it.
	/// </summary>
	[Theory]
	[InlineData(0, 4, false, false)]
	[InlineData(0, 3, false, true)]
	[InlineData(6, 6, false, true)]
	[InlineData(0, 0, true, false)]
	public void AreaOneOpensWithFourOfAreaZerosStagesClearedOrItsSavedUnlockFlag(int firstClear, int clears, bool unlockFlag, bool locked)
	{
		for (int i = firstClear; i < firstClear + clears; i++)
		{
			Challenge_Data.SetChallengeClearData(SINGLE, i, true);
		}
		if (unlockFlag)
		{
			Challenge_Data.UnlockChallenge(SINGLE, 1);
		}
		Scene_ChallengeSelect scene = Enter(2);
		// Area 0 is expected to stay unlocked in every row.
		Assert.False(Locked(Page(scene, 1)));
		Assert.Equal(locked, Locked(Page(scene, 2)));
	}

	[Fact]
	public void AStageTapSavesAreaTimesSixPlusItsNumberAndLoadsTheChallengeButNotDuringADragOrTheFade()
	{
		Challenge_Data.UnlockChallenge(SINGLE, 1);
		Scene_ChallengeSelect scene = Enter(2);
		// The finger stays down, so the tap on the next line happens during the drag. The test
		// expects no fade and no saved stage number.
		Drag(-60f, false);
		Button(Page(scene, 1), 2).ClickButton();
		Assert.False(SingletonCustom<SceneManager>.Instance.GetFadeFlg());
		Assert.Equal(0, Challenge_Data.GetSelectChallengeNo());

		// The swipe turns to area 1; its stage 2 is number 8.
		EngineHost.Touch(Input.mousePosition, false);
		// After the finger lifts, the -60 swipe settles on area 1.
		EngineHost.Run(1f);
		Button(Page(scene, 1), 2).ClickButton();
		// This second tap falls inside the fade started by the first one. If it were taken, it
		// would save 1 × 6 + 0 = 6 instead of 8.
		Button(Page(scene, 1), 0).ClickButton();
		EngineHost.Run(1.1f);
		Assert.Equal(8, Challenge_Data.GetSelectChallengeNo());
		Assert.Contains("[scene] Challenge", TakeOutput());
	}

	/// <summary>
	/// With 750 units per page, -30 is closer to page 0, while -60 already counts as a swipe to
	/// page 1. -1600 settles on 2, the page nearest to 1600 / 750 ≈ 2.1. Dragging +100 from page 0
	/// has no earlier page to go to, so it stays on page 0.
	/// </summary>
	[Theory]
	[InlineData(-30f, 0)]
	[InlineData(-60f, 1)]
	[InlineData(-1600f, 2)]
	[InlineData(100f, 0)]
	public void ADragSettlesOnTheNearestPageOrTheNextOneForASwipe(float dx, int page)
	{
		Scene_ChallengeSelect scene = Enter(3);
		Drag(dx);
		EngineHost.Run(1f);
		Assert.Equal(page, Scroll(scene).GetNowAnchorNo());
		// Pages lie 750 units apart, so page 2 sits at x = -1500. The check allows a precision of
		// one decimal place.
		Assert.Equal(-750f * page, Scroll(scene).GetScrollObj().localPosition.x, 1);
	}

	[Fact]
	public void TappingALockedAreaWith5000PointsAsksThenOkSavesTheFlagAndTakesThePoints()
	{
		Scene_ChallengeSelect scene = Enter(2);
		// Adds whatever difference brings the total to exactly 5000, which may be a negative
		// amount.
		GameSaveData.AddEraserPoint(5000 - Points);
		Tap("ClicRightArrowButton");
		EngineHost.Run(1f);
		Page(scene, 1).ClickLockButton();
		Assert.Equal("UnlockChallenge", DialogMethod);
		// Asking for confirmation must not take any points yet. Only OK, at button 0, saves the
		// flag and takes all 5000.
		Assert.Equal(5000, Points);

		Tap("Tk2dDialogManager.ClickButton", 0);
		Assert.True(Challenge_Data.IsUnlockChallenge(SINGLE, 1));
		Assert.Equal(0, Points);
		Assert.False(Locked(Page(scene, 1)));
	}

	[Fact]
	public void ATypedUnlockAndALockedAreasStageTapLeaveTheAreaLockedAndThePointsAsTheyWere()
	{
		Scene_ChallengeSelect scene = Enter(2);
		Tap("ClicRightArrowButton");
		EngineHost.Run(1f);
		int points = Points;
		// Clears the log so the last assert sees only what the two calls below print.
		TakeOutput();
		// Calling UnlockChallenge with no open dialog must not unlock area 1. The stage tap that
		// follows is on a locked page, so no scene loads.
		Tap("UnlockChallenge");
		Tap("ClickButton", 6);
		EngineHost.Run(1f);
		Assert.False(Challenge_Data.IsUnlockChallenge(SINGLE, 1));
		Assert.True(Locked(Page(scene, 1)));
		Assert.Equal(points, Points);
		Assert.DoesNotContain("[scene]", TakeOutput());
	}

	[Fact]
	public void ShortOfPointsTheLockTapOffersFreePointsAndTakesNone()
	{
		Scene_ChallengeSelect scene = Enter(2);
		// At 4999 the player is one point short of the 5000 price, so the lock tap offers the
		// video dialog instead of the unlock dialog.
		GameSaveData.AddEraserPoint(4999 - Points);
		Tap("ClicRightArrowButton");
		EngineHost.Run(1f);
		Page(scene, 1).ClickLockButton();
		Assert.Equal("PlayVideAd", DialogMethod);
		Tap("Tk2dDialogManager.ClickButton", 0);
		EngineHost.Run(0.6f);
		Assert.True(SingletonCustom<PointGetManager>.Instance.IsOpenDialog());
		Assert.Equal(4999, Points);
		Assert.False(Challenge_Data.IsUnlockChallenge(SINGLE, 1));
		Assert.True(Locked(Page(scene, 1)));

		// The offer's video adds points, and then the lock tap asks to confirm.
		Tap("PointGetManager.ClickVideoButton");
		Assert.False(SingletonCustom<PointGetManager>.Instance.IsOpenDialog());
		// The video adds 100 points: 4999 + 100 = 5099, which clears the 5000 price. The next lock
		// tap therefore asks to unlock.
		Assert.Equal(5099, Points);
		Page(scene, 1).ClickLockButton();
		Assert.Equal("UnlockChallenge", DialogMethod);
	}

	[Fact]
	public void HelpShowsByItselfOnTheFirstVisitOnlyBlocksDragsItsButtonShowsItAgainAndATapClosesIt()
	{
		Scene_ChallengeSelect scene = Enter(2, false);
		ChallengeSelect_Help help = Get<ChallengeSelect_Help>(scene, "help");
		Assert.True(help.IsShow());
		// While the help is showing, a -60 drag, which would otherwise swipe to page 1, leaves the
		// anchor at 0.
		Drag(-60f);
		EngineHost.Run(1f);
		Assert.Equal(0, Scroll(scene).GetNowAnchorNo());

		Tap("ChallengeSelect_Help.ClickHelp");
		EngineHost.Run(0.6f);
		Assert.False(help.IsShow());

		Tap("ClickTitleButton");
		EngineHost.Run(1.1f);
		Tap("ClickChallengeButton");
		EngineHost.Run(1.2f);
		scene = Live<Scene_ChallengeSelect>();
		// On the second visit the help-seen preference is set, so no help object is made until the
		// help button is tapped.
		Assert.Null(Get<ChallengeSelect_Help>(scene, "help"));
		Tap("ClickHelpButton");
		Assert.True(Get<ChallengeSelect_Help>(scene, "help").IsShow());
	}

	[Fact]
	public void TheTitleButtonGoesBackToTheTitle()
	{
		Enter(2);
		TakeOutput();
		Tap("ClickTitleButton");
		EngineHost.Run(1.1f);
		Assert.Contains("[scene] Title", TakeOutput());
	}
}
