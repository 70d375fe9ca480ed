using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The single-player Stage_ rules: baskets, the box quiz, panels, circles, the compass, dice, the
/// mat, the keeper, the pass cut, stop-then-drop and whack-a-mole. Each test lays out the objects
/// the rule reads on its own stage row and does the physics engine's part.
/// </summary>
public class RulesStageTests : StageTestBase
{
	/// <summary>A stage script on the stage prefab, as the inspector sets it: it comes with the stage, before the erasers.</summary>
	static T OnStage<T>(Component stage, params object[] fields) where T : Component
	{
		T c = (Resources.Load(typeof(T).Name + System.Guid.NewGuid()) as GameObject).GetComponent<T>();
		for (int i = 0; i < fields.Length; i += 2) Set(c, (string)fields[i], fields[i + 1]);
		c.transform.parent = stage.transform;
		return c;
	}

	/// <summary>The physics engine stops the turn's eraser and the area under it reports it for a moment.</summary>
	static void StopOn(params Component[] areas)
	{
		Eraser.rigidbody.velocity = Eraser.rigidbody.angularVelocity = Vector3.zero;
		EngineHost.Step(FRAME);
		foreach (Component area in areas) area.SendMessage("OnTriggerStay", Eraser.collider);
		EngineHost.Run(0.5f);
	}

	/// <summary>Row 272: three different target balls in the basket clear (the same ball twice counts once); the player or a wrong ball in it fails.</summary>
	[Theory]
	[InlineData("TargetObj", true)]
	[InlineData("NormalObj", false)]
	[InlineData("MyPack", false)]
	public void BallSortingClearsOnThreeTargetBallsAndFailsOnAnythingElse(string last, bool clear)
	{
		Play(272);
		Challenge_Object[] balls = { Obj(), Obj(), Obj() };
		Stage_BallSortingInBox box = Add<Stage_BallSortingInBox>("targetObjs", balls.Select(b => b.gameObject).ToArray(), "CLEAR_NEED_NUM", 3);
		EngineHost.Step(FRAME);
		foreach (int i in new[] { 0, 1, 1 }) box.SendMessage("OnTriggerEnter", Col(balls[i], "TargetObj"));
		Assert.False(Stage.IsGameClear());
		box.SendMessage("OnTriggerEnter", Col(last == "MyPack" ? Eraser : last == "TargetObj" ? balls[2] : Obj(last), last));
		Assert.Equal(!clear, Stage.IsGameOnceFaile());
		if (clear) Assert.True(Stage.IsGameClear());
	}

	/// <summary>Row 237: the boxes rise and are shuffled nine times with the cake going with box 1, then the gate opens; hitting box 1 clears, and after a wrong box no hit counts.</summary>
	[Theory]
	[InlineData(1, true)]
	[InlineData(0, false)]
	public void BoxHitQuizClearsOnlyWhenTheFirstBoxHitHoldsTheCake(int first, bool clear)
	{
		Play(237);
		Stage_BoxHitQuiz main = Add<Stage_BoxHitQuiz>("isMain", true);
		Stage_BoxHitQuiz[] boxes = Enumerable.Range(0, 3).Select(i => Add<Stage_BoxHitQuiz>("boxNo", i, "main", main)).ToArray();
		for (int i = 0; i < 3; i++) boxes[i].transform.position = new Vector3(i - 1, 0, 0);
		Set(main, "box", boxes);
		Transform cake = Get<Transform>(main, "cake");
		EngineHost.Run(10f);
		Assert.Equal(Stage_BoxHitQuiz.State.NONE, Get<Stage_BoxHitQuiz.State>(main, "state"));
		Assert.Equal(boxes[1].transform.position.x, cake.position.x, 3);
		Assert.NotEqual(0, cake.position.x, 3);

		Collision hit = new Collision(Col(Eraser, "MyPack"));
		boxes[first].SendMessage("OnCollisionEnter", hit);
		boxes[1].SendMessage("OnCollisionEnter", hit);
		Assert.Equal(clear, Stage.IsGameClear());
	}

	/// <summary>Row 233: a flick turns each panel it crosses once; the stage clears when the player stops with every panel turned.</summary>
	[Fact]
	public void ChangePanelClearsWhenThePlayerStopsWithEveryPanelTurned()
	{
		Play(233);
		Stage_ChangePanelReverce[] panels = { Add<Stage_ChangePanelReverce>(), Add<Stage_ChangePanelReverce>("isHit", true) };
		Add<Stage_ChangePanelReverce>("MAIN", true, "panelList", panels);
		Collider player = Col(Eraser, "MyPack");
		Shoot();
		panels[1].SendMessage("OnTriggerEnter", player);
		panels[1].SendMessage("OnTriggerEnter", player);
		Stop();
		Assert.False(Get<bool>(panels[1], "isHit"));
		Assert.False(Stage.IsGameClear());
		Shoot();
		foreach (Stage_ChangePanelReverce panel in panels) panel.SendMessage("OnTriggerEnter", player);
		Stop();
		Assert.True(Stage.IsGameClear());
	}

	/// <summary>Row 270: after the last flick the eraser must lie wholly inside the circle; its centre outside, or an edge over the rim, fails.</summary>
	[Theory]
	[InlineData(0f, true)]
	[InlineData(0.8f, false)]
	[InlineData(2f, false)]
	public void CircleJustRideClearsOnlyWithTheEraserWhollyInsideTheCircle(float x, bool clear)
	{
		Play(270);
		Add<Stage_CircleJustRide>().transform.position = Vector3.up;
		Col(Eraser, "MyPack");
		Shoot();
		Stop();
		Assert.False(Stage.IsGameClear() || Stage.IsGameOnceFaile());
		Shoot();
		Eraser.transform.position = new Vector3(x, 0, 0);
		Stop();
		Assert.Equal(clear, Stage.IsGameClear());
		Assert.Equal(!clear, Stage.IsGameOnceFaile());
	}

	/// <summary>Row 229: the compass's pencil (a target) must pass every check area; the player touching one does not count.</summary>
	[Fact]
	public void CompassWriteClearsOnceThePencilHasPassedEveryArea()
	{
		Play(229);
		Stage_CompassWrite[] areas = { Add<Stage_CompassWrite>(), Add<Stage_CompassWrite>() };
		Stage_CompassWrite main = Add<Stage_CompassWrite>("MAIN", true, "checkArea", areas);
		Collider pencil = Col(Obj(), "TargetObj");
		areas[0].SendMessage("OnTriggerEnter", pencil);
		areas[1].SendMessage("OnTriggerEnter", Col(Eraser, "MyPack"));
		EngineHost.Run(1f);
		Assert.False(Stage.IsGameClear());
		Assert.True(Get<TrailRenderer>(main, "compassLine").time > 5.9f);
		areas[1].SendMessage("OnTriggerEnter", pencil);
		EngineHost.Step(FRAME);
		Assert.True(Stage.IsGameClear());
	}

	/// <summary>Row 228: the enemy die is flicked on its own; once both rest, only a higher face for the player clears (6 beats 1; 3 ties 3).</summary>
	[Theory]
	[InlineData(180f, 0f, true)]
	[InlineData(0f, 180f, false)]
	[InlineData(90f, 90f, false)]
	public void DiceBattleClearsOnlyWhenThePlayersDieShowsMore(float playerZ, float enemyZ, bool clear)
	{
		Play(228);
		Challenge_Object die = Obj("EnemyObj");
		Add<Stage_DiceBattle>("enemyDice", die);
		EngineHost.Run(0.8f);
		Assert.True(die.rigidbody.velocity.z < -0.25f);
		Shoot();
		die.rigidbody.velocity = die.rigidbody.angularVelocity = Vector3.zero;
		die.transform.eulerAngles = new Vector3(0, 0, enemyZ);
		Eraser.transform.eulerAngles = new Vector3(0, 0, playerZ);
		Stop();
		Assert.Equal(clear, Stage.IsGameClear());
	}

	/// <summary>Row 227: once the eraser rests, the stage clears with every other thing off the mat and the fruit still on it.</summary>
	[Theory]
	[InlineData(1.5f, true)]
	[InlineData(2.5f, false)]
	public void DropOtherThanFruitClearsWithOnlyTheFruitLeftOnTheMat(float fruitX, bool clear)
	{
		Play(227);
		Challenge_Object fruit = Obj(), pencil = Obj("NormalObj");
		Stage_DropOtherThanFruit mat = Add<Stage_DropOtherThanFruit>("repelObjs", new[] { pencil }, "fruit", new[] { fruit });
		Get<BoxCollider>(mat, "area").size = new Vector3(4, 1, 4);
		EngineHost.Step(FRAME);
		Assert.False(Stage.IsGameClear());
		Shoot();
		pencil.transform.position = new Vector3(0, 0, 3);
		fruit.transform.position = new Vector3(fruitX, 0, 0);
		Stop();
		Assert.Equal(clear, Stage.IsGameClear());
	}

	/// <summary>Row 200: the ball is kicked two seconds after it settles and put back after each save; the second save (stopped or off the desk) clears.</summary>
	[Fact]
	public void KeeperClearsOnTheLastSave()
	{
		Play(200);
		Challenge_Object ball = Obj();
		Add<Stage_Keeper>("KEEP_NUM", 2, "ball", ball);
		EngineHost.Run(2.1f);
		Assert.True(ball.rigidbody.velocity.z < -1.2f);
		Assert.Equal(RigidbodyConstraints.None, ball.rigidbody.constraints);
		ball.rigidbody.velocity = Vector3.zero;
		EngineHost.Run(0.1f);
		Assert.False(Stage.IsGameClear());
		Assert.Equal(Vector3.up * 2, ball.transform.position);
		Assert.Equal(RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ, ball.rigidbody.constraints);
		EngineHost.Run(1.6f);
		Assert.True(ball.rigidbody.velocity.z < -1.2f);
		Drop(ball);
		EngineHost.Run(0.1f);
		Assert.True(Stage.IsGameClear());
	}

	/// <summary>Row 264: the characters catch and pass the ball (the target) at rest; touching the one holding it fails, knocking the ball off the desk clears.</summary>
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void PassCutClearsWhenTheBallFallsAndFailsOnTouchingItsHolder(bool touch)
	{
		Challenge_Object ball = null;
		Play(264, s => Targets(s, ball = Obj()));
		Stage_PassCut pass = ball.gameObject.AddComponent<Stage_PassCut>();
		Stage_PassCut[] chara = { Add<Stage_PassCut>("IS_CHARACTER", true, "ball", pass), Add<Stage_PassCut>("IS_CHARACTER", true, "ball", pass) };
		chara[1].transform.position = new Vector3(0, 0, 4);
		Set(chara[0], "passCharaList", new[] { chara[1] });
		Set(chara[1], "passCharaList", new[] { chara[0] });
		Collision ballHit = new Collision(Col(ball, "TargetObj"));
		chara[0].SendMessage("OnCollisionEnter", ballHit);
		Assert.True(ball.rigidbody.isKinematic);
		EngineHost.Run(1f);
		Assert.False(ball.rigidbody.isKinematic);
		Assert.True(ball.rigidbody.velocity.z > 7);
		chara[1].SendMessage("OnCollisionEnter", ballHit);

		Shoot();
		if (touch) chara[1].SendMessage("OnCollisionEnter", new Collision(Col(Eraser, "MyPack")));
		else Drop(ball);
		Stop();
		Assert.Equal(!touch, Stage.IsGameClear());
		Assert.Equal(touch, Stage.IsGameOnceFaile());
	}

	/// <summary>Row 219: the player must have stopped on every red area before the big eraser falls; falling sooner fails.</summary>
	[Theory]
	[InlineData(2, true)]
	[InlineData(1, false)]
	public void StopAndDropClearsOnlyWhenEveryAreaWasStoppedOnBeforeTheDrop(int stops, bool clear)
	{
		Challenge_HitCheck[] areas = null;
		Challenge_Object big = null;
		Play(219, s => OnStage<Stage_StopAndDrop>(s, "dropObj", big = Obj(), "stopArea", areas = new[] { Add<Challenge_HitCheck>(), Add<Challenge_HitCheck>() }));
		Col(Eraser, "MyPack");
		Shoot();
		StopOn(areas.Take(stops).ToArray());
		Shoot();
		Drop(big);
		StopOn();
		Assert.Equal(clear, Stage.IsGameClear());
		Assert.Equal(!clear, Stage.IsGameOnceFaile());
	}

	/// <summary>Row 183: the dinosaurs come out away from the player and from each other; a hit sends one back and counts once, and the needed hits clear.</summary>
	[Fact]
	public void WhackMoleClearsOnTheNeededHitsCountingEachTripOnce()
	{
		Play(183);
		WhackMole_Dinosaur[] dinos = { Add<WhackMole_Dinosaur>(), Add<WhackMole_Dinosaur>() };
		Add<Stage_WhackMole>("CLEAR_NEED_NUM", 2f, "dinosaurlist", dinos, "shakeAnchor", new[] { new GameObject("Shake0"), new GameObject("Shake1") },
			"SEED_INTERVAL", new Vector2(0.5f, 0.5f), "SEED_SPEED", new Vector2(1, 1), "SEED_DISTANCE", new Vector2(2, 2), "SEED_POSX_RANGE", 3f);
		EngineHost.Run(1f);
		foreach (WhackMole_Dinosaur dino in dinos)
		{
			Assert.InRange(dino.transform.position.z, -0.6f, -0.4f);
			Assert.True(Mathf.Abs(dino.transform.position.x) > 0.6f);
		}
		Assert.True(Mathf.Abs(dinos[0].transform.position.x - dinos[1].transform.position.x) > 0.6f);

		Collision hit = new Collision(Col(Eraser, "MyPack"));
		dinos[0].SendMessage("OnCollisionEnter", hit);
		EngineHost.Step(FRAME);
		dinos[0].SendMessage("OnCollisionEnter", hit);
		EngineHost.Run(0.3f);
		Assert.False(Stage.IsGameClear());
		Assert.True(dinos[0].transform.position.z > dinos[1].transform.position.z);
		dinos[1].SendMessage("OnCollisionEnter", hit);
		EngineHost.Step(FRAME);
		Assert.True(Stage.IsGameClear());
	}
}
