using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The stage gimmicks, which decide no clear: laid out in CHALLENGE as a stage prefab would hold
/// them, they run their Start and Update and change what they say they change. The test does the
/// physics engine's part: it sends the contacts and stops what slides.
/// </summary>
public class GimmickTests : StageTestBase
{
	#region Layout

	/// <summary>An object with a body and the component, set as the inspector would before it wakes.</summary>
	static T Lay<T>(Action<T> set = null, Transform parent = null) where T : Component
	{
		GameObject go = new GameObject(typeof(T).Name);
		go.SetActive(false);
		go.transform.parent = parent;
		go.AddComponent<Rigidbody>();
		T c = go.AddComponent<T>();
		set?.Invoke(c);
		go.SetActive(true);
		return c;
	}

	static GameObject At(string name, Vector3 pos, Component parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent == null ? null : parent.transform;
		go.transform.position = pos;
		go.SetActive(active);
		return go;
	}

	static T Blank<T>(Component parent, Vector3 pos) where T : Component
	{
		T c = EngineHost.CreateBlank(typeof(T), typeof(T).Name).GetComponent<T>();
		c.transform.parent = parent == null ? null : parent.transform;
		c.transform.position = pos;
		return c;
	}

	/// <summary>Where every object of the tree is, faces and moves, and whether it shows.</summary>
	static string Snap(Transform t)
	{
		Rigidbody rb = t.GetComponent<Rigidbody>();
		return string.Join(",", new[] { t.position, t.eulerAngles, rb ? rb.velocity : default, rb ? rb.angularVelocity : default }.Select(v => v.x + " " + v.y + " " + v.z))
			+ t.gameObject.activeSelf + "[" + string.Concat(t.Cast<Transform>().Select(Snap)) + "]";
	}

	#endregion

	#region Movers

	/// <summary>
	/// Each mover holds still before the start, then moves (Move, Rot: velocity; MovePath, ObjMove,
	/// ReflectMove: position; RamdamCreate: a ball; LaunchingPad: its shot; GoldCollection: a gold
	/// and its shadow; BeachFlags: the enemy at the flag), and keeps still once the game is over.
	/// </summary>
	[Theory]
	[InlineData("Move")]
	[InlineData("Rot")]
	[InlineData("MovePath")]
	[InlineData("ObjMove")]
	[InlineData("Reflect")]
	[InlineData("Ramdam")]
	[InlineData("Pad")]
	[InlineData("Gold")]
	[InlineData("Beach")]
	public void MoversHoldTillTheStartMoveThenKeepStillOnceTheGameIsOver(string kind)
	{
		Enter<Challenge_Stage>(0, s => Targets(s, Obj()));
		Component g = null;
		Func<bool> moved = null;
		switch (kind)
		{
			case "Move":
				g = Lay<Challenge_Move>(m => { Set(m, "MOVE_SPEED", Vector3.right); Set(m, "START_WAIT", true); });
				moved = () => g.rigidbody.velocity == Vector3.right;
				break;
			case "Rot":
				g = Lay<Challenge_Rot>(r => { r.ROT_SPEED = Vector3.up; Set(r, "START_WAIT", true); });
				moved = () => g.rigidbody.angularVelocity == Vector3.up;
				break;
			case "MovePath":
				iTweenPath path = Lay<iTweenPath>(p => { p.pathName = "Path" + Guid.NewGuid(); p.nodes.Add(Vector3.zero); p.nodes.Add(new Vector3(4, 0, 0)); });
				g = Lay<Challenge_MovePath>(m => { Set(m, "movePath", path); Set(m, "START_DERAY", 0.2f); m.gameObject.AddComponent<Challenge_DirControl>(); });
				moved = () => g.transform.position.x > 0.5f && Math.Abs(g.transform.eulerAngles.y - 90) < 0.1f;
				break;
			case "ObjMove":
				g = Lay<Challenge_ObjMove>(m => Set(m, "moveTarget", new[] { At("Target", new Vector3(0, 0, 5)).transform }));
				moved = () => Math.Abs(g.transform.position.z - 0.9f) < 0.1f;
				break;
			case "Reflect":
				g = Lay<ReflectMove>(m => m.fSpeedX = 1);
				moved = () => g.transform.position.x > 0.5f;
				break;
			case "Ramdam":
				g = Lay<RamdamCreate>(r => { r.gameObj = new[] { At("Ball", Vector3.zero) }; r.isCreateArea = true; r.fSpan = 0.5f; r.CREATE_MAX = 5; });
				moved = () => g.transform.Cast<Transform>().Count(b => b.name == "SoccerBall") == 2;
				break;
			case "Pad":
				g = Lay<Challenge_LaunchingPad>(p => { Set(p, "mObject", At("Shot", Vector3.zero, p, false).AddComponent<Rigidbody>().gameObject); Set(p, "SHOT_DELAY", 0.5f); Set(p, "MOVE_POWER", Vector3.forward); });
				moved = () => g.transform.GetChild(0).gameObject.activeSelf && g.transform.GetChild(0).rigidbody.velocity == Vector3.forward;
				break;
			case "Gold":
				g = Lay<Stage_GoldCollection>(s =>
				{
					Set(s, "goldList", new[] { At("Gold", new Vector3(0, 2, 0), s, false) });
					Set(s, "shadowList", new[] { At("Sprite", Vector3.zero, At("Shadow", Vector3.zero, s).transform).AddComponent<tk2dSpriteController>() });
					Set(s, "shadowAnchor", s.transform);
					Set(s, "GOLD_DEF_POS", 2f);
					Set(s, "DROP_RANGE", new Vector2(2, 2));
					Set(s, "DESK_RANGE", new Vector2(3, 3));
					Set(s, "SEED_DROP_INTERVAL", new Vector2(0.2f, 0.2f));
				});
				moved = () => g.transform.GetChild(0).gameObject.activeSelf && g.transform.GetChild(1).gameObject.activeSelf && Math.Abs(g.transform.GetChild(0).localPosition.x) >= 1;
				break;
			case "Beach":
				g = Lay<Challenge_BeachFlags>(b =>
				{
					Set(b, "mEnemy", Blank<Challenge_Enemy>(b, Vector3.zero));
					Set(b, "mFlag", At("Flag", new Vector3(0, 0, 5), b));
					Set(b, "DELAY_TIME", 0.5f);
				});
				moved = () => g.transform.GetChild(0).rigidbody.velocity.z > 1;
				break;
		}
		EngineHost.Step(FRAME);
		string before = Snap(g.transform);
		EngineHost.Run(0.5f);
		Assert.False(Players.GetGameStartFlg());
		Assert.Equal(before, Snap(g.transform));
		EngineHost.Run(0.6f);
		Assert.True(Players.GetGameStartFlg());
		EngineHost.Run(0.9f);
		Assert.True(moved());

		Stage.SetGameClear(true);
		Stage.SetGameEnd(true);
		StateBaseClass.SetPauseFlg(StateBaseClass.PAUSE_LEVEL.GAME);
		EngineHost.Step(FRAME);
		string over = Snap(g.transform);
		EngineHost.Run(1.0f);
		Assert.Equal(over, Snap(g.transform));
	}

	#endregion

	#region Contacts

	static bool After(float seconds, Func<bool> check)
	{
		EngineHost.Run(seconds);
		return check();
	}

	/// <summary>
	/// Each contact gimmick ignores a body of another tag, and acts on one of its tag: a speed zone
	/// pushes, a cushion slows, HitHide hides, the keeper jumps at the ball, HitAction frees its body
	/// and stops the path and facing, MoveStop halts its mover for a while, ObjectFix pins what lies
	/// in it a second, a wall removes a soccer ball, the cup plays its effect, ReflectMove turns back
	/// and the electric current counts the hit. A body is built as erasers and objects are: a
	/// moving rigidbody with a collider child of the same tag.
	/// </summary>
	[Theory]
	[InlineData("Accel", "OnTriggerStay", "MyPack", "TargetObj")]
	[InlineData("Cushion", "OnCollisionEnter", "MyPack", "TargetObj")]
	[InlineData("HitHide", "OnCollisionEnter", "TargetObj", "MyPack")]
	[InlineData("Keeper", "OnTriggerEnter", "MyPack", "TargetObj")]
	[InlineData("HitAction", "OnCollisionEnter", "MyPack", "TargetObj")]
	[InlineData("MoveStop", "OnTriggerEnter", "TargetObj", "MyPack")]
	[InlineData("ObjectFix", "OnTriggerEnter", "TargetObj", "MyPack")]
	[InlineData("SoccerBall", "OnCollisionEnter", "FieldWall", "TargetObj")]
	[InlineData("Golf", "OnTriggerEnter", "MyPack", "TargetObj")]
	[InlineData("Reflect", "OnCollisionEnter", "NormalObj", "MyPack")]
	[InlineData("Electric", "OnTriggerEnter", "TargetObj", "NormalObj")]
	public void ContactGimmicksActOnABodyOfTheirTagOnly(string kind, string message, string tag, string wrongTag)
	{
		Play(0, s => Targets(s, Obj()));
		Component g = null;
		Func<Collider, bool> acted = null;
		switch (kind)
		{
			case "Accel":
				g = Lay<Challenge_Acceleration>(a => { Set(a, "ACCEL_SPEED", new Vector3(0, 0, 50)); Set(a, "SPEED_LOW_LIMIT", 6f); });
				acted = c => c.transform.parent.rigidbody.velocity == new Vector3(0, 0, 7);
				break;
			case "Cushion":
				g = Lay<Challenge_Cushion>(c => { Set(c, "HIT_EFFECT", true); Set(c, "DECAY_POWER_HIT", 2f); Set(c, "DECAY_POWER_STAY", 1f); });
				acted = c => c.transform.parent.rigidbody.velocity == new Vector3(0, 0, 2) && c.transform.parent.rigidbody.angularVelocity == Vector3.up;
				break;
			case "HitHide":
				g = Lay<Challenge_HitHide>(h => Set(h, "hideObj", At("Hidden", Vector3.zero, h)));
				acted = c => !g.transform.GetChild(0).gameObject.activeSelf;
				break;
			case "Keeper":
				g = Lay<Challenge_Keeper>(k => Set(k, "mKeeper", k.rigidbody));
				acted = c => After(0.2f, () => g.rigidbody.velocity == new Vector3(2, 0, 0) && g.rigidbody.angularVelocity == new Vector3(0, 0, -0.1f));
				break;
			case "HitAction":
				g = Lay<Challenge_HitAction>(h =>
				{
					h.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
					iTweenPath path = Lay<iTweenPath>(p => { p.pathName = "Path" + Guid.NewGuid(); p.nodes.Add(Vector3.zero); p.nodes.Add(Vector3.right); });
					Challenge_MovePath mover = Lay<Challenge_MovePath>(m => Set(m, "movePath", path), h.transform);
					Set(h, "IS_DISABLE_KINEMATIC", true);
					Set(h, "targetRidgid", h.rigidbody);
					Set(h, "movePath", mover);
					Set(h, "particleSystem", h.gameObject.AddComponent<ParticleSystem>());
					Set(h, "dirControl", mover.gameObject.AddComponent<Challenge_DirControl>());
				});
				acted = c => After(FRAME, () => g.rigidbody.constraints == RigidbodyConstraints.None && !g.transform.GetChild(0).GetComponent<iTween>()
					&& !g.GetComponentInChildren<Challenge_DirControl>().enabled && g.GetComponent<ParticleSystem>().isPlaying);
				break;
			case "MoveStop":
				Challenge_ObjMove objMove = Lay<Challenge_ObjMove>(m => Set(m, "moveTarget", new[] { At("Far", new Vector3(0, 0, 50)).transform }));
				g = Lay<Challenge_MoveStop>(m => Set(m, "objmove", objMove));
				acted = c =>
				{
					float z = objMove.transform.position.z;
					return !objMove.enabled && After(0.4f, () => objMove.transform.position.z == z && !objMove.enabled) && After(0.2f, () => objMove.enabled);
				};
				break;
			case "ObjectFix":
				g = Lay<Challenge_ObjectFix>();
				acted = c =>
				{
					Transform body = c.transform.parent;
					return After(1.1f, () => c.transform.parent == g.transform && !body.rigidbody && g.rigidbody);
				};
				break;
			case "SoccerBall":
				g = Lay<SoccerBallDelete>();
				acted = c => After(FRAME, () => !g);
				break;
			case "Golf":
				g = Lay<Challenge_GolfOnDesk>(d => Set(d, "cupInEffect", d.gameObject.AddComponent<ParticleSystem>()));
				acted = c => g.GetComponent<ParticleSystem>().isPlaying && TakeOutput().Contains("[se] CUP_IN");
				break;
			case "Reflect":
				g = Lay<ReflectMove>(r => { r.fSpeedX = 1; r.fSpeedZ = 1; });
				acted = c => ((ReflectMove)g).fSpeedX == -1 && ((ReflectMove)g).fSpeedZ == 1;
				break;
			case "Electric":
				g = Lay<Challenge_ElectricCurrent>(e => { Set(e, "IS_MOMENT", true); Set(e, "IS_TARGET_CHECK", true); });
				acted = c => ((Challenge_ElectricCurrent)g).GetHitCnt() == 1;
				break;
		}
		EngineHost.Step(FRAME);
		TakeOutput();
		foreach (string t in new[] { wrongTag, tag })
		{
			GameObject body = At("Body", new Vector3(2, 0, 0));
			body.tag = t;
			body.AddComponent<Rigidbody>().velocity = new Vector3(0, 0, 4);
			body.rigidbody.angularVelocity = new Vector3(0, 4, 0);
			Collider col = Col(At("Collider", new Vector3(2, 0, 0), body.transform).transform, t);
			// The cushion reads the parent of the body it hit, so its part carries a rigidbody of its own.
			if (kind == "Cushion") col.gameObject.AddComponent<Rigidbody>();
			g.SendMessage(message, message.StartsWith("OnCollision") ? new Collision(col) : col);
			Assert.Equal(t == tag, acted(col));
		}
	}

	/// <summary>MoveStop with two movers: both stay halted for the whole revival time (0.5 s), then go on.</summary>
	[Fact]
	public void MoveStopHaltsTwoMoversForTheWholeRevivalTime()
	{
		Play(0, s => Targets(s, Obj()));
		Challenge_ObjMove objMove = Lay<Challenge_ObjMove>(m => Set(m, "moveTarget", new[] { At("Far", new Vector3(0, 0, 50)).transform }));
		Challenge_Move move = Lay<Challenge_Move>(m => Set(m, "MOVE_SPEED", Vector3.right));
		Challenge_MoveStop stop = Lay<Challenge_MoveStop>(m => { Set(m, "objmove", objMove); Set(m, "move", move); });
		EngineHost.Step(FRAME);
		stop.SendMessage("OnTriggerEnter", Col(At("Target", Vector3.zero).transform, "TargetObj"));
		EngineHost.Run(0.4f);
		Assert.False(objMove.enabled || move.enabled);
		EngineHost.Run(0.2f);
		Assert.True(objMove.enabled && move.enabled);
	}

	#endregion

	#region Enemies

	/// <summary>
	/// The enemy erasers of SoccerBattle (at the ball once the player has flicked), Brawl (at the
	/// player or the other enemy) and EraserWar (the pair's turn, at the player) flick with their
	/// power, and each flicks again within its wait once the physics engine has stopped them.
	/// </summary>
	[Theory]
	[InlineData("Soccer", 0.6f)]
	[InlineData("Brawl", 2.1f)]
	[InlineData("War", 3.6f)]
	public void EnemiesFlickAtTheirMarkAndAgainOnceStopped(string kind, float wait)
	{
		Play(0, s => Targets(s, Obj()));
		GameObject ball = At("Ball", new Vector3(0, 0, 4));
		Challenge_Enemy[] enemies = { Blank<Challenge_Enemy>(null, new Vector3(-3, 0, -3)), Blank<Challenge_Enemy>(null, new Vector3(3, 0, -3)) };
		switch (kind)
		{
			case "Soccer":
				Lay<Challenge_SoccerBattle>(b => { Set(b, "mEnemy", enemies); Set(b, "mBall", ball); Set(b, "DELAY_TIME", new Vector2(0.5f, 0.5f)); });
				break;
			case "Brawl":
				Lay<Challenge_Brawl>(b => Set(b, "mBattleEraserList", enemies));
				break;
			case "War":
				Lay<Challenge_EraserWar>(w => Set(w, "mBattleEraserList", new[] { new Challenge_EraserWar.BATTLE_ERASER { mEraser = enemies } }));
				break;
		}
		Shoot();
		for (int round = 0; round < 2; round++)
		{
			EngineHost.Run(wait);
			for (int i = 0; i < 2; i++)
			{
				Vector3 v = enemies[i].rigidbody.velocity;
				Vector3[] marks = kind == "Soccer" ? new[] { ball.transform.position } : kind == "War" ? new[] { Eraser.transform.position } : new[] { Eraser.transform.position, enemies[1 - i].transform.position };
				Assert.Equal(150f / 17, v.magnitude, 3);
				Assert.Contains(marks, m => Vector3.Dot(v.normalized, (m - enemies[i].transform.position).normalized) >= 0.9961f);
				enemies[i].rigidbody.velocity = enemies[i].rigidbody.angularVelocity = Vector3.zero;
			}
		}
	}

	/// <summary>
	/// EraserWar: once the pair's attacker has dropped off the desk, the other's time coming up
	/// flicks no one; the dropped eraser stays dropped and still.
	/// </summary>
	[Fact]
	public void AnEraserWarPairWhoseAttackerDroppedShootsNoOne()
	{
		Play(0, s => Targets(s, Obj()));
		Challenge_Enemy[] enemies = { Blank<Challenge_Enemy>(null, new Vector3(-3, 0, -3)), Blank<Challenge_Enemy>(null, new Vector3(3, 0, -3)) };
		Challenge_EraserWar war = Lay<Challenge_EraserWar>(w => Set(w, "mBattleEraserList", new[] { new Challenge_EraserWar.BATTLE_ERASER { mEraser = enemies } }));
		EngineHost.Step(FRAME);
		Challenge_Enemy attacker = enemies[Get<int[]>(war, "mAtaackEraserNo")[0]];
		Drop(attacker);
		EngineHost.Run(3.6f);
		Assert.True(attacker.IsDrop());
		Assert.Equal(Vector3.zero, attacker.rigidbody.velocity);
	}

	#endregion

	#region Stage objects

	static bool GoneOnPause(params Component[] objs)
	{
		StateBaseClass.SetPauseFlg(StateBaseClass.PAUSE_LEVEL.GAME);
		EngineHost.Step(FRAME);
		return objs.All(o => !o);
	}

	/// <summary>
	/// Each stage object, laid out on a stage in play, has changed what it says a second later: the
	/// duckling follows the eraser, smoke follows its source till a pause, a duck waddles while moved,
	/// pencils swing, an arrow blinks, a fire ball goes at its limit, fireworks go after their time,
	/// a base object sways after its delay, an aircraft pushes ahead once free, AvertSpace pushes
	/// after the last shot, spotlights chase their targets, gravity changes till the end, the 2D
	/// stage holds the eraser between its limits, the centre of mass goes to its marker, materials
	/// take their depth and go with their object, a goal effect grows with its button, a position
	/// is jittered, the debug panel hides, the stage light goes off, lemons join the stage, the
	/// start camera eases back and a flagged trail hides every trail.
	/// </summary>
	[Theory]
	[InlineData("Duck")]
	[InlineData("Smoke")]
	[InlineData("DuckWalk")]
	[InlineData("Sasuke")]
	[InlineData("Arrow")]
	[InlineData("FireBall")]
	[InlineData("FireWorks")]
	[InlineData("MainObject")]
	[InlineData("Aircraf")]
	[InlineData("AvertSpace")]
	[InlineData("SpotLight")]
	[InlineData("Gravity")]
	[InlineData("2D")]
	[InlineData("CenterOfMass")]
	[InlineData("Materials")]
	[InlineData("GoalEffect")]
	[InlineData("PosRandom")]
	[InlineData("Debug")]
	[InlineData("Light")]
	[InlineData("Lemon")]
	[InlineData("Camera")]
	[InlineData("Trail")]
	public void StageObjectsChangeWhatTheySayAsTheyRun(string kind)
	{
		Play(0, s => { Targets(s, Obj()); At("Light", Vector3.zero, s).AddComponent<Light>(); });
		Component g = null;
		Func<bool> done = null;
		switch (kind)
		{
			case "Duck":
				Rigidbody duck = At("Duck", new Vector3(0, 0, 3)).AddComponent<Rigidbody>();
				Lay<Stage_DuckParentAndChild>(d => { Set(d, "duck", duck); Set(d, "MOVE_SPEED", 0.1f); d.transform.position = Vector3.down; });
				done = () => Vector3.Distance(duck.transform.position, Eraser.transform.position) < 0.4f && duck.transform.forward.z < -0.99f;
				break;
			case "Smoke":
				GameObject enemy = At("Enemy", new Vector3(1, 2, 3)), tank = At("CanonTank", new Vector3(3, 2, 1));
				g = Lay<Smoke>();
				Component tankSmoke = Lay<PlayerSomoke>();
				done = () => g.transform.position == enemy.transform.position && tankSmoke.transform.position == tank.transform.position && GoneOnPause(g, tankSmoke);
				break;
			case "DuckWalk":
				g = Lay<DuckWalk>();
				done = () =>
				{
					float tilt = 0;
					for (int i = 0; i < 30; i++, EngineHost.Step(FRAME))
					{
						g.transform.position += new Vector3(0, 0, 0.01f);
						tilt = Math.Max(tilt, Math.Min(g.transform.localEulerAngles.z, 360 - g.transform.localEulerAngles.z));
					}
					return Math.Abs(tilt - 10) < 0.01f && After(1.0f, () => Math.Min(g.transform.localEulerAngles.z, 360 - g.transform.localEulerAngles.z) < 0.01f);
				};
				break;
			case "Sasuke":
				g = Lay<Stage_SasukeStage>(s => Set(s, "pencilRoad", new[] { At("P0", Vector3.zero, s), At("P1", Vector3.zero, s), At("P2", Vector3.zero, s) }));
				done = () => g.transform.GetChild(0).localEulerAngles.y > 1 && Math.Abs(g.transform.GetChild(0).localEulerAngles.y + g.transform.GetChild(2).localEulerAngles.y - 360) < 0.01f;
				break;
			case "Arrow":
				g = Lay<Arrow_Blink>(a => { Set(a, "mSprite", a.gameObject.AddComponent<tk2dSpriteController>()); Set(a, "BLINK_SPEED", 2f); });
				done = () => Math.Abs(g.GetComponent<tk2dSpriteController>().ColorA - Mathf.Sin(Get<float>(g, "mTime") * 2)) < 1e-5f && After(0.6f, () => g.GetComponent<tk2dSpriteController>().ColorA < 0);
				break;
			case "FireBall":
				g = Lay<FireBall>(f => { f.SPEED = 2; f.DIRECT = 1; f.MOVE_LIMIT = 1.5f; });
				done = () => !g;
				break;
			case "FireWorks":
				GameObject fire = At("FireWork", Vector3.zero);
				g = Lay<FireWorksDestroyScript>(f => { f.FireWork = fire; f.DestroyTime = 0.5f; });
				done = () => !fire && g;
				break;
			case "MainObject":
				MainObjectBase main = Lay<MainObjectBase>();
				main.SetMoveDir(Vector3.right);
				done = () => main.rigidbody.velocity == Vector3.zero && After(2.6f, () => main.rigidbody.velocity.x > 1 && main.rigidbody.velocity.x == 1.8f * Mathf.Cos(Get<float>(main, "mMoveTime")));
				break;
			case "Aircraf":
				g = Lay<Challenge_Aircraf>(a =>
				{
					a.transform.eulerAngles = new Vector3(0, 90, 0);
					a.rigidbody.isKinematic = true;
					a.gameObject.AddComponent<Challenge_AlwaysWakeUp>();
					a.gameObject.AddComponent<Challenge_GoUnderRobot>();
				});
				done = () =>
				{
					bool held = g.rigidbody.velocity == Vector3.zero;
					g.rigidbody.isKinematic = false;
					EngineHost.Step(FRAME);
					g.transform.eulerAngles = Vector3.zero;
					return held && After(0.5f, () => g.rigidbody.velocity.x > 6 && g.rigidbody.velocity.z == 0);
				};
				break;
			case "AvertSpace":
				g = Lay<Challenge_AvertSpace>();
				done = () =>
				{
					Shoot();
					Stop();
					bool held = g.rigidbody.velocity == Vector3.zero;
					Shoot();
					return held && g.rigidbody.velocity == new Vector3(0, 0, -1);
				};
				break;
			case "SpotLight":
				Light spot = At("Spot", new Vector3(0, 5, 0)).AddComponent<Light>();
				GameObject spotTarget = At("SpotTarget", Vector3.zero);
				Lay<Challenge_SpotLight>(l =>
				{
					Set(l, "mSpotLight", new[] { spot });
					Set(l, "mSpotTarget", new[] { spotTarget });
					Set(l, "STOP_RANGE", new Vector2(3, 3));
					Set(l, "MOVE_SPEED", 2f);
					Set(l, "RESET_LENGTH", 1f);
				});
				done = () => spotTarget.transform.position != Vector3.zero && Vector3.Dot(spot.transform.forward, (spotTarget.transform.position - spot.transform.position).normalized) > 0.999f;
				break;
			case "Gravity":
				Vector3 normal = Physics.gravity;
				Lay<Gravity_Change>(c => Set(c, "GRAVITY", new Vector3(0, -20, 0)));
				done = () => Physics.gravity == new Vector3(0, -20, 0) && After(FRAME, () => { Stage.SetGameEnd(true); return true; }) && After(FRAME, () => Physics.gravity == normal);
				break;
			case "2D":
				Vector3 normal2D = Physics.gravity;
				GameObject eraser0 = At("Eraser0(Clone)", new Vector3(5, 0, 0));
				g = Lay<Stage_2D>(d => { d.LEFT_LIMIT = 1; d.RIGHT_LIMIT = 2; Set(d, "GRAVITY", new Vector3(0, -20, 0)); });
				done = () => eraser0.transform.position.x == 2 && Physics.gravity == new Vector3(0, -20, 0) && After(FRAME, () => { UnityEngine.Object.Destroy(g.gameObject); return true; }) && After(FRAME, () => Physics.gravity == normal2D);
				break;
			case "CenterOfMass":
				g = Lay<CenterOfMass_Change>(c => { c.transform.position = new Vector3(3, 1, 0); c.mCenterObj = At("Center", new Vector3(3, 0.5f, 0), c).transform; });
				done = () => g.rigidbody.centerOfMass == new Vector3(0, -0.5f, 0);
				break;
			case "Materials":
				g = Lay<Material_Depth>(m => { m.gameObject.AddComponent<Renderer>(); m.gameObject.AddComponent<AutoDestroyMaterials>(); Set(m, "DEPTH", 5); });
				Material mat = g.renderer.material;
				done = () => mat.renderQueue == 2005 && Get<int>(g, "RENDER_QUEUE") == 2005 && After(FRAME, () => { UnityEngine.Object.Destroy(g.gameObject); return true; }) && After(FRAME, () => !mat);
				break;
			case "GoalEffect":
				GameObject button = At("GoalButton", Vector3.zero);
				button.transform.localScale = Vector3.one * 2;
				GoalEffectScript goal = Lay<GoalEffectScript>(e => e.buttonEffect = new[] { e.gameObject.AddComponent<ParticleSystem>() }, button.transform);
				done = () => !goal.gameObject.activeSelf && goal.buttonEffect[0].startSize == 2 && goal.buttonEffect[0].startSpeed == 10
					&& After(0, () => { goal.Play(); return goal.gameObject.activeSelf && goal.buttonEffect[0].isPlaying; });
				break;
			case "PosRandom":
				g = Lay<Challenge_PosRandom>(p => { Set(p, "RANDOM_RANGE", new Vector2(2, 3)); p.transform.position = new Vector3(10, 1, 10); });
				done = () => g.transform.position != new Vector3(10, 1, 10) && Math.Abs(g.transform.position.x - 10) <= 2 && g.transform.position.y == 1 && Math.Abs(g.transform.position.z - 10) <= 3;
				break;
			case "Debug":
				g = Lay<Challenge_Debug>();
				done = () => !g.gameObject.activeSelf;
				break;
			case "Light":
				Assert.True(Stage.GetStageTransform().GetComponentInChildren<Light>().enabled);
				Lay<Challenge_InvisibleLight>();
				done = () => !Stage.GetStageTransform().GetComponentInChildren<Light>().enabled;
				break;
			case "Lemon":
				Challenge_Object lemon = Obj();
				g = Lay<Challenge_LemonController>(l => l.mLemons = new[] { lemon });
				done = () => Stage.GetObj(lemon.gameObject) == lemon && lemon.transform.parent == Stage.GetStageTransform()
					&& After(FRAME, () => { UnityEngine.Object.Destroy(g.gameObject); return true; }) && After(2 * FRAME, () => !lemon);
				break;
			case "Camera":
				Camera cam = Stage.Get3DCamera();
				Vector3 home = cam.transform.position;
				float view = cam.fieldOfView;
				Lay<Challenge_StartCameraMove>(m => { Set(m, "START_POS", new Vector3(0, 0, -5)); Set(m, "MOVE_TIME", 0.5f); Set(m, "DELAY_TIME", 0.2f); Set(m, "FIELD_OF_VIEW", 30f); });
				EngineHost.Step(FRAME);
				Assert.Equal(home + new Vector3(0, 0, -5), cam.transform.position);
				Assert.Equal(30f, cam.fieldOfView);
				done = () => cam.transform.position == home && cam.fieldOfView == view;
				break;
			case "Trail":
				g = Lay<Challebge_EraserTrailEffect>();
				EngineHost.Step(FRAME);
				Assert.True(g.gameObject.activeSelf);
				Component flagged = Lay<Challebge_EraserTrailEffect>(t => Set(t, "EFFECT_NON_ACTIVE", true)), other = Lay<Challebge_EraserTrailEffect>();
				done = () => g.gameObject.activeSelf && !flagged.gameObject.activeSelf && !other.gameObject.activeSelf;
				break;
		}
		EngineHost.Run(1.0f);
		Assert.True(done());
	}

	/// <summary>
	/// With nothing of the name they follow, smoke stays put and still goes on pause, and the 2D
	/// stage waits for its eraser, then holds it between its limits.
	/// </summary>
	[Fact]
	public void SmokeAndThe2DStageRunWithoutWhatTheyFollow()
	{
		Play(0, s => Targets(s, Obj()));
		Smoke smoke = Lay<Smoke>(s => s.transform.position = Vector3.one);
		Lay<Stage_2D>(d => { d.LEFT_LIMIT = 1; d.RIGHT_LIMIT = 2; });
		EngineHost.Run(0.1f);
		Assert.Empty(EngineHost.Errors);
		Assert.Equal(Vector3.one, smoke.transform.position);
		GameObject eraser0 = At("Eraser0(Clone)", new Vector3(5, 0, 0));
		EngineHost.Step(FRAME);
		Assert.Equal(2, eraser0.transform.position.x);
		Assert.True(GoneOnPause(smoke));
	}

	#endregion

	#region Rule

	/// <summary>
	/// Stage_CreateRoadForChara: the character rides its mover while road lies below it, is handed
	/// to gravity with its mover off where the road ends, goes on once road is laid under it, and
	/// clears the stage in the target circle.
	/// </summary>
	[Fact]
	public void CreateRoadForCharaMovesTheCharacterOnTheRoadDropsItOffTheEndAndClearsAtTheTarget()
	{
		Play(0, s => Targets(s, Obj()));
		Challenge_Object chara = Obj("NormalObj");
		chara.transform.position = Vector3.up;
		Challenge_ObjMove move = chara.gameObject.AddComponent<Challenge_ObjMove>();
		Set(move, "moveTarget", new[] { At("Goal", new Vector3(4, 1, 0)).transform });
		Set(move, "MOVE_SPEED", 2f);
		GameObject road = At("Road", Vector3.zero);
		road.AddComponent<BoxCollider>().size = new Vector3(2, 1, 1);
		Lay<Stage_CreateRoadForChara>(r =>
		{
			Set(r, "chara", chara);
			Set(r, "charaScaffoldSize", 0.5f);
			Set(r, "objMove", move);
			Set(r, "targetPos", new Vector3(4, 1, 0));
			Set(r, "targetCircleSize", 0.5f);
		});
		EngineHost.Run(0.5f);
		Assert.True(chara.rigidbody.isKinematic && !chara.rigidbody.useGravity && move.enabled);

		EngineHost.Run(0.5f);
		Assert.True(!chara.rigidbody.isKinematic && chara.rigidbody.useGravity && !move.enabled);
		Assert.InRange(chara.transform.position.x, 1.5f, 1.6f);
		Assert.False(Stage.IsGameClear());

		At("Road2", new Vector3(3, 0, 0)).AddComponent<BoxCollider>().size = new Vector3(4, 1, 1);
		EngineHost.Step(FRAME);
		Assert.True(chara.rigidbody.isKinematic && move.enabled);
		EngineHost.Run(0.8f);
		Assert.False(Stage.IsGameClear());
		EngineHost.Run(0.5f);
		Assert.True(Stage.IsGameClear());
	}

	#endregion
}
