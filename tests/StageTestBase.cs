using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// For tests of the challenge stage and its rule scripts: CHALLENGE loaded after the start, with a
/// stage list whose prefabs the test lays out as the inspector would; the test does the physics
/// engine's part (it stops the flicked eraser and sends the triggers).
/// </summary>
public abstract class StageTestBase : GameTestBase
{
	protected static Challenge_StageManager Stage { get { return SingletonCustom<Challenge_StageManager>.Instance; } }
	protected static Challenge_PlayerManager Players { get { return SingletonCustom<Challenge_PlayerManager>.Instance; } }
	protected static Challenge_Player Eraser { get { return Players.GetMyEraser(); } }

	public override void Dispose()
	{
		Challenge_Data.SetChallengeType(Challenge_Data.ChallengeType.SINGLE);
		base.Dispose();
	}

	/// <summary>
	/// Starts, then loads CHALLENGE on stage no of the current type. In place of the start's stage
	/// list, a list names a fresh prefab for every stage up to the next area, each with four player
	/// anchors, and layOut sets stage no's as the inspector would; the list and the anchors stay
	/// across reloads. The first frame creates the stage and the erasers.
	/// </summary>
	protected static void Enter<T>(int no, Action<T> layOut, bool skipHelp = true) where T : Component
	{
		Boot();
		Challenge_Data.SetSelectChallengeNo(no);
		Scene_Challenge.gsChallengeRetry = skipHelp;
		EngineHost.LoadScene("Challenge");
		UnityEngine.Object.DestroyImmediate(Live<Challenge_StageList>().gameObject);
		GameObject listObj = new GameObject("StageList");
		UnityEngine.Object.DontDestroyOnLoad(listObj);
		listObj.SetActive(false);
		Challenge_StageList list = listObj.AddComponent<Challenge_StageList>();
		list.singleStageList = list.partyModeBattleStageList = list.partyModeCoopStageList = new List<Challenge_StageList.AreaStageList>();
		GameObject[] anchors = { new GameObject("A0"), new GameObject("A1"), new GameObject("A2"), new GameObject("A3") };
		for (int i = 0; i < 4; i++)
		{
			anchors[i].transform.parent = listObj.transform;
			anchors[i].transform.position = new Vector3(i, 0, 0);
		}
		bool single = Challenge_Data.CheckChallengeType(Challenge_Data.ChallengeType.SINGLE);
		for (int i = 0; i < (no / 6 + 2) * 6; i++)
		{
			if (i % 6 == 0) list.singleStageList.Add(new Challenge_StageList.AreaStageList(6));
			string name = list.singleStageList[i / 6].stageNameList[i % 6] = "Stage" + Guid.NewGuid();
			T prefab = (Resources.Load((single ? "ChallengeStage/" : "PartyModeStage/Battle/") + "Area" + (i / 6).ToString("D2") + "/" + name) as GameObject).GetComponent<T>();
			Set(prefab, single ? "mPlayerAnchor" : "playerAnchor", anchors);
			if (i == no && layOut != null) layOut(prefab);
		}
		listObj.SetActive(true);
		EngineHost.Step(FRAME);
	}

	/// <summary>Enters a single challenge skipping the help, and waits until play starts.</summary>
	protected static void Play(int no, Action<Challenge_Stage> layOut = null)
	{
		Enter(no, layOut);
		EngineHost.Run(1.1f);
		Assert.True(Players.GetGameStartFlg());
	}

	/// <summary>A stage object of the given tag, at rest.</summary>
	protected static Challenge_Object Obj(string tag = "TargetObj")
	{
		GameObject go = new GameObject(tag);
		go.tag = tag;
		go.AddComponent<Rigidbody>();
		return go.AddComponent<Challenge_Object>();
	}

	/// <summary>Flicks the turn's eraser, which slides for a moment.</summary>
	protected static void Shoot()
	{
		Tap("Challenge_PlayerManager.Shot", 0);
		EngineHost.Run(0.2f);
	}

	/// <summary>The physics engine stops the sliding eraser.</summary>
	protected static void Stop()
	{
		Eraser.rigidbody.velocity = Vector3.zero;
		Eraser.rigidbody.angularVelocity = Vector3.zero;
		EngineHost.Run(0.5f);
	}

	/// <summary>Sends the goal check's trigger to an object: it falls off the desk.</summary>
	protected static void Drop(Component obj)
	{
		GameObject goal = new GameObject("GoalCheck");
		goal.tag = "GoalCheck";
		obj.SendMessage("OnTriggerEnter", goal.AddComponent<BoxCollider>());
	}

	/// <summary>Sets the stage's targets, with the fall and turn angles its rules check and no fall anchor.</summary>
	protected static void Targets(Challenge_Stage s, params Challenge_Object[] targets)
	{
		Set(s, "mTarget", targets);
		Set(s, "mFallRot", new Vector3(45, 360, 45));
		Set(s, "mCheckRot", new Vector3(10, 360, 10));
		Set(s, "mFallAnchor", null);
	}

	protected static Collider Col(Component obj, string tag)
	{
		obj.gameObject.tag = tag;
		return obj.gameObject.AddComponent<BoxCollider>();
	}

	/// <summary>A stage script as its prefab holds it (references blank, arrays empty), given fields before it wakes.</summary>
	protected static T Add<T>(params object[] fields) where T : Component
	{
		GameObject go = EngineHost.CreateBlank(typeof(Transform), typeof(T).Name);
		go.SetActive(false);
		T c = go.GetComponent<T>();
		for (int i = 0; i < fields.Length; i += 2) Set(c, (string)fields[i], fields[i + 1]);
		go.SetActive(true);
		return c;
	}

	/// <summary>A child collider of an object, both tagged (the object's tag if none is given), as the erasers' and targets' prefabs carry them.</summary>
	protected static Collider Part(Component obj, string tag = null)
	{
		tag = obj.gameObject.tag = tag ?? obj.gameObject.tag;
		GameObject part = new GameObject(tag);
		part.transform.parent = obj.transform;
		part.transform.localPosition = Vector3.zero;
		return Col(part.transform, tag);
	}

	/// <summary>The eraser comes to rest while a message (a stay) reaches the area every frame for half a second.</summary>
	protected static void StopIn(Component area, object arg, string message = "OnTriggerStay")
	{
		Eraser.rigidbody.velocity = Vector3.zero;
		Eraser.rigidbody.angularVelocity = Vector3.zero;
		for (int i = 0; i < 30; i++)
		{
			area.SendMessage(message, arg);
			EngineHost.Step(FRAME);
		}
	}

	/// <summary>A rule on an object of its own, set as the inspector would before it wakes.</summary>
	protected static T Rule<T>(Action<T> set = null) where T : Component
	{
		GameObject go = new GameObject(typeof(T).Name);
		go.SetActive(false);
		T rule = go.AddComponent<T>();
		if (set != null) set(rule);
		go.SetActive(true);
		return rule;
	}

	/// <summary>The eraser's collider, a child of the tagged eraser as in its prefab.</summary>
	protected static Collider Body()
	{
		return Part(Eraser, Challenge_Data.TAG_PLAYER);
	}
}
