using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Area and checkpoint rules of the challenge stages: each is laid out beside the stage as its prefab
/// would hold it; the test does the physics engine's part (it sends the trigger and collision
/// messages, frame by frame while something stays, and stops the eraser).
/// </summary>
public class RulesAreaTests : StageTestBase
{
	/// <summary>The area wants the eraser at rest inside, turned 90 ±10 degrees about Y.</summary>
	[Theory]
	[InlineData(95.0f, true)]
	[InlineData(0.0f, false)]
	public void AreaAndRotCheckClearsWhenTheEraserRestsInsideTurnedAsSet(float yaw, bool clear)
	{
		Play(1);
		Challenge_AreaAndRotCheck area = Rule<Challenge_AreaAndRotCheck>(a => { a.CHECK_ROT = new Vector3(0, 90, 0); a.CHECK_ROT_RANGE = new Vector3(10, 10, 10); a.CHECK_ROT_Y = true; });
		Collider body = Body();
		Eraser.transform.eulerAngles = new Vector3(0, yaw, 0);
		Shoot();
		area.SendMessage("OnTriggerStay", body);
		Assert.False(Stage.IsGameClear());
		StopIn(area, body);
		Assert.Equal(clear, Stage.IsGameClear());
	}

	/// <summary>The main area clears with the eraser at rest in it; a miss area reports to the main one and fails.</summary>
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void LimitationAreaClearsOnAStopInTheClearAreaAndFailsOnAStopInAMissArea(bool miss)
	{
		Play(1);
		Challenge_LimitationArea main = Rule<Challenge_LimitationArea>(a => { a.MAIN_PROCESSING = a.CLEAR_AREA = true; a.mMain = a; Set(a, "PLURAL_NUIM", 1); });
		Challenge_LimitationArea missArea = Rule<Challenge_LimitationArea>(a => { Set(a, "MISS_AREA", true); a.mMain = main; });
		Collider body = Body();
		Shoot();
		StopIn(miss ? missArea : main, body);
		Assert.Equal(!miss, Stage.IsGameClear());
		Assert.Equal(miss, Stage.IsGameFailed());
	}

	/// <summary>A clear area made before the main one reports to it; the main one, a clear area too, does not clear after the eraser has only passed through it.</summary>
	[Fact]
	public void LimitationAreaClearsOnAStopInAClearAreaWhateverOrderTheAreasRunIn()
	{
		Play(1);
		Challenge_LimitationArea clear = Rule<Challenge_LimitationArea>(a => a.CLEAR_AREA = true);
		Challenge_LimitationArea main = Rule<Challenge_LimitationArea>(a => { a.MAIN_PROCESSING = a.CLEAR_AREA = true; a.mMain = a; Set(a, "PLURAL_NUIM", 1); });
		clear.mMain = main;
		Collider body = Body();
		Shoot();
		main.SendMessage("OnTriggerStay", body);
		EngineHost.Step(FRAME);
		Stop();
		Assert.False(Stage.IsGameClear());
		Shoot();
		StopIn(clear, body);
		Assert.True(Stage.IsGameClear());
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void ObjectMoveClearsWithTheQuotaOfTargetsInsideAndFailsWithOneInAMissArea(bool miss)
	{
		Play(1);
		Challenge_ObjectMove main = Rule<Challenge_ObjectMove>(a => { a.MAIN_PROCESSING = a.CLEAR_AREA = true; a.main = a; Set(a, "PLURAL_NUIM", 2); });
		Challenge_ObjectMove missArea = Rule<Challenge_ObjectMove>(a => { Set(a, "MISS_AREA", true); a.main = main; });
		main.SendMessage("OnTriggerStay", Part(Obj()));
		EngineHost.Step(FRAME);
		Assert.False(Stage.IsGameClear());
		(miss ? missArea : main).SendMessage("OnTriggerStay", Part(Obj()));
		EngineHost.Step(FRAME);
		Assert.Equal(!miss, Stage.IsGameClear());
		Assert.Equal(miss, Stage.IsGameFailed());
	}

	/// <summary>The clear area wants its target turned 90 ±10 degrees about Y: a target inside turned otherwise does not count until it turns.</summary>
	[Fact]
	public void ObjectMoveCountsOnlyATargetTurnedAsTheClearAreaSets()
	{
		Play(1);
		Challenge_ObjectMove main = Rule<Challenge_ObjectMove>(a =>
		{
			a.MAIN_PROCESSING = a.CLEAR_AREA = a.CHECK_ROT_Y = true;
			a.CHECK_ROT_STANDARD = new Vector3(0, 90, 0);
			a.CHECK_ROT_RANGE = new Vector3(10, 10, 10);
			a.main = a;
			Set(a, "PLURAL_NUIM", 1);
		});
		Challenge_Object box = Obj();
		Collider part = Part(box);
		main.SendMessage("OnTriggerStay", part);
		EngineHost.Step(FRAME);
		Assert.False(Stage.IsGameClear());
		box.transform.eulerAngles = new Vector3(0, 95, 0);
		main.SendMessage("OnTriggerStay", part);
		EngineHost.Step(FRAME);
		Assert.True(Stage.IsGameClear());
	}

	[Fact]
	public void ObjGatherClearsOnceEveryGathererHoldsATarget()
	{
		Play(1);
		Challenge_ObjGather a = Rule<Challenge_ObjGather>(), b = Rule<Challenge_ObjGather>();
		Rule<Challenge_ObjGather>(m => { Set(m, "MAIN_PROCESS", true); Set(m, "mObjGather", new[] { a, b }); });
		Collider lemon = Col(Obj(), "TargetObj"), orange = Col(Obj(), "TargetObj");
		a.SendMessage("OnTriggerStay", lemon);
		EngineHost.Step(FRAME);
		a.SendMessage("OnTriggerExit", lemon);
		b.SendMessage("OnTriggerStay", orange);
		EngineHost.Step(FRAME);
		Assert.False(Stage.IsGameClear());
		a.SendMessage("OnTriggerStay", lemon);
		EngineHost.Step(FRAME);
		Assert.True(Stage.IsGameClear());
	}

	/// <summary>The check clears once the eraser stops with its spot emptied of target-layer colliders.</summary>
	[Fact]
	public void ObjCheckClearsWhenTheEraserStopsWithTheSpotEmptied()
	{
		Play(1);
		Challenge_ObjCheck check = Rule<Challenge_ObjCheck>(c =>
		{
			c.transform.position = new Vector3(5, 0, 0);
			Set(c, "CHECK_ERASER_STOP", true);
			Set(c, "chechData", new[] { new Challenge_ObjCheck.ChechData { pos = Vector3.zero, radius = 0.5f } });
		});
		Collider block = Col(Obj(), "TargetObj");
		block.gameObject.layer = Define.LAYER_TARGET_OBJ;
		block.transform.position = check.transform.position;
		Shoot();
		Stop();
		Assert.False(Stage.IsGameClear());
		block.transform.position = new Vector3(5, 0, 2);
		Shoot();
		Stop();
		Assert.True(Stage.IsGameClear());
	}

	/// <summary>Two passes are needed with two shots: a pass counts once a shot, and a shot without one leaves too few.</summary>
	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void GoOverCheckCountsOnePassAShotAndFailsWhenTheShotsLeftCannotMakeTheCount(bool pass)
	{
		Play(1);
		Challenge_GoOverCheck gate = Rule<Challenge_GoOverCheck>(g => Set(g, "CLEAR_NEED_NUM", 2.0f));
		Collider body = Body();
		Shoot();
		if (pass)
		{
			gate.SendMessage("OnTriggerEnter", body);
			gate.SendMessage("OnTriggerEnter", body);
		}
		Stop();
		Assert.False(Stage.IsGameClear());
		Assert.Equal(!pass, Stage.IsGameFailed());
		if (!pass) return;
		Shoot();
		gate.SendMessage("OnTriggerEnter", body);
		Assert.True(Stage.IsGameClear());
	}

	/// <summary>With the stop check and a clear time of a second, the eraser must rest in the spot for it: flicked out after half a second to stop elsewhere, it does not clear.</summary>
	[Fact]
	public void GoOverCheckWithAClearTimeClearsOnlyAfterTheEraserHasRestedInTheSpotForIt()
	{
		Play(1);
		Challenge_GoOverCheck spot = Rule<Challenge_GoOverCheck>(g => { g.STOP_FLG = true; Set(g, "CLEAR_TIME", 1.0f); });
		Collider body = Body();
		Shoot();
		StopIn(spot, body);
		Assert.False(Stage.IsGameClear());
		Shoot();
		spot.SendMessage("OnTriggerExit", body);
		Stop();
		EngineHost.Run(1.0f);
		Assert.False(Stage.IsGameClear());
		Shoot();
		StopIn(spot, body);
		EngineHost.Run(1.0f);
		Assert.True(Stage.IsGameClear());
	}

	/// <summary>A hit counts once and colours the sprites; the next stock restores each sprite's own colour; with contact NG a hit fails.</summary>
	[Fact]
	public void HitCheckCountsAHitColoursTheSpritesUntilTheNextStockAndFailsOnContactNG()
	{
		Play(1);
		tk2dSprite red = new GameObject("Red").AddComponent<tk2dSprite>(), blue = new GameObject("Blue").AddComponent<tk2dSprite>();
		red.color = Color.red;
		blue.color = Color.blue;
		Challenge_HitCheck hit = Rule<Challenge_HitCheck>(h =>
		{
			foreach (string flag in new[] { "IS_MOMENT", "IS_ONLY_ONCE_CHECK", "IS_RESET_ONE_STOCK", "IS_HIT_CHANGE_COLOR" }) Set(h, flag, true);
			Set(h, "CHANGE_COLOR", Color.green);
			Set(h, "changeColorObj2", new[] { red, blue });
		});
		Eraser.gameObject.tag = Challenge_Data.TAG_PLAYER;
		Collision contact = new Collision(Eraser.gameObject.AddComponent<BoxCollider>());
		Shoot();
		hit.SendMessage("OnCollisionEnter", contact);
		hit.SendMessage("OnCollisionEnter", contact);
		Assert.Equal(1, hit.GetHitCnt());
		Assert.Equal(Color.green, blue.color);
		Stop();
		Assert.Equal(0, hit.GetHitCnt());
		Assert.Equal(new[] { Color.red, Color.blue }, new[] { red.color, blue.color });
		Assert.False(Stage.IsGameOnceFaile());

		Set(hit, "IS_CONTACT_NG", true);
		Shoot();
		hit.SendMessage("OnCollisionEnter", contact);
		Assert.True(Stage.IsGameOnceFaile());
	}

	/// <summary>One target goes at a touch, the other only under the eraser at rest; the stage clears at a stop with both gone.</summary>
	[Fact]
	public void AllDeleteClearsWhenTheEraserStopsWithEveryTargetErased()
	{
		Play(1);
		Challenge_DeleteObj touch = Rule<Challenge_DeleteObj>(), rest = Rule<Challenge_DeleteObj>(d => Set(d, "STOP_FLG", true));
		Rule<Challenge_AllDelete>(a => a.mTarget = new[] { touch, rest });
		Collider body = Body();
		Shoot();
		touch.SendMessage("OnTriggerEnter", body);
		rest.SendMessage("OnTriggerStay", body);
		Assert.False(touch.gameObject.activeSelf);
		Assert.False(rest.IsErase());
		Stop();
		Assert.False(Stage.IsGameClear());
		Shoot();
		StopIn(rest, body);
		Assert.True(rest.IsErase());
		Assert.True(Stage.IsGameClear());
	}

	[Fact]
	public void GameEndCheckObjClearsWhenItsObjectComesToRest()
	{
		Play(1);
		Challenge_Object ball = Obj();
		ball.rigidbody.velocity = Vector3.forward;
		Rule<Challebge_GameEndCheckObj>(c => Set(c, "mObj", ball));
		EngineHost.Run(0.2f);
		Assert.False(Stage.IsGameClear());
		ball.rigidbody.velocity = Vector3.zero;
		EngineHost.Run(0.1f);
		Assert.True(Stage.IsGameClear());
	}

	/// <summary>Row 45: the walker heads for its goal until it drops or lies on its back; then the stage clears.</summary>
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void InvasionDefenseClearsWhenEveryWalkerIsToppledOrDropped(bool drop)
	{
		Play(45);
		GameObject goal = new GameObject("Goal");
		goal.transform.position = new Vector3(0, 0, 10);
		Challenge_Object body = Obj();
		Challenge_InvasionDefense walker = body.gameObject.AddComponent<Challenge_InvasionDefense>();
		Set(walker, "MOVE_ANCHOR", goal.transform);
		Set(walker, "MOVE_SEED", 1.0f);
		Set(walker, "mChallengeObject", body);
		Set(walker, "CHECK_ROT_RANGE", 30.0f);
		Rule<Challenge_InvasionDefense>(m => { Set(m, "MAIN_PROCESSING", true); m.mObject = new[] { walker }; });
		EngineHost.Run(0.1f);
		Assert.Equal(Vector3.forward, walker.rigidbody.velocity);
		Assert.False(Stage.IsGameClear());
		if (drop) Drop(body);
		else body.transform.eulerAngles = new Vector3(0, 0, 180);
		EngineHost.Run(0.1f);
		Assert.True(walker.IsIncapacitated());
		Assert.True(Stage.IsGameClear());
	}
}
