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
		c.transform.parent = parent.transform;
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
		Assert.True(Players.GetGameStartFlg(), "start");
		EngineHost.Run(0.9f);
		Assert.True(moved(), Snap(g.transform));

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
			g.SendMessage(message, message.StartsWith("OnCollision") ? new Collision(col) : col);
			Assert.Equal(t == tag, acted(col));
		}
	}

	#endregion
}
