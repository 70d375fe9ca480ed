/*
 * Tests party mode on StageTestBase: the stage select entered from the title, and PartyMode_Stage
 * rules run on stages laid out by callbacks. PlayParty sets the challenge type, enters stage 0
 * with a player count and a layout, and waits for game start. Turn plays the current player's
 * shot, then runs a hit callback, places (and optionally drops) the eraser, and stops it. Part and
 * Blanks load objects from Resources and edit or place them. GetPlayerRank, as asserted
 * throughout, lists player numbers in rank order, with -1 for an unfilled place.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The party mode: its stage select entered from the title as the host does, the party stage's
/// rules, the enemy turns and the versus result, on stages laid out as the inspector would.
/// </summary>
public class PartyTests : StageTestBase
{
	const Challenge_Data.ChallengeType BATTLE = Challenge_Data.ChallengeType.PARTY_MODE_BATTLE, COOP = Challenge_Data.ChallengeType.PARTY_MODE_COOP;

	/// <summary>
	/// Loaded again on every access; Dispose uses it to put the page prefab's button list back to
	/// empty.
	/// </summary>
	static PartyModeSelectPage PagePrefab { get { return (Resources.Load("Page/PartyModeSelectPage") as GameObject).GetComponent<PartyModeSelectPage>(); } }

	public override void Dispose()
	{
		Set(PagePrefab, "buttonList", new PartyModeSelectButton[0]);
		// The selected area is reset too, since some tests change it.
		Challenge_Data.SetSelectChallengeAreaNo(0);
		base.Dispose();
	}

	#region Stage select

	[Fact]
	public void TheMultiMenuEntersVersusWhosePagesTypeButtonAndStageTapLoadTheChosenStage()
	{
		// Each button prefab is parented under the page prefab, and co-op stage prefab 6+i is
		// given stageNo i.
		PartyModeSelectButton[] buttons = new PartyModeSelectButton[Challenge_Data.CHALLENGE_ONESET_NUM];
		for (int i = 0; i < buttons.Length; i++)
		{
			buttons[i] = (Resources.Load("PartyModeSelectButton" + i) as GameObject).GetComponent<PartyModeSelectButton>();
			buttons[i].transform.parent = PagePrefab.transform;
			(Resources.Load("PartyModeStage/Coop/Area01/Stage" + (6 + i)) as GameObject).GetComponent<PartyMode_Stage>().stageNo = i;
		}
		Set(PagePrefab, "buttonList", buttons);
		// The six-flag assertion below makes the set size 6, so this marks slot 10: the fifth
		// button on the second page.
		Challenge_Data.SetChallengeClearData(COOP, Challenge_Data.CHALLENGE_ONESET_NUM + 4, true);
		Boot();
		Tap("ClickMultiButton");
		// Party mode opens on versus. The type button switches to co-op and loads the select scene
		// again, so the select scene is logged twice.
		Tap("TitleModeSelect.ClickPartyModeButton");
		EngineHost.Run(1.2f);
		Assert.Equal(BATTLE, Challenge_Data.GetChallengeTye());
		Tap("ClickTypeChangeButton");
		EngineHost.Run(1.2f);
		Assert.Equal(COOP, Challenge_Data.GetChallengeTye());
		Assert.Equal(2, TakeOutput().Split("[scene] PartyModeSelect").Length - 1);

		Scene_PartyModeSelect scene = Live<Scene_PartyModeSelect>();
		Tap("ClickRightArrowButton");
		EngineHost.Run(1f);
		Assert.Equal(1, Get<ScrollManager>(scene, "scrollManager").GetNowAnchorNo());
		Assert.Equal("エリア２", Get<TextMesh>(scene, "areaNoText").text);
		PartyModeSelectButton[] page = Get<PartyModeSelectButton[]>(Get<List<PartyModeSelectPage>>(scene, "selectPageList")[1], "buttonList");
		Assert.Equal(new[] { false, false, false, false, true, false }, page.Select(b => Get<GameObject>(b, "clearMark").activeSelf));

		// The stage tapped first (index 3) is the one kept. Area 1 and stage 3 load prefab Stage9,
		// which is 6 + 3.
		page[3].ClickButton();
		page[5].ClickButton();
		EngineHost.Run(1.2f);
		Assert.Equal(new[] { 1, 3 }, new[] { Challenge_Data.GetSelectChallengeAreaNo(), Challenge_Data.GetSelectChallengeNo() });
		Assert.Contains("[scene] Challenge", TakeOutput());
		Assert.StartsWith("PartyModeStage/Coop/Area01/Stage9", Stage.GetPartyModeStage().name);
	}

	/// <summary>Co-op stage 4 of area 2 (slot 9) cleared: no single stage, no versus stage and no other co-op stage counts as cleared.</summary>
	[Fact]
	public void APartyClearIsKeptUnderItsTypeAndThatStageAlone()
	{
		// Area index 1 and stage 3 give slot 1 × 6 + 3 = 9, the only slot expected to be cleared.
		Challenge_Data.SetChallengeType(COOP);
		Challenge_Data.SetSelectChallengeAreaNo(1);
		Enter<PartyMode_Stage>(3, null);
		EngineHost.Run(1.1f);
		Stage.SetGameClear(true);
		EngineHost.Run(1.2f);
		Assert.Contains("StateGameClear", TakeOutput());
		Assert.True(Challenge_Data.GetChallengeClearData(COOP, 9));
		Assert.DoesNotContain(true, new[] { Challenge_Data.GetChallengeClearData(COOP, 3), Challenge_Data.GetChallengeClearData(BATTLE, 9), Challenge_Data.GetChallengeClearData(Challenge_Data.ChallengeType.SINGLE, 3), Challenge_Data.GetChallengeClearData(Challenge_Data.ChallengeType.SINGLE, 9) });
	}

	#endregion

	#region Party stage rules

	/// <summary>Enters party stage 0 of the type with that many players, laid out by layOut, and waits until play starts.</summary>
	static void PlayParty(int players, System.Action<PartyMode_Stage> layOut, Challenge_Data.ChallengeType type = BATTLE)
	{
		Challenge_Data.SetChallengeType(type);
		// The player count is set before layOut, so layouts see it.
		Enter<PartyMode_Stage>(0, s => { s.playerNum = players; layOut(s); });
		EngineHost.Run(1.1f);
		Assert.True(Players.GetGameStartFlg());
	}

	[Theory]
	[InlineData(Challenge_Data.ClearType.TARGET_DROP)]
	[InlineData(Challenge_Data.ClearType.TARGET_FALL)]
	[InlineData(Challenge_Data.ClearType.CONTACT_CHECK)]
	public void ACountRuleClearsWhenItsCountReachesTheNeededNumber(Challenge_Data.ClearType type)
	{
		Challenge_Object[] targets = null;
		Challenge_HitCheck hit = null;
		PlayParty(2, s =>
		{
			s.clearType = type;
			s.clearNeedNum = 2;
			s.objList = (targets = new[] { Obj(), Obj() }).ToList();
			// The hit check sits on its own object. Its count rises when a player's eraser, tagged
			// by Col, stays in it.
			s.hitCheckList = new List<Challenge_HitCheck> { (hit = Obj().gameObject.AddComponent<Challenge_HitCheck>()) };
		});
		for (int i = 0; i < 2; i++)
		{
			Shoot();
			Stop();
			switch (type)
			{
				case Challenge_Data.ClearType.TARGET_DROP: Drop(targets[i]); break;
				case Challenge_Data.ClearType.TARGET_FALL: targets[i].transform.eulerAngles = new Vector3(90, 0, 0); break;
				default: hit.SendMessage("OnTriggerStay", Col(Players.GetMyEraser(i), Challenge_Data.TAG_PLAYER)); break;
			}
			EngineHost.Run(0.2f);
			// With 2 needed, the first event leaves the stage uncleared and the second clears it.
			Assert.Equal(i == 1, Stage.IsGameClear());
		}
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void TooLittleStockLeftFailsTheStageOnlyWhereTheStageSaysSo(bool check)
	{
		// No stock, three needed and none dropped after one shot: the stage fails only when
		// isFailureStockNotEnough is set.
		PlayParty(2, s => { s.clearType = Challenge_Data.ClearType.TARGET_DROP; s.clearNeedNum = 3; s.stockNum = 0; s.objList = new List<Challenge_Object> { Obj(), Obj(), Obj() }; s.isFailureStockNotEnough = check; });
		Shoot();
		Stop();
		Assert.Equal(check, Stage.IsGameFailed());
	}

	/// <summary>Three players needing one target each: the first and third drop one, and each count shows.</summary>
	[Fact]
	public void EachTargetCountsForTheTurnsPlayerWhoIsRankedOnReachingTheNumberAndAllButOneFinishing()
	{
		Challenge_Object[] targets = null;
		PlayParty(3, s =>
		{
			s.clearType = Challenge_Data.ClearType.TARGET_DROP_PB;
			s.clearNeedNum = 1;
			s.objList = (targets = new[] { Obj(), Obj() }).ToList();
			for (int i = 0; i < 3; i++)
			{
				ShowClearObjCnt count = (Resources.Load("ClearObjCnt" + i) as GameObject).GetComponent<ShowClearObjCnt>();
				count.transform.parent = s.transform;
				Set(count, "playerNo", i);
			}
		});
		for (int i = 0; i < 3; i++)
		{
			Assert.False(Stage.IsGameClear());
			Shoot();
			// i / 2 maps turn 0 to target 0 and turn 2 to target 1. Player 1 drops nothing.
			if (i != 1) Drop(targets[i / 2]);
			Stop();
		}
		Assert.True(Stage.IsGameClear());
		Assert.Equal(new[] { 0, 2, -1 }, Stage.GetPlayerRank());
		Assert.True(Players.GetMyEraser(0).IsClear() && !Players.GetMyEraser(1).IsClear());
		// Per-player count texts in child order: players 0 and 2 dropped one each, player 1 none.
		Assert.Equal(new[] { "1", "0", "1" }, Stage.GetPartyModeStage().GetComponentsInChildren<ShowClearObjCnt>().Select(c => Get<TextMesh>(c, "showText").text));
	}

	#endregion

	#region Enemy turns

	/// <summary>Two players against two enemies: after each player's turn the next enemy on the desk shoots at a player.</summary>
	[Fact]
	public void OnceAllStopOneEnemyShootsAtAPlayerAndDroppedEnemiesAreSkippedUntilNoneIsLeft()
	{
		Challenge_Enemy[] enemies = new Challenge_Enemy[2];
		PlayParty(2, s =>
		{
			s.isEnemy = true;
			s.clearType = Challenge_Data.ClearType.ENEMY_DROP;
			for (int i = 0; i < 2; i++)
			{
				enemies[i] = EngineHost.CreateBlank(typeof(Challenge_Enemy), "Enemy" + i).GetComponent<Challenge_Enemy>();
				enemies[i].transform.position = new Vector3(i, 0, 5);
			}
			// The manager is built inactive so mEnemy is set before the component wakes on
			// SetActive(true).
			GameObject manager = new GameObject("EnemyManager");
			manager.SetActive(false);
			Set(manager.AddComponent<PartyMode_EnemyManager>(), "mEnemy", enemies);
			manager.SetActive(true);
		});
		// Enemy 0 shoots on turn 0 and is dropped. Enemy 1 shoots on turns 1 and 2, because
		// dropped enemy 0 is skipped; it is stopped on turn 1 and dropped on turn 2, which leaves
		// none and clears the stage.
		int[] shooters = { 0, 1, 1 };
		for (int turn = 0; turn < 3; turn++)
		{
			Challenge_Player player = Eraser;
			Shoot();
			// No enemy moves while a player's shot is still running.
			Assert.Equal(Vector3.zero, enemies[shooters[turn]].rigidbody.velocity);
			Stop();
			Challenge_Enemy enemy = enemies[shooters[turn]];
			Vector3 aim = enemy.rigidbody.velocity;
			// A dot product above 0.996 keeps the enemy's aim within about 5 degrees of the line
			// to one of the players.
			Assert.Contains(Enumerable.Range(0, 2), i => Vector3.Dot(aim.normalized, (Players.GetMyEraser(i).transform.position - enemy.transform.position).normalized) > 0.996f);
			// The turn passes to the next player only after the enemy is dealt with and 0.6 s have
			// run.
			Assert.Same(player, Eraser);
			if (turn == 1)
			{
				enemy.rigidbody.velocity = Vector3.zero;
				enemy.rigidbody.angularVelocity = Vector3.zero;
			}
			else Drop(enemy);
			EngineHost.Run(0.6f);
			Assert.NotSame(player, Eraser);
			Assert.Equal(turn == 2, Stage.IsGameClear());
		}
	}

	#endregion

	#region Ranking stages

	/// <summary>A part of the stage prefab: a blank object carrying the rule, placed as the inspector would.</summary>
	static T Part<T>(PartyMode_Stage s, string name, Vector3 position) where T : Component
	{
		T part = (Resources.Load("Part/" + name) as GameObject).GetComponent<T>();
		part.transform.parent = s.transform;
		part.transform.position = position;
		return part;
	}

	/// <summary>The turn's player shoots, hit (the physics engine's part) runs, and the eraser comes to rest at a place (or drops there).</summary>
	static void Turn(Vector3 at, bool drop = false, System.Action hit = null)
	{
		// The eraser is captured before the shot, since Eraser can name the next player once the
		// turn ends.
		Challenge_Player eraser = Eraser;
		// Col with the player tag is called first, so the hit callbacks can pass eraser.collider.
		Col(eraser, Challenge_Data.TAG_PLAYER);
		Shoot();
		if (hit != null) hit();
		eraser.transform.position = at;
		if (drop)
		{
			GameObject goal = new GameObject("GoalCheck");
			goal.tag = "GoalCheck";
			goal.transform.position = Vector3.down * 50;
			eraser.SendMessage("OnTriggerEnter", goal.AddComponent<BoxCollider>());
		}
		Stop();
	}

	static void Shots(int stock, params System.Action<PartyMode_Stage>[] layOut)
	{
		PlayParty(3, s => { s.stockNum = stock; foreach (var l in layOut) l(s); });
	}

	[Fact]
	public void DistanceCheckRanksByTheDistanceFromItsPointOnceNoStockIsLeft()
	{
		// Players rest 4 and 2 units from the point, and player 2 drops at x 3. The ranks put
		// player 1 first, the dropped player 2 second and player 0 last.
		Shots(0, s => Part<Stage_DistanceCheck>(s, "Distance", Vector3.zero));
		Turn(new Vector3(0, 0, -4));
		Turn(new Vector3(0, 0, -2));
		Assert.False(Stage.IsGameClear());
		Turn(new Vector3(3, -5, 0), true);
		Assert.True(Stage.IsGameClear());
		Assert.Equal(new[] { 1, 2, 0 }, Stage.GetPlayerRank());
	}

	/// <summary>Player 1 comes to rest in front of object 1, where the cast for it runs.</summary>
	[Fact]
	public void RollingObjectRanksEachPlayersObjectByItsDistanceFromTheLine()
	{
		Shots(0, s =>
		{
			Challenge_Object[] rolled = { Obj(), Obj() , Obj() };
			for (int i = 0; i < 3; i++)
			{
				// The objects sit at x 0, 3, 6 with z -5, -7, -3. The asserted order 2, 0, 1
				// follows them from nearest to the line at z 0 to farthest.
				rolled[i].transform.position = new Vector3(3 * i, 0, -3 - 2 * ((i + 1) % 3));
				rolled[i].gameObject.AddComponent<BoxCollider>();
			}
			Set(Part<Stage_RollingObject>(s, "Rolling", new Vector3(0, 0.5f, 0)), "rollingObj", rolled);
		});
		Turn(new Vector3(-5, 0, 0));
		Turn(new Vector3(3, 0, -1.5f));
		Turn(new Vector3(-5, 0, 5));
		Assert.True(Stage.IsGameClear());
		Assert.Equal(new[] { 2, 0, 1 }, Stage.GetPlayerRank());
	}

	/// <summary>Player 0 rests on two areas and player 2 on one.</summary>
	[Fact]
	public void PointHitCheckGivesTheTurnsPlayerAPointPerAreaAndRanksByPoints()
	{
		Challenge_HitCheck[] areas = null;
		Shots(0, s => Set(Part<Stage_PointHitCheck>(s, "Point", Vector3.zero), "hitCheckArea", areas = new[] { Obj().gameObject.AddComponent<Challenge_HitCheck>(), Obj().gameObject.AddComponent<Challenge_HitCheck>() }));
		for (int i = 0; i < 3; i++)
		{
			Challenge_Player eraser = Eraser;
			Turn(Vector3.zero, false, () =>
			{
				eraser.rigidbody.velocity = eraser.rigidbody.angularVelocity = Vector3.zero;
				EngineHost.Run(0.1f);
				// Player 0 is sent to two areas, player 1 to none and player 2 to one, giving
				// ranks 0, 2, 1.
				for (int a = 0; a < new[] { 2, 0, 1 }[i]; a++) areas[a].SendMessage("OnTriggerStay", eraser.collider);
			});
		}
		Assert.True(Stage.IsGameClear());
		Assert.Equal(new[] { 0, 2, 1 }, Stage.GetPlayerRank());
	}

	/// <summary>Player 0 drops over the edge at x 5; the others stop short of the line, player 1 nearest.</summary>
	[Fact]
	public void ChickenRaceRanksByTheDistanceToTheEdgeADroppedPlayerFromWhereItLies()
	{
		// A mask value of 1 selects layer 0 only.
		Shots(0, s => Set(Part<Stage_ChickenRaceFour>(s, "Chicken", Vector3.zero), "playerLayerMask", (LayerMask)1));
		Turn(new Vector3(5, -3, 0.5f), true);
		EngineHost.Run(1f);
		Turn(new Vector3(1, 0, -3));
		Turn(new Vector3(2, 0, -4.5f));
		Assert.True(Stage.IsGameClear());
		Assert.Equal(new[] { 1, 0, 2 }, Stage.GetPlayerRank());
	}

	/// <summary>Four players, one goal to finish: player 0 scores into goal 1, then player 1 into its own goal.</summary>
	[Fact]
	public void SoccerCountsGoalsForAndAgainstAndAnOwnGoalEndsTheGameWithTheScorerLast()
	{
		Challenge_HitCheck[] goals = new Challenge_HitCheck[4];
		TextMesh[] texts = new TextMesh[4];
		Collider ball = null;
		PlayParty(4, s =>
		{
			for (int i = 0; i < 4; i++)
			{
				// All four goals are set with IS_MOMENT and IS_OBJ_CHECK, each with its own count
				// text.
				Set(goals[i] = new GameObject("Goal").AddComponent<Challenge_HitCheck>(), "IS_MOMENT", true);
				Set(goals[i], "IS_OBJ_CHECK", true);
				texts[i] = new GameObject("Text").AddComponent<TextMesh>();
			}
			Challenge_Object obj = Obj("NormalObj");
			ball = Col(obj, "NormalObj");
			Stage_SoccerFour soccer = Part<Stage_SoccerFour>(s, "Soccer", Vector3.zero);
			Set(soccer, "goalCheck", goals);
			Set(soccer, "soccerBall", obj);
			Set(soccer, "clearNeedNum", 1);
			Set(soccer, "goalNumText", texts);
			Set(soccer, "goalLid", texts.Select(t => t.gameObject).ToArray());
		});
		// Player 0's turn puts the ball in goal 1, which changes player 0's text and gives goal
		// 1's owner -1.
		Turn(Vector3.zero, false, () => goals[1].SendMessage("OnTriggerEnter", ball));
		Assert.Equal(new[] { "1位", "-1点", "0点", "0点" }, texts.Select(t => t.text));
		Assert.False(Stage.IsGameClear());
		// Player 1's turn puts the ball in goal 1 again, its own goal, which ends the game with
		// player 1 last.
		Turn(Vector3.zero, false, () => goals[1].SendMessage("OnTriggerEnter", ball));
		Assert.True(Stage.IsGameClear());
		Assert.Equal(new[] { 0, 2, 3, 1 }, Stage.GetPlayerRank());
	}

	/// <summary>Players 0 and 2 pass the relay on their way to the goal; player 1 reaches the goal without it.</summary>
	[Fact]
	public void EraserRaceRanksAPlayerAtTheGoalOnlyAfterTheRelay()
	{
		Shots(0, s =>
		{
			Stage_EraserRace goal = Part<Stage_EraserRace>(s, "RaceGoal", Vector3.zero);
			Set(goal, "IS_GOAL_AREA", true);
			Set(Part<Stage_EraserRace>(s, "RaceRelay", Vector3.zero), "goalArea", goal);
		});
		// Only the two loaded parts are kept, in the order they were parented: race[0] is the goal
		// and race[1] the relay.
		Stage_EraserRace[] race = Stage.GetPartyModeStage().GetComponentsInChildren<Stage_EraserRace>().Where(r => r.name.StartsWith("Part/")).ToArray();
		for (int i = 0; i < 3; i++)
		{
			Challenge_Player eraser = Eraser;
			Turn(Vector3.zero, false, () =>
			{
				// Players 0 and 2 enter the relay before the goal; player 1 enters only the goal.
				if (i != 1) race[1].SendMessage("OnTriggerEnter", eraser.collider);
				race[0].SendMessage("OnTriggerEnter", eraser.collider);
			});
		}
		Assert.Equal(new[] { 0, 2, -1 }, Stage.GetPlayerRank());
		Assert.False(Players.GetMyEraser(1).IsClear());
	}

	/// <summary>Player 0 knocks player 2 off, player 1 misses, player 0 knocks player 1 off.</summary>
	[Fact]
	public void BattleRoyalRanksEachDroppedPlayerInTheLastFreePlaceAndClearsWithOneLeftFirst()
	{
		// One stock each. The first dropped player takes the last place (index 2), and the second
		// takes the next free one.
		Shots(1, s => s.clearType = Challenge_Data.ClearType.BATTLE_ROYAL);
		Turn(Vector3.zero, false, () => Drop(Players.GetMyEraser(2)));
		Turn(Vector3.zero);
		Assert.Equal(new[] { -1, -1, 2 }, Stage.GetPlayerRank());
		Assert.False(Stage.IsGameClear());
		Turn(Vector3.zero, false, () => Drop(Players.GetMyEraser(1)));
		Assert.True(Stage.IsGameClear());
		Assert.Equal(new[] { 0, 1, 2 }, Stage.GetPlayerRank());
	}

	[Fact]
	public void CrisisBattleRoyalDropsOneEdgeTileEachTimeThePlayersHaveStopped()
	{
		GameObject[] tiles = new GameObject[9];
		Shots(0, s =>
		{
			for (int i = 0; i < tiles.Length; i++)
			{
				tiles[i] = new GameObject("Tile") { isStatic = true };
				tiles[i].AddComponent<Rigidbody>().isKinematic = true;
			}
			// Three floor rows of three tiles each, with all nine tiles static and kinematic at
			// the start.
			Part<Stage_CrisisBattleRoyal>(s, "Royal", Vector3.zero).floorList = Enumerable.Range(0, 3).Select(z => new Stage_CrisisBattleRoyal.FloorList { floor = tiles.Skip(3 * z).Take(3).ToArray() }).ToArray();
		});
		EngineHost.Run(0.5f);
		Assert.All(tiles, t => Assert.True(t.isStatic));
		for (int turn = 1; turn <= 3; turn++)
		{
			Turn(Vector3.zero);
			// Each stop frees one more tile: no longer static or kinematic, and below y 0. After
			// three turns, the centre tile 4 is still static.
			Assert.Equal(turn, tiles.Count(t => !t.isStatic && !t.rigidbody.isKinematic && t.transform.position.y < 0));
		}
		Assert.True(tiles[4].isStatic);
	}

	[Fact]
	public void MoveAreaBattlesEnemyShootsAtItsGoalOnceStillAndComesBackAfterDropping()
	{
		Challenge_Enemy enemy = null;
		Transform goal = null;
		Shots(0, s =>
		{
			enemy = EngineHost.CreateBlank(typeof(Challenge_Enemy), "Enemy").GetComponent<Challenge_Enemy>();
			enemy.transform.position = new Vector3(0, 0, 5);
			goal = new GameObject("EnemyGoal").transform;
			goal.position = new Vector3(4, 0, 2);
			Stage_MoveAreaBattle battle = Part<Stage_MoveAreaBattle>(s, "MoveArea", Vector3.zero);
			Set(battle, "enemy", enemy);
			Set(battle, "enemyGoal", goal);
		});
		EngineHost.Run(0.6f);
		Vector3 shot = enemy.rigidbody.velocity;
		// The enemy at (0,0,5) aims at the goal at (4,0,2). That is a direction of (4,0,-3)/5 =
		// (0.8,0,-0.6), at a speed between 8.8 and 8.9.
		Assert.InRange(shot.magnitude, 8.8f, 8.9f);
		Assert.True(Vector3.Dot(shot.normalized, new Vector3(0.8f, 0, -0.6f)) > 0.998f);

		Drop(enemy);
		EngineHost.Run(0.6f);
		// After the drop it comes back at its start position raised by 1 on y, at rest and no
		// longer dropped.
		Assert.Equal(new Vector3(0, 1, 5), enemy.transform.position);
		Assert.True(!enemy.IsDrop() && enemy.rigidbody.velocity == Vector3.zero);
	}

	#endregion

	#region Versus result

	static T[] Blanks<T>(string name, int count) where T : Component
	{
		return Enumerable.Range(0, count).Select(i => (Resources.Load("Result/" + name + i) as GameObject).GetComponent<T>()).ToArray();
	}

	/// <summary>
	/// The result prefabs are not in the project: their panels for 2, 3 and 4 players are laid out, a
	/// sprite per player. Three players rest on the distance point's line, the later ones nearer; the
	/// result shows, a tap in its first quarter second is ignored and one after skips it, and the
	/// challenge result follows, whose Next or Retry loads the next or the same stage.
	/// </summary>
	[Theory]
	[InlineData(2, true)]
	[InlineData(3, false)]
	[InlineData(4, true)]
	public void TheVersusResultShowsTheRanksUntilATapAfterAQuarterSecondThenTheResultGoesOn(int players, bool next)
	{
		PartyBattle_Result battle = (Resources.Load("Challenge/UI/PartyBattleResult") as GameObject).GetComponent<PartyBattle_Result>();
		Challenge_Result result = (Resources.Load("Challenge/UI/ResultAnchor") as GameObject).GetComponent<Challenge_Result>();
		GameObject[] anchors = Blanks<Transform>("Anchor", 3).Select(t => { t.gameObject.SetActive(false); return t.gameObject; }).ToArray();
		Set(battle, "resultAnchor", anchors);
		// Range(2, 3) yields 2, 3 and 4: one sprite list per player count, each holding that many
		// sprites. Index players − 2 selects the list in use.
		Set(battle, "playerNo", Enumerable.Range(2, 3).Select(n => new PartyBattle_Result.SpriteList { sprite = Blanks<tk2dSpriteController>("No" + n, n) }).ToArray());
		Set(battle, "rankTex", Enumerable.Range(2, 3).Select(n => new PartyBattle_Result.SpriteList { sprite = Blanks<tk2dSpriteController>("Rank" + n, n) }).ToArray());
		Set(battle, "playerShowEffect", Enumerable.Range(2, 3).Select(n => new PartyBattle_Result.EffectList { effect = Blanks<ParticleSystem>("Effect" + n, n) }).ToArray());
		Set(battle, "playerNoAnchors", Blanks<Transform>("NoAnchor", players).Select(t => t.gameObject).ToArray());
		Set(battle, "confettiEffect", Blanks<ParticleSystem>("Confetti", 1));
		result.mPartyBattleClearAnchor = anchors;
		result.mPlayerNo = Enumerable.Range(2, 3).Select(n => new Challenge_Result.PlayerNoList { playerNo = Blanks<tk2dSpriteController>("Text" + n, n) }).ToArray();

		PlayParty(players, s => { s.stockNum = 0; Part<Stage_DistanceCheck>(s, "Distance", Vector3.zero); });
		// Player i rests at z i − 5, so later players are nearer. With three players this gives z
		// -5, -4, -3 and rank order 2, 1, 0.
		for (int i = 0; i < players; i++) Turn(new Vector3(0, 0, i - 5));
		// Waits at most 90 frames for the result to appear.
		for (int i = 0; i < 90 && Live<PartyBattle_Result>() == null; i++) EngineHost.Step(FRAME);
		PartyBattle_Result live = Live<PartyBattle_Result>();
		int[] ranks = Enumerable.Range(0, players).Reverse().ToArray();
		Assert.Equal(ranks.Select(r => "rp_player_" + r), Get<PartyBattle_Result.SpriteList[]>(live, "playerNo")[players - 2].sprite.Select(t => t.TextureName));
		Assert.True(anchors[players - 2].activeSelf);

		// A press held 0.3 s and then released does not end the result. The next press does,
		// followed by the clear sound.
		EngineHost.Touch(new Vector3(400, 600, 0), true);
		EngineHost.Run(0.3f);
		EngineHost.Touch(Input.mousePosition, false);
		EngineHost.Step(FRAME);
		Assert.True(live.IsInProduction());
		Assert.DoesNotContain("[se] CHALLENGE_CLEAR", TakeOutput());
		EngineHost.Touch(Input.mousePosition, true);
		EngineHost.Run(0.1f);
		Assert.False(live.IsInProduction());
		Assert.Contains("[se] CHALLENGE_CLEAR", TakeOutput());
		Assert.Equal(ranks.Select(r => "text_player_" + r), result.mPlayerNo[players - 2].playerNo.Select(t => t.TextureName));

		Tap(next ? "Challenge_Result.ClickNextButton" : "Challenge_Result.ClickRetryButton");
		EngineHost.Run(1.2f);
		// Next creates stage 1 and Retry creates stage 0 again.
		Assert.Contains("CreateStage : " + (next ? 1 : 0), TakeOutput());
	}

	#endregion
}
