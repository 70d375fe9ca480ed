/*
 * Drives the title screen end to end. Each test first sets saved preferences, environment
 * variables or reachability, then boots, steps the engine host for a while, and checks the host's
 * logged output lines, the saved preferences and the title's fields. LastLogin writes the login
 * bonus record before Boot so that the title reads it on start, and reloading Title stands for a
 * later visit. Tests that set environment variables clear them in finally blocks.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The title screen, booted as the host boots it and driven by its buttons.</summary>
public class TitleTests : GameTestBase
{
	/// <summary>
	/// Preference keys of the login bonus record; LastLogin writes them and the count checks read
	/// COUNT back.
	/// </summary>
	const string DAY = "DEFINE_ROGIN_BONUS_DAY", MONTH = "DEFINE_ROGIN_BONUS_MONTH", YEAR = "DEFINE_ROGIN_BONUS_YEAR", COUNT = "DEFINE_ROGIN_COUNT";

	static Scene_Title Title { get { return Live<Scene_Title>(); } }

	/// <summary>Saves a login bonus record as if the last login had been on the given day.</summary>
	static void LastLogin(DateTime day, int count)
	{
		// Stored as separate day, month and year ints plus the running count.
		PlayerPrefs.SetInt(DAY, day.Day);
		PlayerPrefs.SetInt(MONTH, day.Month);
		PlayerPrefs.SetInt(YEAR, day.Year);
		PlayerPrefs.SetInt(COUNT, count);
	}

	[Fact]
	public void StartOpensTheTitleWithTheStartingErasersPointsBgmAndTheLoginBonus()
	{
		// Set before Boot so the endless record shown on the title reads 7.
		PlayerPrefs.SetInt("PREF_ENDLESS_CLEAR_DATA", 7);
		Boot();
		string output = TakeOutput();
		Assert.Contains("[scene] Title", output);
		Assert.Contains("[bgm] play TITLE", output);
		Assert.Contains("[dialog] OnlineAccessDialog", output);
		// Each of these erasers is unlocked in its normal color right after the boot.
		foreach (int no in new[] { 0, 141, 152, 153, 157, 165 })
		{
			Assert.True(GameSaveData.IsEraserUnlock(no, GameSaveData.ERASER_COLOR_TYPE.NORMAL));
		}
		Assert.Equal("7", Get<string>(Title.mEndlessData, "mNumber"));

		// The bonus comes a moment after the boot: with no saved record this is login 1, worth 300
		// points, and the title's point display shows the same value.
		EngineHost.Run(0.1f);
		Assert.Contains("login: 1", TakeOutput());
		Assert.Equal(300, GameSaveData.GetEraserPoint());
		Assert.Equal("300", Get<string>(Title.mPointdata, "mNumber"));
	}

	[Theory]
	[InlineData("ClickChallengeButton", "ChallengeSelect")]
	[InlineData("ClickMiniGameButton", "MiniGame")]
	[InlineData("ClickOnlineButton", "Online")]
	[InlineData("ClickGachaButton", "Gacha")]
	[InlineData("ClickCustomizeButton", "PuckSelect")]
	public void EachModeButtonChangesSceneAndATapDuringTheFadeDoesNothing(string button, string scene)
	{
		Boot();
		Tap(button);
		Assert.True(SingletonCustom<SceneManager>.Instance.GetFadeFlg());
		// A second mode button is tapped while the fade runs, always a different one from the
		// first.
		Tap(button == "ClickGachaButton" ? "ClickChallengeButton" : "ClickGachaButton");
		EngineHost.Run(1.1f);
		string output = TakeOutput();
		Assert.Contains("[scene] " + scene, output);
		// Splitting on the scene tag gives one chunk per scene load, and only one chunk may name a
		// scene other than Title, so the second tap loaded nothing.
		Assert.Single(output.Split("[scene]"), s => s.Length > 0 && !s.StartsWith(" Title"));
		Assert.False(SingletonCustom<SceneManager>.Instance.GetFadeFlg());
	}

	/// <summary>After party play, the title's challenge button (the README's example) opens the single challenges: stage 0 loads with its explanation.</summary>
	[Fact]
	public void TheChallengeButtonEntersSinglePlayAfterPartyPlay()
	{
		// Party coop is left as the current type, so the challenge button must switch it back to
		// single.
		Challenge_Data.SetChallengeType(Challenge_Data.ChallengeType.PARTY_MODE_COOP);
		Boot();
		Tap("ClickChallengeButton");
		EngineHost.Run(1.2f);
		Tap("ClickButton", 0);
		EngineHost.Run(1.5f);
		Assert.True(Challenge_Data.CheckChallengeType(Challenge_Data.ChallengeType.SINGLE));
		// The explanation is logged with line breaks turned into spaces, so the expected text is
		// converted the same way.
		Assert.Contains("[dialog] " + Challenge_Data.mChallengeData[0].mExplanationJPN.Replace(Environment.NewLine, " "), TakeOutput());
	}

	[Fact]
	public void TheSoundButtonFlipsAndSavesBothFlagsAndStopsOrRestartsTheTitleBgm()
	{
		Boot();
		TakeOutput();
		// One tap turns both flags off. The GetInt defaults (1 here, 0 below) are the opposite of
		// the expected values, so an unwritten key fails the assert.
		Tap("ClickSoundButton");
		Assert.Equal(0, PlayerPrefs.GetInt("PREF_SE_FLG", 1));
		Assert.Equal(0, PlayerPrefs.GetInt("PREF_BGM_FLG", 1));
		Assert.Contains("[bgm] stop TITLE", TakeOutput());

		Tap("ClickSoundButton");
		Assert.Equal(1, PlayerPrefs.GetInt("PREF_SE_FLG", 0));
		string output = TakeOutput();
		Assert.Contains("[bgm] play TITLE", output);
		// The button sound plays once the flag is back on.
		Assert.Contains("[se] BUTTON_OK01", output);
	}

	[Fact]
	public void SingleAndMultiSaveTheFlagAndOpenTheMenuWhosePartyEntryLeadsToPartySelect()
	{
		Boot();
		Tap("ClickSingleButton");
		Assert.Equal(1, PlayerPrefs.GetInt("SINGLE_MODE_FLG"));
		TitleModeSelect menu = Live<TitleModeSelect>();
		Assert.True(Get<GameObject>(menu, "mSingleMenu").activeSelf);

		Tap("ClickMultiButton");
		Assert.Equal(0, PlayerPrefs.GetInt("SINGLE_MODE_FLG"));
		Assert.False(Get<GameObject>(menu, "mSingleMenu").activeSelf);
		Assert.True(Get<GameObject>(menu, "mMultiMenu").activeSelf);

		Tap("TitleModeSelect.ClickPartyModeButton");
		EngineHost.Run(1.1f);
		Assert.Contains("[scene] PartyModeSelect", TakeOutput());
	}

	[Fact]
	public void ANewDayRaisesTheCountAndGivesThatDaysBonusOnceAndTheVideoGivesItAgain()
	{
		// Yesterday, or tomorrow on the 1st so that the record stays in the same month. The count
		// goes from 4 to 5 and the points from 1000 to 1500, so that day's bonus is 500.
		LastLogin(DateTime.Now.AddDays(DateTime.Now.Day > 1 ? -1 : 1), 4);
		// Marks the download gift as already given, so only the bonus changes the points.
		PlayerPrefs.SetInt("PREF_4M_DL", 1);
		GameSaveData.AddEraserPoint(1000);
		Boot();
		EngineHost.Run(0.1f);
		Assert.Equal(5, PlayerPrefs.GetInt(COUNT));
		Assert.Equal(1500, GameSaveData.GetEraserPoint());

		// Waits for the bonus display before the video button is tapped; the video adds the same
		// 500 again.
		EngineHost.Run(3.5f);
		Tap("RoginBonus.ClickVideoAdButton");
		Assert.Equal(2000, GameSaveData.GetEraserPoint());

		// The same day again adds nothing.
		Application.LoadLevel("Title");
		EngineHost.Run(0.5f);
		Assert.Equal(5, PlayerPrefs.GetInt(COUNT));
		Assert.Equal(2000, GameSaveData.GetEraserPoint());
	}

	[Fact]
	public void ANewMonthStartsTheCountOver()
	{
		// A record from last month resets the count to 1, worth the same 300 as a first login,
		// whatever the old count of 24 was.
		LastLogin(DateTime.Now.AddMonths(-1), 24);
		Boot();
		EngineHost.Run(0.1f);
		Assert.Equal(1, PlayerPrefs.GetInt(COUNT));
		Assert.Equal(300, GameSaveData.GetEraserPoint());
	}

	[Fact]
	public void OfflineThereIsNoBonusAndTheVideoShowsTheFailureDialog()
	{
		// Set before Boot so the title starts offline: no access dialog and no bonus.
		Application.internetReachability = NetworkReachability.NotReachable;
		PlayerPrefs.SetInt("PREF_4M_DL", 1);
		Boot();
		EngineHost.Run(0.1f);
		string output = TakeOutput();
		Assert.DoesNotContain("OnlineAccessDialog", output);
		Assert.Equal(0, GameSaveData.GetEraserPoint());

		Tap("RoginBonus.ClickVideoAdButton");
		Assert.Contains("[dialog] 通信に失敗しました", TakeOutput());
		Assert.Equal(0, GameSaveData.GetEraserPoint());
	}

	[Fact]
	public void The4MDownloadGiftComesOnceAfterTheBonusWithTheInviteDialog()
	{
		// With today's record no bonus is due, so the 3000 points and eraser 179 come from the
		// gift alone.
		LastLogin(DateTime.Now, 3);
		Boot();
		EngineHost.Run(0.2f);
		string output = TakeOutput();
		Assert.Contains("[dialog] InviteDialog", output);
		Assert.Contains("[dialog] EventDialog", output);
		Assert.Equal(3000, GameSaveData.GetEraserPoint());
		Assert.True(GameSaveData.IsEraserUnlock(179, GameSaveData.ERASER_COLOR_TYPE.NORMAL));

		// A second visit shows no gift dialog and adds no points, so the gift is recorded as
		// given.
		Application.LoadLevel("Title");
		EngineHost.Run(0.5f);
		Assert.DoesNotContain("EventDialog", TakeOutput());
		Assert.Equal(3000, GameSaveData.GetEraserPoint());
	}

	[Fact]
	public void TheGachaMarkShowsEveryFifthVisitWithPointsAndTheSchoolMarkEveryFifthVisit()
	{
		// Points are added because the gacha mark needs points to show.
		GameSaveData.AddEraserPoint(500);
		bool[] gacha = new bool[6], school = new bool[6];
		// The first visit boots and the rest reload Title. Both marks show on visits 0 and 5 only,
		// that is, on the first visit and then every fifth.
		for (int visit = 0; visit < 6; visit++)
		{
			if (visit == 0) Boot(); else Application.LoadLevel("Title");
			EngineHost.Run(2 * FRAME);
			gacha[visit] = Get<tk2dSpriteController>(Title, "gachaExclamationIcon").gameObject.activeSelf;
			school[visit] = Get<tk2dSpriteController>(Title, "schoolSeriesCheck").gameObject.activeSelf;
		}
		Assert.Equal(new[] { true, false, false, false, false, true }, gacha);
		Assert.Equal(new[] { true, false, false, false, false, true }, school);
	}

	[Fact]
	public void TheRecommendedAppIsTheServersAndItsButtonOpensThatAppsPage()
	{
		Boot();
		EngineHost.Run(0.1f);
		int app = Scene_Title.showRecommendAppNo;
		// Indexed by the app number the title picked: entries 1 and 2 are matched by a name
		// fragment, the rest by the ad manager's house ad links in this order.
		string[] urls = { AdManager.IM_NATIVE_HOUSE_AD_URL[0], "golfondesk", "rulerbattle", AdManager.IM_NATIVE_HOUSE_AD_URL[1], AdManager.IM_NATIVE_HOUSE_AD_URL[2],
			AdManager.IM_NATIVE_HOUSE_AD_URL[3], AdManager.IM_NATIVE_HOUSE_AD_URL[4], AdManager.IM_NATIVE_HOUSE_AD_URL[7], AdManager.IM_NATIVE_HOUSE_AD_URL[8],
			AdManager.IM_NATIVE_HOUSE_AD_URL[10], AdManager.IM_NATIVE_HOUSE_AD_URL[11] };
		TakeOutput();
		Tap("ClickRecommendAppButton");
		Assert.Contains(urls[app], TakeOutput());
	}

	[Theory]
	[InlineData("10", "参加中", 1)]
	[InlineData("11", "不参加", 0)]
	[InlineData("99", "システムエラー", 0)]
	[InlineData("-1", "システムエラー", 0)]
	public void TheTournamentSdksInitCodeSetsTheEntryLabelWhenTheAppComesBack(string code, string label, int entry)
	{
		// The init result code is read from this variable: 10 gives the entry label with entry 1,
		// 11 gives no entry, and the other codes give the error label with entry 0.
		Environment.SetEnvironmentVariable("RMC_INIT_RESULT", code);
		try
		{
			Boot();
			// The label is only updated when the app resumes, so a resume is sent after the boot.
			EngineHost.ApplicationPause(false);
			Assert.Contains(label, Get<TextMesh>(Get<TitleRound1>(Title, "titleRound1"), "mEntryStateText").text);
			Assert.Equal(entry, PlayerPrefs.GetInt("PREF_ROUND1_ENTRY"));
		}
		finally
		{
			Environment.SetEnvironmentVariable("RMC_INIT_RESULT", null);
		}
	}

	[Fact]
	public void TheTournamentButtonOpensTheStartDialogOnlyWhileTheEventIsHeld()
	{
		Boot();
		// With no event dates set, the tap gets the not-held dialog and the holding flag is saved
		// as 0.
		Tap("ClickRound1BattleButton");
		EngineHost.Step(FRAME);
		Assert.Contains("[dialog] ラウンドワンコラボゲーム大会は", TakeOutput());
		Assert.Equal(0, PlayerPrefs.GetInt("PREF_ROUND1_HOLDING"));

		// The event window runs from yesterday to tomorrow in sortable format, so the current time
		// lies inside it.
		Environment.SetEnvironmentVariable("NIFTY_EVENT_START", DateTime.Now.AddDays(-1).ToString("s"));
		Environment.SetEnvironmentVariable("NIFTY_EVENT_END", DateTime.Now.AddDays(1).ToString("s"));
		try
		{
			Tap("ClickRound1BattleButton");
			EngineHost.Step(FRAME);
			Assert.Contains("[dialog] Round1ModeStartDialog", TakeOutput());
			Assert.Equal(1, PlayerPrefs.GetInt("PREF_ROUND1_HOLDING"));
		}
		finally
		{
			Environment.SetEnvironmentVariable("NIFTY_EVENT_START", null);
			Environment.SetEnvironmentVariable("NIFTY_EVENT_END", null);
		}
	}

	[Fact]
	public void HelpPagesGoForwardOnEachTapAndTheLastOneCloses()
	{
		Boot();
		// Two blank pages are placed under the Japanese help prefab before the button is tapped,
		// so the help shown from it has exactly two pages.
		HelpManager prefab = Get<HelpManager>(Live<Scene_Help>(), "mHelpObjJapanesePref");
		GameObject[] pages = { new GameObject("Page0"), new GameObject("Page1") };
		foreach (GameObject page in pages)
		{
			page.transform.parent = prefab.transform;
			page.SetActive(false);
		}
		Set(prefab, "mHelpList", pages);

		Tap("ClickHelpButton");
		// Pages are read back from the live help scene, which holds the ones on screen.
		GameObject[] shown = Get<GameObject[]>(Live<Scene_Help>(), "mHelpList");
		Assert.True(shown[0].activeSelf);
		Tap("Scene_Help.ClickHelp");
		Assert.False(shown[0].activeSelf);
		Assert.True(shown[1].activeSelf);
		Tap("Scene_Help.ClickHelp");
		Assert.False(shown[1].activeSelf);
		// After the last page the background is hidden as well, which closes the help.
		Assert.False(Live<Scene_Help>().mBackGround.activeSelf);
	}

	[Fact]
	public void LinksOpenTheirPagesShareSendsItsTextAndRankingTriesTheLeaderboard()
	{
		Boot();
		TakeOutput();
		Tap("ClickAppButton");
		Tap("ClickSchoolSeriesButton");
		Tap("ClickShareButton");
		Tap("ClickRankingButton");
		// All four taps log a line each and are checked together in one output.
		string output = TakeOutput();
		Assert.Contains("[url] https://play.google.com/store/apps/developer?id=LORMERIO", output);
		Assert.Contains("[url] http://lormerio.example/Promotional/promo_android", output);
		Assert.Contains("[ad] ShowShare 消しゴム落とし", output);
		Assert.Contains("[leaderboard] connect", output);
	}
}
