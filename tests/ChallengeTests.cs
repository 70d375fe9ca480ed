/*
 * Tests of the challenge stage, played row by row through the base helpers. Play or Enter loads a
 * stage row and runs a setup callback on the stage component. Shoot flicks the current eraser,
 * Stop brings it to rest, and Drop, StopIn and SendMessage deliver the trigger calls that physics
 * would make. Assertions read the stage's clear and failed flags, the player manager's stock and
 * turn, and the log text that TakeOutput collects. The regions cover the play flow, each clear
 * rule, turns and stock, the pause menu, the result screen and enemy turns.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The challenge stage, loaded as CHALLENGE after the start. A test lays out what the scene and the
/// stage prefab would hold (the stage list, the player anchors, targets) and does the physics
/// engine's part: it stops the flicked eraser and sends the triggers.
/// </summary>
public class ChallengeTests : StageTestBase
{
	#region Play flow

	[Fact]
	public void AFreshEntryShowsTheHelpThenTheStartAndAClearShowsTheResultOnceTheEraserHasBeenStillASecond()
	{
		Challenge_Object pencil = null;
		// The false argument makes this a fresh entry rather than a retry, so the stage's help
		// dialog is expected first.
		Enter<Challenge_Stage>(0, s => Targets(s, pencil = Obj()), false);
		EngineHost.Run(0.6f);
		// The log prints the explanation on one line, so its line breaks are replaced with spaces
		// before the comparison.
		Assert.Contains("[dialog] " + Stage.GetExplanation().Replace(Environment.NewLine, " ") + " [OK]", TakeOutput());
		Assert.Equal(Challenge_Data.CAMERA_Y_POS_TABLE[0], Live<Scene_Challenge>().m3DCamera.transform.localPosition.y);

		Tap("Tk2dDialogManager.ClickButton", 0);
		EngineHost.Run(1.0f);
		// One second after OK the game has not started yet; by two seconds it has.
		Assert.False(Players.GetGameStartFlg());
		EngineHost.Run(1.0f);
		Assert.True(Players.GetGameStartFlg());
		Assert.False(Stage.IsGameClear());

		Shoot();
		// Standing the pencil at 90° on x meets the clear rule while the eraser is still moving.
		// The clear flag sets, but the clear state waits for the eraser to stop.
		pencil.transform.eulerAngles = new Vector3(90, 0, 0);
		EngineHost.Run(2.0f);
		Assert.True(Stage.IsGameClear());
		Assert.DoesNotContain("StateGameClear", TakeOutput());
		Stop();
		EngineHost.Run(0.6f);
		string output = TakeOutput();
		Assert.Contains("StateGameClear", output);
		Assert.Contains("[se] CHALLENGE_CLEAR", output);
		Assert.True(Live<Challenge_Result>().gameObject.activeSelf);
		// The clear is saved under single stage 0.
		Assert.True(Challenge_Data.GetChallengeClearData(Challenge_Data.ChallengeType.SINGLE, 0));
	}

	[Fact]
	public void ARetrySkipsTheHelpAndClearsItsFlag()
	{
		// The default entry is a retry. The test expects the flag to be cleared and play to start
		// within 1.1 s with no help dialog.
		Enter<Challenge_Stage>(0, null);
		Assert.False(Scene_Challenge.gsChallengeRetry);
		EngineHost.Run(1.1f);
		Assert.True(Players.GetGameStartFlg());
		// Only the log after the scene load is searched, so dialogs from before the entry do not
		// count.
		Assert.DoesNotContain("[dialog]", TakeOutput().Split("[scene] Challenge")[1]);
	}

	[Fact]
	public void AOnceFailureShowsTheFailedResultAtOnceWhileTheEraserStillSlides()
	{
		Play(1);
		Challenge_Object vase = Obj("NormalObj");
		// Dropping an object marked DROP_NG fails the stage immediately. Stop is never called, yet
		// the failed result comes while the eraser still moves.
		vase.DROP_NG_FLG = true;
		Shoot();
		Drop(vase);
		EngineHost.Run(1.2f);
		string output = TakeOutput();
		Assert.Contains("即終了", output);
		Assert.Contains("[se] CHALLENGE_FAILED", output);
		Assert.True(Eraser.IsStopCheck());
	}

	[Fact]
	public void TheStartTextFadesOutOverTheDeleteTime()
	{
		Boot();
		Challenge_Start start = new GameObject("Start").AddComponent<Challenge_Start>();
		GameObject text = new GameObject("Text");
		text.AddComponent<Rigidbody>();
		start.mStartText = new[] { text.AddComponent<tk2dSpriteController>() };
		start.mStartEraser = new GameObject("Eraser").AddComponent<tk2dSpriteController>();
		EngineHost.Step(FRAME);
		start.STATE_START();
		EngineHost.Run(3.4f);
		Assert.True(start.IsGameStart());
		// After 3.4 s the start text is part-way through fading, between alpha 0.1 and 0.5.
		// Another 0.3 s brings it to 0.
		Assert.InRange(start.mStartText[0].ColorA, 0.1f, 0.5f);
		EngineHost.Run(0.3f);
		Assert.Equal(0.0f, start.mStartText[0].ColorA);
	}

	#endregion

	#region Clear rules

	/// <summary>Row 5 destroys, 0 knocks over, 24 turns (the dice), 37 deletes all.</summary>
	[Theory]
	[InlineData(5)]
	[InlineData(0)]
	[InlineData(24)]
	[InlineData(37)]
	public void EachTargetRuleClearsOnlyOnceItsConditionHolds(int no)
	{
		Challenge_Object target = null;
		Play(no, s =>
		{
			Targets(s, target = Obj());
			// Row 24 needs the target turned, so it starts at 90° on x and is turned back to zero
			// below.
			if (no == 24) target.transform.eulerAngles = new Vector3(90, 0, 0);
		});
		Shoot();
		Stop();
		// A shot that leaves the target as it was must not clear.
		Assert.False(Stage.IsGameClear());

		Shoot();
		switch (no)
		{
			case 5: Drop(target); break;
			// Tipping the target 80° about z counts as knocked over.
			case 0: target.transform.eulerAngles = new Vector3(0, 0, 80); break;
			case 24: target.transform.eulerAngles = Vector3.zero; break;
			case 37: target.gameObject.SetActive(false); break;
		}
		Stop();
		Assert.True(Stage.IsGameClear());
	}

	/// <summary>Row 14 keeps the pencil case (at rest) on the desk with stock 5: nothing ends before the sixth shot has stopped, which clears if it is still there and fails if it was knocked out of sight.</summary>
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void DefenseEndsWhenTheShotsAreUsedUp(bool lost)
	{
		Challenge_Object pencil = null;
		Play(14, s => Targets(s, pencil = Obj()));
		for (int i = 0; i < 6; i++)
		{
			// Checked before every shot: neither result may come before the sixth shot, even when
			// the pencil is already gone.
			Assert.False(Stage.IsGameClear() || Stage.IsGameFailed());
			Shoot();
			// The pencil is hidden on the third shot, but the stage still waits for the remaining
			// shots.
			if (lost && i == 2) pencil.gameObject.SetActive(false);
			Stop();
		}
		Assert.Equal(!lost, Stage.IsGameClear());
		Assert.Equal(lost, Stage.IsGameFailed());
	}

	/// <summary>Row 34 needs 100 points with stock 3 and has one 40-point area: each eraser stays where it stopped and the next comes at the anchor, so three rests in the area clear; one, then two misses, fail.</summary>
	[Theory]
	[InlineData(3, true)]
	[InlineData(1, false)]
	public void GetPointAddsThePointsOfTheErasersThatStayOverSeveralShots(int hits, bool addRigidbody)
	{
		Challenge_GetPoint area = null;
		Play(34, s =>
		{
			// Three hits give 3 × 40 = 120 ≥ 100 and clear. One hit gives 40 and fails after the
			// third stop.
			Set(area = new GameObject("Area").AddComponent<Challenge_GetPoint>(), "GET_POINT", 40);
			Set(s, "mGetPoint", new[] { area });
			Set(s, "CLEAR_POINT", 100);
			Set(s, "HIGHEST_POINT", 40);
			Set(s, "PLAYER_STAY", true);
			Set(s, "PLAYER_STAY_ADD_RIGIDBODY", addRigidbody);
		});
		Transform first = Eraser.transform;
		Body();
		for (int i = 0; i < 3; i++)
		{
			Assert.Equal(Vector3.zero, Eraser.transform.position);
			Shoot();
			// Each stayed eraser is placed one unit farther away (z = 3, 4, 5), so the first one
			// can be checked at (0, 0, 3) at the end.
			Eraser.transform.position = new Vector3(0, 0, 3 + i);
			if (i < hits) StopIn(area, Eraser.GetComponentInChildren<BoxCollider>());
			else Stop();
		}
		Assert.Equal(hits == 3, Stage.IsGameClear());
		Assert.Equal(hits != 3, Stage.IsGameFailed());
		Assert.Equal(new Vector3(0, 0, 3), first.position);
		// When no rigidbody is added on stay, the stayed eraser's body is expected to become
		// kinematic.
		Assert.Equal(!addRigidbody, first.rigidbody.isKinematic);
	}

	/// <summary>With same-object blocking off, each entry of a stayed eraser (no Challenge_Player left on it) counts once, as one of the live eraser does; so does each stay.</summary>
	[Fact]
	public void GetPointCountsEachEntryOnceWithoutSameObjectBlocking()
	{
		Play(0, s => Targets(s, Obj()));
		Challenge_GetPoint area = Rule<Challenge_GetPoint>(a => { Set(a, "GET_POINT", 10); Set(a, "STOP_FLG", false); Set(a, "IS_INVALID_SAME_OBJ", false); });
		GameObject stayed = new GameObject("Stayed");
		stayed.AddComponent<Rigidbody>();
		Collider part = Part(stayed.transform, Challenge_Data.TAG_PLAYER);
		// An entry by a part of the stayed eraser counts 10. The live eraser's body then adds
		// another 10, for 20.
		area.SendMessage("OnTriggerEnter", part);
		Assert.Equal(10, area.GetPoint());
		area.SendMessage("OnTriggerEnter", Body());
		Assert.Equal(20, area.GetPoint());
		// A second area, with STOP_FLG left unset, counts a stay call once: 10.
		Challenge_GetPoint stay = Rule<Challenge_GetPoint>(a => { Set(a, "GET_POINT", 10); Set(a, "IS_INVALID_SAME_OBJ", false); });
		stay.SendMessage("OnTriggerStay", part);
		Assert.Equal(10, stay.GetPoint());
	}

	[Fact]
	public void GatherClearsWhenTheTargetHasLainInTheBasketHalfASecond()
	{
		Challenge_Object lemon = null;
		Play(36, s => Set(s, "mTarget", new[] { lemon = Obj() }));
		SingletonCustom<Challenge_BasketGather>.Instance.SendMessage("OnTriggerStay", Col(lemon, "TargetObj"));
		// At 0.3 s the lemon has not lain in the basket long enough; at 0.6 s it has passed the
		// half second.
		EngineHost.Run(0.3f);
		Assert.False(Stage.IsGameClear());
		EngineHost.Run(0.3f);
		Assert.True(Stage.IsGameClear());
	}

	[Fact]
	public void ShootExhaustivelyClearsWhenTheLastStockHasStopped()
	{
		Play(66);
		Shoot();
		Stop();
		// With one stock left, the first shot uses it. Clearing waits for the last eraser to stop
		// and is not a failure.
		Assert.Equal(0, Players.GetStockNum());
		Assert.False(Stage.IsGameClear());
		Shoot();
		Stop();
		Assert.True(Stage.IsGameClear());
		Assert.False(Stage.IsGameFailed());
	}

	[Fact]
	public void TimeCountsDownAndClearsWhenTheTimeIsUp()
	{
		Play(100, s => Set(s, "CLEAR_TIME", 3.0f));
		EngineHost.Run(1.6f);
		// With 3 s to run, 1.6 s in the counter shows "2". At 3.1 s it shows "0" and the stage
		// clears.
		Assert.Equal("2", Get<string>(Stage.GetCountDown(), "mNumber"));
		Assert.False(Stage.IsGameClear());
		EngineHost.Run(1.5f);
		Assert.Equal("0", Get<string>(Stage.GetCountDown(), "mNumber"));
		Assert.True(Stage.IsGameClear());
	}

	[Fact]
	public void SoccerClearsWhenTheBallStaysInTheGoalASecondAndLeavingResetsTheTime()
	{
		Play(1);
		Challenge_SoccerCheck goal = new GameObject("Goal").AddComponent<Challenge_SoccerCheck>();
		Collider ball = Col(Obj(), "TargetObj");
		goal.SendMessage("OnTriggerEnter", ball);
		EngineHost.Run(0.7f);
		// Leaving the goal after 0.7 s restarts the time. 0.7 s after re-entry is short of a
		// second, and 1.1 s is past it.
		goal.SendMessage("OnTriggerExit", ball);
		goal.SendMessage("OnTriggerEnter", ball);
		EngineHost.Run(0.7f);
		Assert.False(Stage.IsGameClear());
		EngineHost.Run(0.4f);
		Assert.True(Stage.IsGameClear());
	}

	#endregion

	#region Player and turns

	[Fact]
	public void EachShotTakesAStockAndRunningOutFailsAfterTheLastStop()
	{
		Play(1);
		Assert.Equal(1, Players.GetStockNum());
		Shoot();
		// A Shot tap while the eraser flies must not take another stock, so the count stays at 0.
		Tap("Challenge_PlayerManager.Shot", 0);
		Assert.Equal(0, Players.GetStockNum());
		Stop();
		Assert.True(Eraser.IsStandby());
		Shoot();
		// Having no stock left does not fail the stage until the last eraser stops.
		Assert.True(Players.IsNoneStock(-1));
		Assert.False(Stage.IsGameFailed());
		Stop();
		Assert.True(Stage.IsGameFailed());
		Assert.True(Players.GetFinishFlg());
		EngineHost.Run(1.1f);
		Assert.Contains("StateGameFailed", TakeOutput());
		Tap("ClickPauseButton");
		// After the end, the pause button must not pause.
		Assert.False(StateBaseClass.CheckPauseFlg(StateBaseClass.PAUSE_LEVEL.GAME));
	}

	[Fact]
	public void AFlickAfterTheEndIsRefused()
	{
		// Row 0 with no targets clears on its own. A flick after that leaves the eraser on standby
		// and logs no shot.
		Play(0);
		EngineHost.Run(1.1f);
		Assert.Contains("StateGameClear", TakeOutput());
		Tap("Challenge_PlayerManager.Shot", 0);
		Assert.True(Eraser.IsStandby());
		Assert.DoesNotContain("Shot :", TakeOutput());
	}

	/// <summary>Three players with one stock each; player 1 drops, and comes back only where the stage puts dropped erasers back.</summary>
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void TheTurnPassesInOrderAndADroppedEraserPlaysOnOnlyWhereTheStageResetsIt(bool reset)
	{
		Challenge_Data.SetChallengeType(Challenge_Data.ChallengeType.PARTY_MODE_BATTLE);
		// Three players take turns. In each turn below, player 1's eraser is dropped at
		// Vector3.down.
		Enter<PartyMode_Stage>(0, s => { s.playerNum = 3; s.isResetPosBeforeDrop = reset; });
		EngineHost.Run(1.1f);
		List<int> turns = new List<int>();
		for (int i = 0; i < 4; i++)
		{
			turns.Add(Players.GetTurnNo());
			Shoot();
			if (Players.GetTurnNo() == 1)
			{
				Eraser.transform.position = Vector3.down;
				Drop(Eraser);
			}
			Stop();
			EngineHost.Run(1.0f);
		}
		Assert.Equal(new[] { 0, 1, 2, 0 }, turns);
		// With reset, player 1 plays again on the fourth rotation, with its eraser back at
		// Vector3.right. Without reset, the turn skips to player 2 and the eraser stays where it
		// dropped.
		Assert.Equal(reset ? 1 : 2, Players.GetTurnNo());
		Assert.Equal(reset ? Vector3.right : Vector3.down, Players.GetMyEraser(1).transform.position);
		Assert.Equal(3, Players.GetPlayerNum());
	}

	#endregion

	#region Pause

	[Fact]
	public void EscapePausesAndThePauseResumesSwitchesTheSoundAndShowsTheHelp()
	{
		Play(1);
		EngineHost.PressKey(KeyCode.Escape);
		EngineHost.Step(FRAME);
		Assert.True(StateBaseClass.CheckPauseFlg(StateBaseClass.PAUSE_LEVEL.GAME));
		// The flick is refused while the game is paused.
		Tap("Challenge_PlayerManager.Shot", 0);
		Assert.True(Eraser.IsStandby());

		Tap("Challenge_Pause.ClickSoundButton");
		Assert.False(SingletonCustom<AudioManager>.Instance.GetSeFlg());
		Assert.Equal("btn_sound_off", Live<Challenge_Pause>().mSoundButton.GetComponent<tk2dSprite>().CurrentSpriteName);
		HelpManager help = Get<HelpManager>(Live<Scene_Help>(), "mHelpObjJapanesePref");
		// A single inactive help page is placed under the help manager, so the help button has a
		// page 0 to show.
		GameObject page = new GameObject("Page0");
		page.transform.parent = help.transform;
		page.SetActive(false);
		Set(help, "mHelpList", new[] { page });
		Tap("Challenge_Pause.ClickHelpButton");
		Assert.True(Get<GameObject[]>(Live<Scene_Help>(), "mHelpList")[0].activeSelf);

		Challenge_Pause pause = Live<Challenge_Pause>();
		Tap("Challenge_Pause.ClickResumeButton");
		Assert.False(pause.gameObject.activeSelf);
		Assert.False(StateBaseClass.CheckPauseFlg(StateBaseClass.PAUSE_LEVEL.GAME));
		// After resume the flick is accepted, so the eraser leaves standby.
		Tap("Challenge_PlayerManager.Shot", 0);
		Assert.False(Eraser.IsStandby());
	}

	/// <summary>A second tap during the fade, the in-play retry too, does nothing.</summary>
	[Theory]
	[InlineData("ClickRetryButton", "Challenge", true)]
	[InlineData("ClickTitleButton", "Title", false)]
	[InlineData("ClickChallengeButton", "ChallengeSelect", false)]
	[InlineData("ClickSteseleButton", "ChallengeSelect", false)]
	public void EachPauseButtonGoesWhereItSaysAndNothingHappensDuringTheFade(string button, string scene, bool retry)
	{
		Play(1);
		Tap("ClickPauseButton");
		TakeOutput();
		// The two taps after this one fall inside the fade. Exactly one button sound and one scene
		// load are expected: a split giving 2 parts means one occurrence. Only the retry sets the
		// retry flag.
		Tap("Challenge_Pause." + button);
		Tap("Challenge_Pause.ClickTitleButton");
		Tap("ClickRetryButton");
		Assert.Equal(retry, Scene_Challenge.gsChallengeRetry);
		EngineHost.Run(1.1f);
		string output = TakeOutput();
		Assert.Equal(2, output.Split("[se] BUTTON_OK01").Length);
		Assert.Contains("[scene] " + scene, output);
		Assert.Equal(2, output.Split("[scene]").Length);
	}

	#endregion

	#region Result

	/// <summary>With no targets laid out, rows 0 and 5 clear at once. A set's last stage goes on only with 4 of its 6 cleared.</summary>
	[Theory]
	[InlineData(0, 0, "[scene] Challenge", 1)]
	[InlineData(5, 0, "[scene] ChallengeSelect", 5)]
	[InlineData(5, 3, "[scene] Challenge", 6)]
	public void NextGoesToTheNextStageOrBackToTheSelectAtTheEndOfASetWithTooFewCleared(int no, int clearedBefore, string scene, int selected)
	{
		// Row 5 is the last stage of the set 0 to 5. With none cleared before, it is 1 of 6 and
		// returns to the select with 5 still selected. With 0 to 2 cleared, it is 4 of 6 and goes
		// on to stage 6.
		for (int i = 0; i < clearedBefore; i++) Challenge_Data.SetChallengeClearData(Challenge_Data.ChallengeType.SINGLE, i, true);
		Play(no);
		EngineHost.Run(1.1f);
		Assert.True(Challenge_Data.GetChallengeClearData(Challenge_Data.ChallengeType.SINGLE, no));
		TakeOutput();
		Tap("Challenge_Result.ClickNextButton");
		EngineHost.Run(0.6f);
		// The trailing whitespace stops "[scene] Challenge" from also matching "[scene]
		// ChallengeSelect".
		Assert.Matches(System.Text.RegularExpressions.Regex.Escape(scene) + @"\s", TakeOutput());
		Assert.Equal(selected, Challenge_Data.GetSelectChallengeNo());
	}

	[Fact]
	public void ClearingASetsLastStageOpensItsRewardEraserOnceAndRetryPlaysAgain()
	{
		for (int i = 0; i < 5; i++) Challenge_Data.SetChallengeClearData(Challenge_Data.ChallengeType.SINGLE, i, true);
		Play(5);
		EngineHost.Run(2.5f);
		// Clearing stage 5 after stages 0 to 4 announces the set's reward eraser in brackets.
		Assert.Contains("【" + Challenge_Data.REWARD_ERASER_NAME[0, 0] + "】", TakeOutput());

		Tap("Challenge_Result.ClickRetryButton");
		EngineHost.Run(3.6f);
		string output = TakeOutput();
		Assert.Contains("[scene] Challenge", output);
		Assert.Contains("StateGameClear", output);
		// After the retry clears again, the reward must not be announced a second time.
		Assert.DoesNotContain("【", output);
	}

	[Theory]
	[InlineData("ClickTitleButton", "[scene] Title")]
	[InlineData("ClickChallengeButton", "[scene] ChallengeSelect")]
	[InlineData("ClickTwitterButton", "[ad] ShowShareTwitter")]
	[InlineData("ClickLineButton", "[ad] ShowShareLine")]
	public void TheResultsTitleSelectAndShareButtonsWork(string button, string expected)
	{
		Play(0);
		EngineHost.Run(1.1f);
		Tap("Challenge_Result." + button);
		EngineHost.Run(1.1f);
		Assert.Contains(expected, TakeOutput());
	}

	[Fact]
	public void TheScreenShotIsWrittenWhereTheSettingSaysAndShownWithTheResultHiddenMeanwhile()
	{
		// A unique temporary folder is made and PERSISTENT_DATA_PATH is pointed at it, so the
		// screenshot file can be checked there. The finally block resets the variable and deletes
		// the folder.
		string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString());
		System.IO.Directory.CreateDirectory(dir);
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", dir);
		try
		{
			Play(0);
			EngineHost.Run(1.1f);
			Tap("Challenge_Result.ClickScreenShotButton");
			// The button is hidden while the shot is taken. One frame later the file and its
			// dialog must exist, and the result must still be present.
			Assert.False(Live<Scene_Challenge>().mScreenShotButton.activeSelf);
			EngineHost.Step(FRAME);
			string path = System.IO.Path.Combine(dir, "ScreenShot.jpg");
			Assert.True(System.IO.File.Exists(path));
			Assert.True(SingletonCustom<ScreenShotManager>.Instance.IsDialogFlg());
			Assert.Contains("[dialog] ScreenShot " + path, TakeOutput());
			Assert.NotNull(Live<Challenge_Result>());
		}
		finally
		{
			Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", null);
			System.IO.Directory.Delete(dir, true);
		}
	}

	[Fact]
	public void Stage147sCollaborationDialogOpensOnceAfterAClearAndHoldsTheButtonsUntilClosed()
	{
		Enter<Challenge_Stage>(Challenge_Data.CB_COLLABO_STAGE_NO, null);
		ClusterBattleCollaboDialog dialog = Live<ClusterBattleCollaboDialog>();
		Assert.False(dialog.IsOpen());
		EngineHost.Run(1.1f);
		Stage.SetGameClear(true);
		EngineHost.Run(2.5f);
		Assert.True(dialog.IsOpen());
		Tap("Challenge_Result.ClickTitleButton");
		// While the dialog is open, the title tap starts no fade.
		Assert.False(SingletonCustom<SceneManager>.Instance.GetFadeFlg());

		Tap("ClusterBattleCollaboDialog.ClickCloseButton");
		EngineHost.Run(0.6f);
		Assert.False(dialog.IsOpen());
		// The static flag stays set after closing, and the title tap then works.
		Assert.True(ClusterBattleCollaboDialog.isCBDialogOpen);
		Tap("Challenge_Result.ClickTitleButton");
		Assert.True(SingletonCustom<SceneManager>.Instance.GetFadeFlg());
	}

	#endregion

	#region Enemies

	[Fact]
	public void OnTheEnemyTurnTheEnemyShootsAtThePlayerThenThePlayerGoesOnAndDroppingEveryEnemyClears()
	{
		Challenge_Enemy enemy = null;
		Play(69, s =>
		{
			Set(s, "ENEMY_FLG", true);
			// The manager is kept inactive until its fields are set, so Unity runs its Awake and
			// OnEnable with the enemy list already in place.
			enemy = EngineHost.CreateBlank(typeof(Challenge_Enemy), "Enemy").GetComponent<Challenge_Enemy>();
			enemy.transform.position = new Vector3(0, 0, 5);
			GameObject manager = new GameObject("EnemyManager");
			manager.SetActive(false);
			Set(manager.AddComponent<Challenge_EnemyManager>(), "mEnemy", new[] { enemy });
			Set(manager.GetComponent<Challenge_EnemyManager>(), "mTarget", new Challenge_Object[0]);
			manager.SetActive(true);
		});
		Shoot();
		// The enemy stays still during the player's shot. After the player's eraser stops, the
		// enemy is expected to be flung toward the player, with z velocity below -8.
		Assert.Equal(Vector3.zero, enemy.rigidbody.velocity);
		Stop();
		Assert.True(enemy.rigidbody.velocity.z < -8.0f);
		Assert.False(Eraser.IsStandby());

		// Stops the enemy as physics would. The turn then passes back, and the player's eraser is
		// on standby.
		enemy.rigidbody.velocity = Vector3.zero;
		enemy.rigidbody.angularVelocity = Vector3.zero;
		EngineHost.Run(0.2f);
		Assert.Contains("ターン切り替え", TakeOutput());
		Assert.True(Eraser.IsStandby());
		Assert.False(Stage.IsGameClear());

		// Dropping the only enemy clears the stage.
		Drop(enemy);
		EngineHost.Run(0.1f);
		Assert.True(Stage.IsGameClear());
	}

	[Fact]
	public void AnEnemyPutIntoTheTurnChangeReportsItUntilItStandsByAgain()
	{
		Play(0, s => Targets(s, Obj()));
		Challenge_Enemy enemy = EngineHost.CreateBlank(typeof(Challenge_Enemy), "Enemy").GetComponent<Challenge_Enemy>();
		EngineHost.Step(FRAME);
		// The turn change is reported from the frame after STATE_CHANGE_TURN until STATE_STANDBY
		// has run.
		enemy.STATE_CHANGE_TURN();
		EngineHost.Step(FRAME);
		Assert.True(enemy.IsChangeTurn());
		enemy.STATE_STANDBY();
		EngineHost.Step(FRAME);
		Assert.False(enemy.IsChangeTurn());
	}

	#endregion
}
