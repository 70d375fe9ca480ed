/*
 * Drives the daily mini game from its title entry through stage creation, start direction, shot,
 * stop and result. FromTitle taps into the scene and steps one frame past its arrival, by which
 * point the stage exists. Play adds the stage choice, a layOut callback on the created stage, the
 * help OK, and the waits until the player manager's start flag is set. Shoot, Stop and Drop stand
 * in for input and physics: a shot tap, a forced rest at a z, and a GoalCheck trigger on an
 * object.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// The daily mini game, entered from the title after the start. The scene's manager and its blank
/// stage and eraser prefabs come from the start's layout; a test lays out the created stage as its
/// prefab would hold it (targets, anchors, zones) and does the physics engine's part. A previous
/// day's play is a saved date key of that day; the clock is never changed.
/// </summary>
public class MiniGameTests : GameTestBase
{
	static Scene_MiniGame Scene { get { return Live<Scene_MiniGame>(); } }
	static MiniGame_MiniGameManager Game { get { return SingletonCustom<MiniGame_MiniGameManager>.Instance; } }
	static MiniGame_Player Eraser { get { return SingletonCustom<MiniGame_PlayerManager>.Instance.GetMyEraser(); } }
	/// <summary>
	/// Reads the player manager's mGameStartFlg field by name. Play asserts on it, and so do the
	/// tests that expect play not to start.
	/// </summary>
	static bool Started { get { return Get<bool>(SingletonCustom<MiniGame_PlayerManager>.Instance, "mGameStartFlg"); } }

	/// <summary>
	/// The same builder is used to write and to read keys, so they agree. In a .NET custom format
	/// '/' is replaced by the current culture's date separator.
	/// </summary>
	static string Key(DateTime day) { return "DEFINE_MINI_GAME_" + day.ToString("yyyy/MM/dd"); }

	/// <summary>From the title into the mini game, up to the frame that creates the stage.</summary>
	static void FromTitle()
	{
		Tap("ClickMiniGameButton");
		while (Live<Scene_MiniGame>() == null) EngineHost.Step(FRAME);
		// This extra frame is the one that creates the stage and eraser, so callers can lay them
		// out right after it.
		EngineHost.Step(FRAME);
	}

	/// <summary>
	/// Starts with stage no chosen, enters, lays the stage out and says OK until play starts. The
	/// scene's end presentation finds its eraser by the home-run eraser's name; another stage's
	/// eraser is handed to it.
	/// </summary>
	static void Play(int no = 0, Action<MiniGame_MiniGame> layOut = null)
	{
		Boot();
		Scene_MiniGame.SetSelectMiniGameNo(no);
		FromTitle();
		// layOut runs before the help OK, so its fields are set before play starts.
		if (layOut != null) layOut(Game.GetMiniGame());
		// For any stage but 0, the end presentation's eraser field is pointed at this stage's
		// eraser.
		if (no != 0) Set(Scene.mHomerunEraser, "mMiniGameEraser", Eraser.gameObject);
		EngineHost.Run(0.6f);
		Tap("ClickHelpOK");
		EngineHost.Run(1.6f);
		Assert.True(Started);
	}

	static MiniGame_Object Obj()
	{
		GameObject go = new GameObject("TargetObj");
		go.AddComponent<Rigidbody>();
		return go.AddComponent<MiniGame_Object>();
	}

	/// <summary>
	/// The same object is both the only target and the only object. y is 360 in both angle limits;
	/// the x and z limits are the ones row 2 (z 80 against 45) and row 24 (x back from 90) test
	/// against.
	/// </summary>
	static void Targets(MiniGame_MiniGame s, MiniGame_Object target)
	{
		Set(s, "mTarget", new[] { target });
		Set(s, "mObject", new[] { target });
		Set(s, "mFallRot", new Vector3(45, 360, 45));
		Set(s, "mCheckRot", new Vector3(10, 360, 10));
	}

	static void Shoot()
	{
		Tap("MiniGame_PlayerManager.Shot", 180);
		EngineHost.Run(0.2f);
	}

	/// <summary>The physics engine stops the eraser at z.</summary>
	static void Stop(float z = -5)
	{
		// Both velocities are zeroed before the 0.2 s run, so the stop check sees the eraser at
		// rest at z.
		Eraser.transform.position = new Vector3(0, 0, z);
		Eraser.rigidbody.velocity = Vector3.zero;
		Eraser.rigidbody.angularVelocity = Vector3.zero;
		EngineHost.Run(0.2f);
	}

	/// <summary>The goal check's trigger: the object falls off the desk.</summary>
	static void Drop(Component obj)
	{
		GameObject goal = new GameObject("GoalCheck");
		goal.tag = "GoalCheck";
		// Sends OnTriggerEnter to the object itself with a collider on a GoalCheck-tagged object.
		obj.SendMessage("OnTriggerEnter", goal.AddComponent<BoxCollider>());
	}

	#region Once a day

	[Fact]
	public void PlayedYesterdayItPlaysTodayAndMarksTheDayAndASecondEntryTodayShowsTheLastPlayDate()
	{
		// Only yesterday's key is set, so today still counts as unplayed.
		PlayerPrefs.SetInt(Key(DateTime.Now.AddDays(-1)), 1);
		Boot();
		FromTitle();
		EngineHost.Run(0.6f);
		// Before the OK, the title dialog is up and play has not started.
		Assert.True(Scene.mHomerunTitleDialog.activeSelf);
		Assert.False(Started);
		Tap("ClickHelpOK");
		EngineHost.Run(1.6f);
		Assert.True(Started);
		// Starting play marks today's key with 1, and the first entry of the day shows no time
		// dialog.
		Assert.Equal(1, PlayerPrefs.GetInt(Key(DateTime.Now)));
		Assert.False(Scene.mHomerunTimeDialog.activeSelf);
		int points = GameSaveData.GetEraserPoint();
		Shoot();
		Stop();
		EngineHost.Run(4f);
		// The blank check anchor is at the start, so a stop past it is an out.
		Assert.Equal(points + 50, GameSaveData.GetEraserPoint());

		// The second entry on the same day: after the OK the time dialog opens instead of play,
		// showing the last play date in the language's format.
		Tap("Result_HomerunEraser.ClickTitleButton");
		EngineHost.Run(1.1f);
		FromTitle();
		EngineHost.Run(0.6f);
		Tap("ClickHelpOK");
		EngineHost.Run(1.6f);
		Assert.True(Scene.mHomerunTimeDialog.activeSelf);
		DateTime d = DateTime.Now;
		Assert.Equal(Define.IsEnglishLanguage() ? d.Month + "/" + d.Day + "/" + d.Year : d.Year + "年" + d.Month + "月" + d.Day + "日", Scene.mHomerunEraser.mLastPlay.text);
		Assert.False(Started);
		// A shot tap while not started leaves the eraser neither stopped nor dropped, and the game
		// not failed.
		Tap("MiniGame_PlayerManager.Shot", 180);
		Assert.False(Eraser.IsStop() || Eraser.IsDrop() || Game.IsGameFailed());
	}

	[Fact]
	public void WithNoNetworkTheDialogShowsTheErrorAndTheDayStaysUnmarkedUntilAnOkOnline()
	{
		Boot();
		FromTitle();
		// Reachability is cut after entering but before the OK, so the OK opens the error dialog,
		// leaves today's key at 0 and does not start play.
		Application.internetReachability = NetworkReachability.NotReachable;
		Tap("ClickHelpOK");
		EngineHost.Run(2f);
		Assert.True(Get<GameObject>(Scene.mMiniGameDialog, "dialog").activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt(Key(DateTime.Now), 0));
		Assert.False(Started);
		Tap("MiniGame_Dialog.ClickHide");
		EngineHost.Run(0.4f);
		Assert.False(Get<GameObject>(Scene.mMiniGameDialog, "dialog").activeSelf);

		// With the network back, the same OK starts play.
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Tap("ClickHelpOK");
		EngineHost.Run(1.6f);
		Assert.True(Started);
	}

	[Fact]
	public void ThePausesRetryReplaysWithoutTheHelpAndTheNextEntryStillChecksTheDate()
	{
		Play();
		Tap("ClickPauseButton");
		// The retry reloads the MiniGame scene. By 0.6 s the retry flag is already cleared, and
		// play then starts with no title dialog.
		Tap("MiniGame_Pause.ClickRetryButton");
		EngineHost.Run(0.6f);
		Assert.Contains("[scene] MiniGame", TakeOutput());
		Assert.False(Scene_MiniGame.gsMiniGameRetry);
		EngineHost.Run(1.1f);
		Assert.True(Started);
		Assert.False(Scene.mHomerunTitleDialog.activeSelf);

		Tap("ClickPauseButton");
		Tap("MiniGame_Pause.ClickTitleButton");
		EngineHost.Run(1.1f);
		// Entering again from the title brings back the title dialog, and then the time dialog,
		// because today's key is now set.
		FromTitle();
		EngineHost.Run(0.6f);
		Assert.True(Scene.mHomerunTitleDialog.activeSelf);
		Tap("ClickHelpOK");
		EngineHost.Run(1.6f);
		Assert.True(Scene.mHomerunTimeDialog.activeSelf);
		Assert.False(Started);
	}

	#endregion

	#region Stages

	[Fact]
	public void CreateStageBuildsTheChosenStageAndItsEraserAtTheAnchorWithTheRowsCameraHeight()
	{
		Boot();
		Scene_MiniGame.SetSelectMiniGameNo(19);
		FromTitle();
		// The stage comes from mStagePref at the chosen row. The eraser comes from mPlayerPref at
		// that row's mUseEraserNo and sits on the stage's player anchor.
		Assert.Equal(Game.mStagePref[19].name + "(Clone)", Game.GetMiniGame().name);
		Assert.Equal(Game.mPlayerPref[MiniGame_Data.mMiniGameData[19].mUseEraserNo].name + "(Clone)", Eraser.name);
		Assert.Equal(Game.GetMiniGame().mPlayerAnchor.transform.position, Eraser.transform.position);
		Assert.Equal(-3.9f, Scene.m3DCamera.transform.localPosition.y);
	}

	/// <summary>Row 5 drops all, 2 knocks over, 14 keeps the target on the desk, 24 turns (the dice), 28 deletes all.</summary>
	[Theory]
	[InlineData(5)]
	[InlineData(2)]
	[InlineData(14)]
	[InlineData(24)]
	[InlineData(28)]
	public void EachTargetRuleClearsOnlyOnceItsConditionHolds(int no)
	{
		// target is filled by the layout callback and used afterwards in the switch.
		MiniGame_Object target = null;
		Play(no, s =>
		{
			Targets(s, target = Obj());
			// Row 24's target starts with x at 90, so its rule clears only once the switch turns
			// it back to 0.
			if (no == 24) target.transform.eulerAngles = new Vector3(90, 0, 0);
			// Row 14's target starts out moving, so it is not at rest until the switch stops it.
			if (no == 14) target.rigidbody.velocity = Vector3.forward;
		});
		Assert.False(Game.IsGameClear());

		Shoot();
		switch (no)
		{
			case 5: Drop(target); break;
			case 2: target.transform.eulerAngles = new Vector3(0, 0, 80); break;
			case 14: target.rigidbody.velocity = Vector3.zero; break;
			case 24: target.transform.eulerAngles = Vector3.zero; break;
			case 28: target.gameObject.SetActive(false); break;
		}
		Stop();
		Assert.True(Game.IsGameClear());
		Assert.False(Game.IsGameFailed());
	}

	/// <summary>Row 1 has no clear rule and one shot.</summary>
	[Theory]
	[InlineData("stock")]
	[InlineData("drop")]
	[InlineData("tilt")]
	public void TheLastShotsStopOrAGuardedObjectDroppedOrTiltedFails(string how)
	{
		MiniGame_Object vase = null;
		// Row 1's only object is the vase, guarded against drops and against tilts beyond 30 on x
		// or z.
		Play(1, s => Set(s, "mObject", new[] { vase = Obj() }));
		vase.DROP_NG_FLG = true;
		Set(vase, "FALL_NG_FLG", true);
		Set(vase, "FALL_CHECK_ROT", new Vector3(30, 360, 30));
		Shoot();
		if (how == "drop") Drop(vase);
		if (how == "tilt")
		{
			vase.rigidbody.angularVelocity = Vector3.forward;
			// z 60 with spin is past the 30 limit set above.
			vase.transform.eulerAngles = new Vector3(0, 0, 60);
		}
		EngineHost.Run(0.1f);
		// A drop or tilt fails within 0.1 s. With "stock", failure comes only after the last shot
		// stops.
		Assert.Equal(how != "stock", Game.IsGameFailed());
		vase.rigidbody.angularVelocity = Vector3.zero;
		Stop();
		Assert.True(Game.IsGameFailed());
	}

	#endregion

	#region Home run

	/// <summary>-1: the eraser drops after a home-run zone; -2: it stops past the check anchor.</summary>
	[Theory]
	[InlineData((int)Homerun_Area.HOMERUN, 500, "BASEBALL_HOMERUN")]
	[InlineData((int)Homerun_Area.THREEBASE, 300, "BASEBALL_HIT")]
	[InlineData((int)Homerun_Area.TWOBASE, 200, "BASEBALL_HIT")]
	[InlineData((int)Homerun_Area.HIT, 100, "BASEBALL_HIT")]
	[InlineData((int)Homerun_Area.OUT, 50, "BASEBALL_OUT")]
	[InlineData((int)Homerun_Area.DOUBLE_PLAY, 30, "BASEBALL_OUT")]
	[InlineData(-1, 50, "BASEBALL_OUT")]
	[InlineData(-2, 50, "BASEBALL_OUT")]
	public void TheZoneTheEraserStopsInScoresItsPointsAndTheCounterCountsUpToThem(int zone, int points, string se)
	{
		// The check anchor is put at z -10. A stop at -5 is short of it, and -12 (case -2) is past
		// it.
		Play(0, s => Set(s, "mCheckAnchor", new GameObject("CheckAnchor") { transform = { position = new Vector3(0, 0, -10) } }.transform));
		int before = GameSaveData.GetEraserPoint();
		Shoot();
		PointCheck_HomerunEraser area = new GameObject("Area").AddComponent<PointCheck_HomerunEraser>();
		// Cases -1 and -2 use the HOMERUN zone, so their 50 points show that a drop after the
		// zone, or a stop past the anchor, scores as an out.
		Set(area, "POINT_NUM", zone >= 0 ? zone : (int)Homerun_Area.HOMERUN);
		// The collider added here is what OnTriggerStay receives.
		Collider col = Eraser.gameObject.AddComponent<BoxCollider>();
		area.SendMessage("OnTriggerStay", col);
		if (zone == -1)
		{
			// Drops the eraser, then sends the zone another stay message a frame later, so the
			// zone is reached after the drop.
			Drop(Eraser);
			EngineHost.Step(FRAME);
			area.SendMessage("OnTriggerStay", col);
		}
		TakeOutput();
		Stop(zone == -2 ? -12 : -5);
		EngineHost.Run(4f);
		Assert.Equal(before + points, GameSaveData.GetEraserPoint());
		Assert.Contains("[se] " + se, TakeOutput());
		Result_HomerunEraser result = Live<Result_HomerunEraser>();
		Assert.StartsWith(points + "P", result.PointText.text);

		// Four seconds in, the counter is strictly between the old and new totals (for a home run,
		// between before+1 and before+499). Six more seconds bring it to the total.
		int shown = int.Parse(result.miniGamePoint.pointText.text);
		Assert.InRange(shown, before + 1, before + points - 1);
		EngineHost.Run(6f);
		Assert.Equal((before + points).ToString(), result.miniGamePoint.pointText.text);
	}

	#endregion

	#region Start, pause and result

	[Fact]
	public void TheStartDirectionPlaysBeforePlayAndItsTextFadesOutOverTheDeleteTime()
	{
		Boot();
		FromTitle();
		GameObject text = new GameObject("Text");
		text.AddComponent<Rigidbody>();
		// The start direction's text is replaced with one sprite carrying a Rigidbody, so its
		// falling velocity can be read.
		Scene.mStartDirection.mStartText = new[] { text.AddComponent<tk2dSpriteController>() };
		EngineHost.Run(0.6f);
		Tap("ClickHelpOK");
		EngineHost.Run(0.6f);
		Assert.True(text.rigidbody.velocity.y < 0);
		Assert.False(Started);
		EngineHost.Run(1.1f);
		Assert.True(Started);
		EngineHost.Run(2.25f);
		// The fade is partway at 2.25 s after the start and done by 2.55 s.
		Assert.InRange(Scene.mStartDirection.mStartText[0].ColorA, 0.05f, 0.5f);
		EngineHost.Run(0.3f);
		Assert.Equal(0.0f, Scene.mStartDirection.mStartText[0].ColorA);
	}

	[Fact]
	public void EscapePausesAndThePauseResumesSwitchesTheSoundAndShowsTheHelp()
	{
		Play();
		// Escape alone pauses, and a shot tap during the pause leaves the eraser in standby.
		EngineHost.PressKey(KeyCode.Escape);
		EngineHost.Step(FRAME);
		Assert.True(StateBaseClass.CheckPauseFlg(StateBaseClass.PAUSE_LEVEL.GAME));
		Tap("MiniGame_PlayerManager.Shot", 180);
		Assert.True(Eraser.IsStandby());

		Tap("MiniGame_Pause.ClickSoundButton");
		// The sound button turns sound effects off and switches its sprite to btn_sound_off.
		Assert.False(SingletonCustom<AudioManager>.Instance.GetSeFlg());
		Assert.Equal("btn_sound_off", Live<MiniGame_Pause>().mSoundButton.GetComponent<tk2dSprite>().CurrentSpriteName);
		// The help prefab gets one inactive page, so the help button's effect shows as that page
		// becoming active.
		HelpManager help = Get<HelpManager>(Live<Scene_Help>(), "mHelpObjJapanesePref");
		GameObject page = new GameObject("Page0");
		page.transform.parent = help.transform;
		page.SetActive(false);
		Set(help, "mHelpList", new[] { page });
		Tap("MiniGame_Pause.ClickHelpButton");
		Assert.True(Get<GameObject[]>(Live<Scene_Help>(), "mHelpList")[0].activeSelf);

		MiniGame_Pause pause = Live<MiniGame_Pause>();
		Tap("MiniGame_Pause.ClickResumeButton");
		Assert.False(pause.gameObject.activeSelf);
		Assert.False(StateBaseClass.CheckPauseFlg(StateBaseClass.PAUSE_LEVEL.GAME));
		// After resume, the same shot tap takes the eraser out of standby.
		Tap("MiniGame_PlayerManager.Shot", 180);
		Assert.False(Eraser.IsStandby());
	}

	[Theory]
	[InlineData("MiniGame_Pause.ClickTitleButton", "[scene] Title")]
	[InlineData("MiniGame_Pause.ClickChallengeButton", "[scene] ChallengeSelect")]
	[InlineData("MiniGame_Pause.ClickSteseleButton", "[scene] ChallengeSelect")]
	[InlineData("Result_HomerunEraser.ClickTitleButton", "[scene] Title")]
	[InlineData("Result_HomerunEraser.ClickChallengeButton", "[scene] ChallengeSelect")]
	[InlineData("Result_HomerunEraser.ClickTwitterButton", "[ad] ShowShareTwitter")]
	[InlineData("Result_HomerunEraser.ClickLineButton", "[ad] ShowShareLine")]
	public void EachPauseAndResultButtonDoesWhatItSays(string button, string expected)
	{
		Play();
		// Pause buttons need the pause menu open. Result buttons need a finished shot: stopped at
		// -5, then 4 s for the result.
		if (button.StartsWith("MiniGame_Pause"))
		{
			Tap("ClickPauseButton");
		}
		else
		{
			Shoot();
			Stop();
			EngineHost.Run(4f);
		}
		TakeOutput();
		Tap(button);
		EngineHost.Run(1.1f);
		Assert.Contains(expected, TakeOutput());
	}

	#endregion
}
