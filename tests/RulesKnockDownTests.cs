using UnityEngine;
using Xunit;

/// <summary>
/// Knocking down and falling: targets knocked over before the eraser rests in the goal, the gates,
/// the bowling pins, the tanks, the stick paste before the enemy and the quick draw. The test lays
/// out the rule's objects after play starts and does the physics engine's part.
/// </summary>
public class RulesKnockDownTests : StageTestBase
{
	static readonly Vector3 DOWN = new Vector3(0, 0, 90);

	/// <summary>Row 89 (knock over the can and reach the goal): resting in the goal clears only once the can is down.</summary>
	[Theory]
	[InlineData("CallFall")]
	[InlineData("KnockDownReturn")]
	[InlineData("KnockDownAndGoal")]
	public void RestingInTheGoalClearsOnceTheTargetIsKnockedOver(string rule)
	{
		Play(89);
		Challenge_Object can = Obj();
		GameObject goal = new GameObject("Goal");
		goal.transform.position = Vector3.down;
		Collider eraser;
		if (rule == "CallFall")
		{
			Challenge_CallFall callFall = goal.AddComponent<Challenge_CallFall>();
			Set(callFall, "mTarget", new[] { can });
			Set(callFall, "mFallRot", new Vector3(45, 360, 45));
			eraser = Col(Eraser, "MyPack");
		}
		else if (rule == "KnockDownReturn")
		{
			Set(goal.AddComponent<Challenge_KnockDownReturn>(), "mTarget", new[] { can });
			eraser = Part(Eraser, "MyPack");
		}
		else
		{
			Set(goal.AddComponent<Challenge_KnockDownAndGoal>(), "targetObj", can.gameObject);
			eraser = Col(Eraser, "MyPack");
		}
		Shoot();
		StopIn(goal.transform, eraser);
		Assert.False(Stage.IsGameClear());
		Shoot();
		can.transform.eulerAngles = DOWN;
		StopIn(goal.transform, eraser);
		Assert.True(Stage.IsGameClear());
	}

	/// <summary>Row 28: the gates in order, then the stick paste knocked over (on its side) clears; a gate skipped or missed fails.</summary>
	[Theory]
	[InlineData("012", true, true)]
	[InlineData("02", false, false)]
	[InlineData("01", true, false)]
	public void GateBallClearsWhenTheStickFallsAfterEveryGateInOrder(string gates, bool knock, bool clear)
	{
		Play(28);
		Challenge_GateBall[] gate = new Challenge_GateBall[3];
		for (int i = 0; i < 3; i++) gate[i] = new GameObject("Gate" + i).AddComponent<Challenge_GateBall>();
		Challenge_GateBall main = new GameObject("GateBall").AddComponent<Challenge_GateBall>();
		Set(main, "MAIN_PROCESS", true);
		main.mGate = gate;
		main.mTarget = new GameObject("StickPaste");
		Collider eraser = Part(Eraser, "MyPack");
		Shoot();
		foreach (char g in gates)
		{
			gate[g - '0'].SendMessage("OnTriggerStay", eraser);
			EngineHost.Step(FRAME);
		}
		if (knock) main.mTarget.transform.eulerAngles = DOWN;
		Stop();
		Assert.Equal(clear, Stage.IsGameClear());
		Assert.Equal(!clear, Stage.IsGameFailed());
	}

	/// <summary>Row 116: a pin knocked over is taken out (dropped, its collider out of play) only once the next turn stands by.</summary>
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void AKnockedOverPinIsTakenOutAtTheNextTurn(bool boring)
	{
		Challenge_Object[] pins = null;
		Play(116, s => Targets(s, pins = new[] { Obj(), Obj() }));
		MeshCollider[] cols = { pins[0].gameObject.AddComponent<MeshCollider>(), pins[1].gameObject.AddComponent<MeshCollider>() };
		GameObject lane = new GameObject("Lane");
		if (boring)
		{
			Challenge_Boring rule = lane.AddComponent<Challenge_Boring>();
			Set(rule, "mTarget", pins);
			Set(rule, "mCollider", cols);
			Set(rule, "mFallRot", new Vector3(45, 360, 45));
		}
		else Set(lane.AddComponent<Stage_BoringlPinFall>(), "pin", pins);
		Shoot();
		pins[0].transform.eulerAngles = DOWN;
		EngineHost.Step(FRAME);
		Assert.False(pins[0].IsDrop());
		Stop();
		Assert.True(Eraser.IsStandby());
		Assert.True(pins[0].IsDrop());
		Assert.True(boring ? cols[0].isTrigger : !cols[0].enabled);
		Assert.False(pins[1].IsDrop() || cols[1].isTrigger || !cols[1].enabled);
		Assert.False(Stage.IsGameClear());
	}

	/// <summary>Row 165: a tank whose front reaches the area stops, the eraser reaching it stops them all; all tanks over clears.</summary>
	[Fact]
	public void TanksDriveUntilStoppedAndClearOnceAllAreOver()
	{
		Play(165);
		Rigidbody[] tanks = { new GameObject("Tank0").AddComponent<Rigidbody>(), new GameObject("Tank1").AddComponent<Rigidbody>() };
		Challenge_TankMove rule = new GameObject("Area").AddComponent<Challenge_TankMove>();
		Set(rule, "tankData", new[]
		{
			new Challenge_TankMove.TankData { obj = tanks[0], moveVec = Vector3.back * 0.1f },
			new Challenge_TankMove.TankData { obj = tanks[1], moveVec = Vector3.back * 0.1f },
		});
		EngineHost.Run(0.1f);
		Assert.True(tanks[1].velocity.z < 0);
		rule.SendMessage("OnTriggerEnter", Part(tanks[0], "TargetObj"));
		EngineHost.Run(0.1f);
		Assert.Equal(Vector3.zero, tanks[0].velocity);
		Assert.Equal(RigidbodyConstraints.None, tanks[0].constraints);
		Assert.True(tanks[1].velocity.z < 0);

		Shoot();
		rule.SendMessage("OnTriggerEnter", Part(Eraser, "MyPack"));
		EngineHost.Step(FRAME);
		Assert.Equal(Vector3.zero, tanks[1].velocity);
		tanks[0].transform.eulerAngles = DOWN;
		EngineHost.Step(FRAME);
		Assert.False(Stage.IsGameClear());
		tanks[1].transform.eulerAngles = DOWN;
		EngineHost.Step(FRAME);
		Assert.True(Stage.IsGameClear());
	}

	/// <summary>Row 67: the enemies wait until the stick paste is over; all enemies down clears after it, fails before it.</summary>
	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void TheEnemyMovesOnlyAfterTheStickPasteFallsAndDroppingItClearsOnlyThen(bool pasteFirst)
	{
		Play(67);
		Challenge_Enemy enemy = EngineHost.CreateBlank(typeof(Challenge_Enemy), "Enemy").GetComponent<Challenge_Enemy>();
		GameObject managerObj = new GameObject("EnemyManager");
		managerObj.SetActive(false);
		Challenge_EnemyManager manager = managerObj.AddComponent<Challenge_EnemyManager>();
		Set(manager, "mEnemy", new[] { enemy });
		Set(manager, "mTarget", new Challenge_Object[0]);
		managerObj.SetActive(true);
		Challenge_Object paste = Obj();
		Challenge_StickPasteAfterEnemy rule = new GameObject("Rule").AddComponent<Challenge_StickPasteAfterEnemy>();
		Set(rule, "mTarget", new[] { paste });
		Set(rule, "mFallRot", new Vector3(45, 360, 45));
		EngineHost.Step(FRAME);
		Assert.True(Get<bool>(manager, "mFreezeFlg"));
		if (pasteFirst)
		{
			paste.transform.eulerAngles = DOWN;
			EngineHost.Step(FRAME);
			Assert.False(Get<bool>(manager, "mFreezeFlg"));
		}
		Drop(enemy);
		EngineHost.Step(FRAME);
		Assert.Equal(pasteFirst, Stage.IsGameClear());
		Assert.Equal(!pasteFirst, Stage.IsGameFailed());
	}

	static QuickDraw_Target QuickDrawTarget(Vector3 position)
	{
		Challenge_Object obj = Obj();
		obj.transform.position = position;
		Col(obj, "TargetObj");
		QuickDraw_Target target = obj.gameObject.AddComponent<QuickDraw_Target>();
		Set(target, "mThisObject", obj);
		return target;
	}

	/// <summary>
	/// Row 61, two to knock over: whoever hits the first one, player or enemy, also takes the one it
	/// knocks into.
	/// </summary>
	[Theory]
	[InlineData("MyPack", true)]
	[InlineData("EnemyObj", false)]
	public void QuickDrawGoesToWhoeverKnocksOverTwoFirstChainsIncluded(string hitter, bool clear)
	{
		Play(61);
		QuickDraw_Target[] targets = { QuickDrawTarget(Vector3.left), QuickDrawTarget(Vector3.right) };
		Challenge_QuickDraw rule = new GameObject("QuickDraw").AddComponent<Challenge_QuickDraw>();
		Set(rule, "mTarget", targets);
		Set(rule, "FALL_NUM", 2);
		targets[0].SendMessage("OnCollisionEnter", new Collision(Col(new GameObject(hitter).transform, hitter)));
		targets[0].transform.eulerAngles = DOWN;
		EngineHost.Step(FRAME);
		Assert.False(Stage.IsGameClear() || Stage.IsGameFailed());
		targets[1].SendMessage("OnCollisionEnter", new Collision(targets[0].GetComponent<Collider>()));
		targets[1].transform.eulerAngles = DOWN;
		EngineHost.Step(FRAME);
		Assert.Equal(clear, Stage.IsGameClear());
		Assert.Equal(!clear, Stage.IsGameFailed());
	}

	/// <summary>
	/// Row 61: the enemy shoots two seconds in, each time it is at rest, at a target still standing;
	/// one the player has knocked off the desk is not aimed at, and with none left it stays.
	/// </summary>
	[Fact]
	public void TheQuickDrawEnemyAimsOnlyAtTargetsStillStanding()
	{
		Play(61);
		QuickDraw_Target[] targets = { QuickDrawTarget(new Vector3(-3, 0, 3)), QuickDrawTarget(new Vector3(3, 0, 3)) };
		Challenge_QuickDraw rule = new GameObject("QuickDraw").AddComponent<Challenge_QuickDraw>();
		Set(rule, "mTarget", targets);
		Set(rule, "FALL_NUM", 2);
		Challenge_Enemy enemy = EngineHost.CreateBlank(typeof(Challenge_Enemy), "Enemy").GetComponent<Challenge_Enemy>();
		QuickDraw_Enemy shooter = enemy.gameObject.AddComponent<QuickDraw_Enemy>();
		Set(shooter, "mEnemy", enemy);
		Set(shooter, "mTarget", targets);

		Shoot();
		targets[0].SendMessage("OnCollisionEnter", new Collision(Part(Eraser, "MyPack")));
		Drop(targets[0]);
		Stop();
		Assert.Equal(Vector3.zero, enemy.rigidbody.velocity);
		EngineHost.Run(1.5f);
		Assert.True(enemy.rigidbody.velocity.x > 0);

		targets[1].SendMessage("OnCollisionEnter", new Collision(Col(enemy, "EnemyObj")));
		targets[1].transform.eulerAngles = DOWN;
		enemy.rigidbody.velocity = enemy.rigidbody.angularVelocity = Vector3.zero;
		EngineHost.Run(1.0f);
		Assert.Equal(Vector3.zero, enemy.rigidbody.velocity);
		Assert.False(Stage.IsGameClear() || Stage.IsGameFailed());
	}
}
