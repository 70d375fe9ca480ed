using System;
using UnityEngine;
using Xunit;

/// <summary>
/// NG rules of the challenge stages: what fails a stage (a touch, a height, being seen, a crash),
/// laid out beside the stage as its prefab would hold it; the test does the physics engine's part.
/// </summary>
public class RulesNgTests : StageTestBase
{
	public override void Dispose()
	{
		Kakurenbo.bPlayerCheck = false;
		KakurenboNg.bFoundEnd = false;
		PlayerJet.bHit = false;
		base.Dispose();
	}

	#region Helpers

	/// <summary>A collision with the eraser (the turn's, or player no's), which the physics engine reports on the eraser's body.</summary>
	static Collision Hit(int no = -1)
	{
		Challenge_Player eraser = Players.GetMyEraser(no);
		eraser.gameObject.tag = Challenge_Data.TAG_PLAYER;
		return new Collision(eraser.gameObject.AddComponent<BoxCollider>());
	}

	/// <summary>Party stage 0 with two players; player 0 stands by, player 1 rests at its anchor.</summary>
	static void PlayTwo()
	{
		Challenge_Data.SetChallengeType(Challenge_Data.ChallengeType.PARTY_MODE_BATTLE);
		Enter<PartyMode_Stage>(0, s => s.playerNum = 2);
		EngineHost.Run(1.1f);
		Assert.True(Players.GetMyEraser(1).IsStop());
	}

	#endregion

	/// <summary>A target touching the pin fails the stage after half a second of unbroken contact.</summary>
	[Fact]
	public void ObjectNGFailsOnceATargetHasTouchedItForTheCheckTime()
	{
		Play(1);
		Challenge_ObjectNG pin = Rule<Challenge_ObjectNG>(n => Set(n, "CHECK_TIME", 0.5f));
		Collider target = Col(Obj(), "TargetObj");
		pin.SendMessage("OnTriggerEnter", target);
		EngineHost.Run(0.3f);
		pin.SendMessage("OnTriggerExit", target);
		pin.SendMessage("OnTriggerEnter", target);
		EngineHost.Run(0.3f);
		Assert.False(Stage.IsGameOnceFaile());
		EngineHost.Run(0.3f);
		Assert.True(Stage.IsGameOnceFaile());
	}

	/// <summary>The line at y = -1 fails the stage when the watched object, or the turn's eraser, is down to it.</summary>
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void PosNGFailsWhenTheObjectOrTheEraserIsDownToItsHeight(bool player)
	{
		Play(1);
		GameObject watched = player ? Eraser.gameObject : Obj().gameObject;
		if (player) Rule<Challenge_PlayerPosNG>(n => n.transform.position = Vector3.down);
		else Rule<Challenge_ObjectPosNG>(n => { n.transform.position = Vector3.down; Set(n, "mTargetObj", new[] { watched }); });
		EngineHost.Run(0.1f);
		Assert.False(Stage.IsGameOnceFaile());
		watched.transform.position = Vector3.down;
		EngineHost.Step(FRAME);
		Assert.True(Stage.IsGameOnceFaile());
	}

	/// <summary>A touch fails at once; with the stop check only an eraser at rest against it fails.</summary>
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void PlayerNGFailsOnTheErasersTouchOrWithTheStopCheckOnItsRestAgainstIt(bool stopCheck)
	{
		Play(1);
		Challenge_PlayerNG ng = Rule<Challenge_PlayerNG>(n => n.STOP_CHECK_FLG = stopCheck);
		Collision hit = Hit();
		Shoot();
		ng.SendMessage("OnCollisionEnter", hit);
		Assert.Equal(!stopCheck, Stage.IsGameOnceFaile());
		StopIn(ng, hit, "OnCollisionStay");
		Assert.True(Stage.IsGameOnceFaile());
	}

	/// <summary>With the stop check and the turn's player only, the other player's eraser resting against it does not fail.</summary>
	[Fact]
	public void PlayerNGWithTheStopCheckIgnoresTheOtherPlayersEraserRestingAgainstIt()
	{
		PlayTwo();
		Challenge_PlayerNG ng = Rule<Challenge_PlayerNG>(n => n.STOP_CHECK_FLG = true);
		StopIn(ng, Hit(1), "OnCollisionStay");
		Assert.False(Stage.IsGameOnceFaile());
		Shoot();
		StopIn(ng, Hit(), "OnCollisionStay");
		Assert.True(Stage.IsGameOnceFaile());
	}

	/// <summary>The zone arms once the eraser has left it (a reset object disarms it); coming back in, or resting in it, fails.</summary>
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void PinballFailsOnAReturnIntoTheArmedZoneOrARestInIt(bool rest)
	{
		Play(1);
		Challenge_PinballFailed zone = Rule<Challenge_PinballFailed>();
		Challenge_PinballFailed reset = Rule<Challenge_PinballFailed>(r => { Set(r, "RESET_PROCESS", true); Set(r, "mResetProcess", zone); });
		Collider body = Body();
		Shoot();
		zone.SendMessage("OnTriggerEnter", body);
		zone.SendMessage("OnTriggerExit", body);
		reset.SendMessage("OnTriggerEnter", body);
		zone.SendMessage("OnTriggerEnter", body);
		Assert.False(Stage.IsGameFailed());
		if (rest) StopIn(zone, body, "OnTriggerStay");
		else
		{
			zone.SendMessage("OnTriggerExit", body);
			zone.SendMessage("OnTriggerEnter", body);
		}
		Assert.True(Stage.IsGameFailed());
	}

	/// <summary>The eraser starts against the base; after the first stop, resting against it again fails, else the last stop clears.</summary>
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void PileEraserClearsAfterTheLastStopUnlessTheEraserRestsAgainstTheBaseAgain(bool touch)
	{
		Play(1);
		Challenge_PileEraser pile = Rule<Challenge_PileEraser>();
		Collision hit = Hit();
		Shoot();
		StopIn(pile, hit, "OnCollisionStay");
		Assert.False(Stage.IsGameFailed());
		Shoot();
		if (touch) StopIn(pile, hit, "OnCollisionStay");
		else Stop();
		Assert.Equal(touch, Stage.IsGameFailed());
		Assert.Equal(!touch, Stage.IsGameClear());
	}

	/// <summary>Row 217: the watcher looks for two seconds, then turns its back; an eraser moving under its gaze fails, one standing by does not.</summary>
	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void KakurenboFailsAnEraserThatMovesWhileTheWatcherLooks(bool looking)
	{
		Play(217);
		Kakurenbo watcher = Rule<Kakurenbo>();
		Rule<KakurenboNg>();
		EngineHost.Run(looking ? 0.1f : 2.2f);
		Assert.Equal(looking, Kakurenbo.bPlayerCheck);
		Assert.False(Stage.IsGameOnceFaile());
		Shoot();
		Assert.Equal(looking, Stage.IsGameOnceFaile());
		Stop();
		Assert.Equal(looking, Stage.IsGameOnceFaile());
		Assert.Equal(looking, KakurenboNg.bFoundEnd);
		Assert.Equal(looking ? 0.0f : 180.0f, watcher.transform.eulerAngles.y, 3);
	}

	/// <summary>With the stop check and the turn's player only, while the watcher looks at the turn's eraser at rest, the other player's eraser resting against it does not fail.</summary>
	[Fact]
	public void KakurenboNgWithTheStopCheckIgnoresTheOtherPlayersEraserRestingAgainstIt()
	{
		PlayTwo();
		KakurenboNg ng = Rule<KakurenboNg>(n => n.STOP_CHECK_FLG = true);
		Shoot();
		Eraser.rigidbody.velocity = Vector3.zero;
		Eraser.rigidbody.angularVelocity = Vector3.zero;
		EngineHost.Run(0.1f);
		Assert.True(Eraser.IsStop());
		Kakurenbo.bPlayerCheck = true;
		EngineHost.Step(FRAME);
		ng.SendMessage("OnCollisionStay", Hit(1));
		Assert.False(Stage.IsGameOnceFaile());
		ng.SendMessage("OnCollisionStay", Hit());
		Assert.True(Stage.IsGameOnceFaile());
	}

	/// <summary>Row 186: the player's jet crashes into a target and fails a second later, unless the enemy fighter was shot down first.</summary>
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void PlayerJetCrashesOnATargetUnlessTheEnemyFighterIsShotDown(bool shotDown)
	{
		Challenge_Object enemy = null;
		Play(186, s =>
		{
			Targets(s, enemy = Obj());
			enemy.gameObject.AddComponent<EnemyJet>();
		});
		GameObject wreck = new GameObject("Wreck");
		PlayerJet jet = Rule<PlayerJet>(j =>
		{
			j.gameObject.AddComponent<Rigidbody>();
			j.gameObject.AddComponent<Challenge_Move>();
			new GameObject("Wing").transform.parent = j.transform;
			j.gameObj = new[] { new GameObject("DamagePrefab"), new GameObject("SmokePrefab") };
			Set(j, "changeParentSwitch", true);
			Set(j, "parentObj", wreck.transform);
			Set(j, "enemyJet", enemy.GetComponent<EnemyJet>());
		});
		EngineHost.Step(FRAME);
		if (shotDown)
		{
			Shoot();
			Drop(enemy);
			Stop();
			Assert.True(Stage.IsGameClear());
		}
		jet.SendMessage("OnTriggerEnter", Col(enemy, "TargetObj"));
		EngineHost.Run(0.5f);
		Assert.Equal(!shotDown, PlayerJet.bHit);
		Assert.Equal(shotDown, jet.GetComponent<Challenge_Move>().enabled);
		Assert.Equal(shotDown ? 0 : 1, wreck.transform.childCount);
		Assert.Equal(!shotDown, GameObject.Find("Smoke") != null);
		Assert.False(Stage.IsGameOnceFaile());
		EngineHost.Run(0.6f);
		Assert.Equal(!shotDown, Stage.IsGameOnceFaile());
	}

	/// <summary>The mover goes from point to point and fails the stage at the last; knocked over, it stops where it is.</summary>
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void ObjMoveRigidFailsTheStageAtTheEndOfItsRouteUnlessKnockedOver(bool knocked)
	{
		Play(1);
		Transform[] points = { new GameObject("P0").transform, new GameObject("P1").transform };
		points[0].position = new Vector3(0, 0, 2);
		points[1].position = new Vector3(0, 0, 4);
		Challenge_Object car = Obj();
		car.gameObject.SetActive(false);
		Challenge_ObjMoveRigid mover = car.gameObject.AddComponent<Challenge_ObjMoveRigid>();
		Set(mover, "moveTarget", points);
		Set(mover, "FAILED_WHEN_MOVE_FINISH", true);
		car.gameObject.SetActive(true);
		EngineHost.Step(FRAME);
		Assert.Equal(Vector3.forward, car.rigidbody.velocity);
		if (knocked) car.transform.eulerAngles = new Vector3(0, 0, 90);
		foreach (Transform point in points)
		{
			car.transform.position = point.position;
			EngineHost.Step(FRAME);
		}
		Assert.Equal(!knocked, Stage.IsGameFailed());
		Assert.Equal(knocked ? Vector3.forward : Vector3.zero, car.rigidbody.velocity);
	}

	/// <summary>The centre of mass sits at its anchor; without the look along the route, the mover heads straight for each next point.</summary>
	[Fact]
	public void ObjMoveRigidKeepsItsCentreOfMassAndHeadsStraightForTheNextPoint()
	{
		Play(1);
		Transform[] points = { new GameObject("P0").transform, new GameObject("P1").transform };
		points[0].position = new Vector3(0, 0, 2);
		points[1].position = new Vector3(2, 0, 2);
		Challenge_Object car = Obj();
		car.gameObject.SetActive(false);
		Transform centre = new GameObject("Centre").transform;
		centre.parent = car.transform;
		centre.localPosition = Vector3.down;
		Challenge_ObjMoveRigid mover = car.gameObject.AddComponent<Challenge_ObjMoveRigid>();
		Set(mover, "moveTarget", points);
		Set(mover, "centerOfMassAnchor", centre);
		Set(mover, "IS_LOOK_MOVE_DIR", false);
		car.gameObject.SetActive(true);
		EngineHost.Step(FRAME);
		Assert.Equal(Vector3.down, car.rigidbody.centerOfMass);
		Assert.Equal(Vector3.forward, car.rigidbody.velocity);
		car.transform.position = points[0].position;
		EngineHost.Step(FRAME);
		EngineHost.Step(FRAME);
		Assert.Equal(Vector3.right, car.rigidbody.velocity);
	}
}
