/*
 * Drives the go-eraser course through the test host. StartCourse boots the game, makes each stage
 * prefab 10 units long and loads the mode. Loaded then waits for a new scene root, fills the
 * fields the tests depend on, runs past the start direction and returns eraser 0's transform. The
 * tests move that eraser along z with MoveTo and check the stage count, goal flag, timer text,
 * saved points and logged output. Root and Player are looked up again on every access, so after a
 * retry they point at the new scene.
 */
using UnityEngine;
using Xunit;

/// <summary>The go-eraser course: its scene start, course window, attack erasers, pause and result.</summary>
public class GoEraserTests : GameTestBase
{
	/// <summary>
	/// Sets both how many stage prefabs are edited below and the value written into the stage
	/// manager's STAGE_PREFAB_NUM, so the two stay equal.
	/// </summary>
	const int STAGES = 5;

	static Scene_GoEraser Root { get { return Live<Scene_GoEraser>(); } }
	static GoEraserPlayerManager Player { get { return SingletonCustom<GoEraserPlayerManager>.Instance; } }

	/// <summary>
	/// Loads GO_ERASER_MODE as a retry does, with five 10-unit stage prefabs (anchors at z -5 and 5),
	/// then runs until the start direction is over.
	/// </summary>
	static Transform StartCourse()
	{
		Boot();
		for (int i = 0; i < STAGES; i++)
		{
			// Each loaded prefab gets anchors at z -5 and 5. The goal positions asserted later
			// follow from this: three 10-unit stages starting at -5 end at 25, and five end at 45.
			GoEraserStageObject stage = (Resources.Load("StageGroup_" + i) as GameObject).GetComponent<GoEraserStageObject>();
			stage.GetStartAnchor().localPosition = new Vector3(0, 0, -5);
			stage.GetEndAnchor().localPosition = new Vector3(0, 0, 5);
		}
		// Loads through NextScene with a fade-out. Loaded(null) then accepts the first root that
		// appears.
		SingletonCustom<SceneManager>.Instance.NextScene(SceneManager.SCENE_TYPE.GO_ERASER_MODE, LoadingManager.FADE_TYPE.OUT);
		return Loaded(null);
	}

	/// <summary>
	/// Waits for the scene's root, gives its blanks what the scene file would (the number of stage
	/// prefabs, the result's anchors and buttons), and runs until the start direction is over.
	/// </summary>
	static Transform Loaded(Scene_GoEraser old)
	{
		while (Root == null || Root == old) EngineHost.Step(FRAME);
		// These writes happen right after the root appears, so the values are in place before the
		// 5-second run below advances the scene.
		Set(Get<GoEraserStageManager>(Root, "mStageManager"), "STAGE_PREFAB_NUM", STAGES);
		GoEraserResultManager result = Get<GoEraserResultManager>(Root, "mResult");
		Set(result, "clearSpriteAnchor", new[] { new GameObject("Clear").transform, new GameObject("Failed").transform });
		Set(result, "pointGetButton", new[] { new GameObject("Point0"), new GameObject("Point1") });
		// Five seconds covers the start direction, so the eraser returned here is already in play.
		EngineHost.Run(5.0f);
		return Player.GetEraser(0).transform;
	}

	/// <summary>
	/// Changes only z, keeping x and y. One frame is then stepped so the scene's per-frame checks
	/// see the new position.
	/// </summary>
	static void MoveTo(Transform eraser, float z)
	{
		Vector3 p = eraser.position;
		p.z = z;
		eraser.position = p;
		EngineHost.Step(FRAME);
	}

	/// <summary>
	/// GetComponentsInChildren with no argument skips inactive objects, so this counts only the
	/// active stage objects under the manager.
	/// </summary>
	static int StageCount() { return Get<GoEraserStageManager>(Root, "mStageManager").GetComponentsInChildren<GoEraserStageObject>().Length; }

	[Fact]
	public void TheCourseGoesOnAsTheEraserPassesItsStagesAndItsEndIsTheGoal()
	{
		Transform eraser = StartCourse();
		// The strawberry object is built by hand with a Rigidbody. Its jump sound is what the end
		// of this test checks for.
		GameObject ichigo = new GameObject("IchigoChan");
		ichigo.AddComponent<Rigidbody>();
		ichigo.AddComponent<IchigoChanScript>();
		// The course starts with three of its five stages, and the goal end is at 3 × 10 − 5 = 25.
		Assert.Equal(3, StageCount());
		Assert.Equal(25f, Get<GoEraserStageManager>(Root, "mStageManager").GetGoalStage().GetEndAnchor().position.z, 3);

		// Moving into the second stage (z 6) adds a fourth stage. Moving into the third (z 16)
		// adds the fifth after a short run, which puts the goal end at 45.
		MoveTo(eraser, 6);
		Assert.Equal(4, StageCount());
		MoveTo(eraser, 16);
		EngineHost.Run(0.1f);
		Assert.Equal(5, StageCount());
		Assert.False(Player.IsGoal());

		// z 44 is just short of the end anchor at 45 and z 46 is just past it, so the goal flag
		// flips between these two moves.
		MoveTo(eraser, 44);
		Assert.False(Player.IsGoal());
		MoveTo(eraser, 46);
		Assert.True(Player.IsGoal());
		// Drains the log, so the sound check below sees only output produced after the goal.
		TakeOutput();

		// The strawberry hops until the result shows.
		EngineHost.Run(2.5f);
		Assert.Contains("[se] ERASER_JUMP2", TakeOutput());
		EngineHost.Run(1.0f);
		Assert.True(Scene_GoEraser.isShowResult);
		// Drained once more after the result shows, so the next check proves the jumping has
		// stopped.
		TakeOutput();
		EngineHost.Run(2.0f);
		Assert.DoesNotContain("ERASER_JUMP2", TakeOutput());
	}

	[Fact]
	public void AttackErasersAttackOnlyAfterFirstContactAndWhileThePlayerIsNear()
	{
		// The player object gets the tag, a GoEraserEnemy, the eraser script registered with the
		// player manager, and the BoxCollider used to build the collision below.
		GameObject player = new GameObject("Keshigomu-kun") { tag = "Keshigomu-kun" };
		player.AddComponent<Rigidbody>();
		player.AddComponent<GoEraserEnemy>();
		Player.SetEraser(player.AddComponent<EraserKunScript>());
		player.AddComponent<BoxCollider>();

		GameObject enemy = new GameObject("Enemy");
		enemy.transform.position = new Vector3(0, 0, 5);
		Rigidbody enemyBody = enemy.AddComponent<Rigidbody>();
		GoEraserEnemy enemyState = enemy.AddComponent<GoEraserEnemy>();
		// Sets up one attack eraser with one battle eraser (the enemy at z 5), its area point on
		// the enemy and a reach of 8.
		GoEraserAttackEraser attack = new GameObject("Attack").AddComponent<GoEraserAttackEraser>();
		Set(attack, "mBattleEraserList", new[] { enemyState });
		Set(attack, "attackAreaPoint", enemy.transform);
		Set(attack, "attackLength", 8f);

		// Two seconds with no contact must leave the enemy still.
		EngineHost.Run(2.0f);
		Assert.Equal(Vector3.zero, enemyBody.velocity);

		// The collision is delivered by SendMessage. Within 0.6 s the enemy is moving along −z
		// faster than 5, toward the player at the origin.
		attack.SendMessage("OnCollisionEnter", new Collision(player.GetComponent<BoxCollider>()));
		EngineHost.Run(0.6f);
		Assert.True(enemyBody.velocity.z < -5f);

		// Stopped again, with the player out of reach: no attack.
		enemyBody.velocity = Vector3.zero;
		// z -20 is 25 units from the enemy at z 5, well beyond the reach of 8.
		player.transform.position = new Vector3(0, 0, -20);
		EngineHost.Run(3.0f);
		Assert.Equal(Vector3.zero, enemyBody.velocity);
	}

	[Fact]
	public void PauseHoldsTheRunAndEachMenuButtonDoesWhatItSays()
	{
		Transform eraser = StartCourse();
		// A known velocity is set before pausing, so the check after resume can prove it was kept.
		eraser.rigidbody.velocity = new Vector3(0, 0, 3);
		Tap("ClickPauseButton");
		GoEraserPauseMenuManager menu = Get<GoEraserPauseMenuManager>(Root, "mPauseMenu");
		Assert.True(menu.gameObject.activeSelf);
		Assert.True(eraser.rigidbody.isKinematic);
		// The time text is read during the pause, and it must still read the same after a second
		// of running.
		string time = Player.GetNowTime();
		EngineHost.Run(1.0f);
		Assert.Equal(time, Player.GetNowTime());

		Tap("GoEraserPauseMenuManager.ClickResumeButton");
		Assert.False(menu.gameObject.activeSelf);
		Assert.False(eraser.rigidbody.isKinematic);
		Assert.Equal(new Vector3(0, 0, 3), eraser.rigidbody.velocity);

		Tap("ClickPauseButton");
		TakeOutput();
		// Log drained first, so the sound button's BGM stop is the only output checked.
		Tap("GoEraserPauseMenuManager.ClickSoundButton");
		Assert.Contains("[bgm] stop MAIN_00", TakeOutput());
		Tap("GoEraserPauseMenuManager.ClickRetryButton");
		// Passing the current root makes Loaded wait until the retry's new root replaces it.
		Loaded(Root);
		Assert.Contains("[scene] GoEraser", TakeOutput());
		Assert.False(StateBaseClass.CheckPauseFlg(StateBaseClass.PAUSE_LEVEL.GAME));
		Tap("ClickPauseButton");
		Tap("GoEraserPauseMenuManager.ClickTitleButton");
		EngineHost.Run(1.1f);
		Assert.Contains("[scene] Title", TakeOutput());
	}

	[Fact]
	public void AGoalShowsThisRunsTimeAndANewRecordAddsPointsAndTheRewardDialogOnce()
	{
		Transform eraser = StartCourse();
		// These two moves extend the course to five stages, so z 46 passes the goal end at 45.
		MoveTo(eraser, 6);
		MoveTo(eraser, 16);
		// Points are read before the goal, so the +300 below is what this goal added.
		int points = GameSaveData.GetEraserPoint();
		MoveTo(eraser, 46);
		EngineHost.Run(4.0f);
		GoEraserResultManager result = Live<GoEraserResultManager>();
		Assert.Equal(Player.GetNowTime(), Get<TextMesh>(result, "nowTimeText").text);
		Assert.Equal(Player.GetNowTime(), Get<TextMesh>(result, "bestTimeText").text);
		Assert.Equal(points + 300, GameSaveData.GetEraserPoint());
		Assert.True(Get<GameObject>(result, "clearRewardDialog").activeSelf);

		TakeOutput();
		Tap("GoEraserResultManager.ClickGoEraserRankingButton");
		Assert.NotNull(Live<GoEraserRanking>());
		Tap("GoEraserResultManager.ClickPointGetButton");
		Tap("GoEraserResultManager.ClickTwitterButton");
		string output = TakeOutput();
		Assert.Contains("[dialog] PointGetDialog", output);
		Assert.Contains("[ad] ShowShareTwitter", output);

		// A slower goal is no record; the reward dialog stays shut.
		GameSaveData.SetGoEraserBestTime(0.01);
		Tap("GoEraserResultManager.ClickRetryButton");
		eraser = Loaded(Root);
		MoveTo(eraser, 6);
		MoveTo(eraser, 16);
		points = GameSaveData.GetEraserPoint();
		MoveTo(eraser, 46);
		EngineHost.Run(4.0f);
		result = Live<GoEraserResultManager>();
		Assert.Equal(points, GameSaveData.GetEraserPoint());
		Assert.Equal("0P", Get<TextMesh>(result, "getPointText").text);
		Assert.False(Get<GameObject>(result, "clearRewardDialog").activeSelf);
	}

	[Fact]
	public void ADropShowsTheFailedMarkAndALongBestTimeShowsAsZero()
	{
		// A best time of 3600 is saved before starting; this test expects it to display as
		// 00:00.00.
		GameSaveData.SetGoEraserBestTime(3600);
		Transform eraser = StartCourse();
		int points = GameSaveData.GetEraserPoint();
		// A GoalCheck-tagged trigger sent straight to the eraser ends the run as failed, without
		// moving it.
		GameObject under = new GameObject("Under") { tag = "GoalCheck" };
		eraser.SendMessage("OnTriggerEnter", under.AddComponent<BoxCollider>());
		EngineHost.Run(4.0f);
		GoEraserResultManager result = Live<GoEraserResultManager>();
		Assert.Equal("result_failed", Get<tk2dSprite>(result, "clearSprite").CurrentSpriteName);
		Assert.True(Get<ParticleSystem>(result, "failedMarkEffect").gameObject.activeSelf);
		Assert.Equal("00:00.00", Get<TextMesh>(result, "bestTimeText").text);
		Assert.Equal(points, GameSaveData.GetEraserPoint());
	}

	[Fact]
	public void TheStartTextFadesOverItsDeleteTimeAfterTheSweep()
	{
		// The start is built by hand: one text sprite carrying a Rigidbody, plus an eraser sprite.
		// One frame is stepped before STATE_START is called.
		GoEraserStart start = new GameObject("Start").AddComponent<GoEraserStart>();
		tk2dSpriteController text = new GameObject("Text").AddComponent<tk2dSpriteController>();
		text.gameObject.AddComponent<Rigidbody>();
		start.mStartText = new[] { text };
		start.mStartEraser = new GameObject("Eraser").AddComponent<tk2dSpriteController>();
		EngineHost.Step(FRAME);
		start.STATE_START();
		while (text.ColorA >= 1.0f) EngineHost.Step(FRAME);
		// Once the text's alpha first drops below 1, the game counts as started. The windows below
		// put the fade's end between 0.35 and 0.55 s after that point.
		Assert.True(start.IsGameStart());
		EngineHost.Run(0.35f);
		Assert.InRange(text.ColorA, 0.1f, 0.4f);
		EngineHost.Run(0.2f);
		Assert.Equal(0.0f, text.ColorA);
	}
}
