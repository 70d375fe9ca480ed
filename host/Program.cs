// The start: does the Unity player's part and no more. It loads the title scene, runs frames of
// 1/60 s and reads commands from standard input:
//   tap [<Component>.]<Method> [arg]   send a button's message to the live object holding that
//                                      component (the scene root when none is named), then run a frame
//   wait <seconds>                     run frames for that long
//   key Escape                         press a key for the next frame
//   touch <x> <y>                      the finger goes down, or moves, at that screen point, then a frame
//   release                            the finger lifts, then a frame
//   pause | resume                     the app goes to the background or comes back
//   quit
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// What the first scene holds, kept across scenes: the help, which every scene's menus open, as
	/// a blank placeholder, and the stage list, one area for each of Challenge_Data's sets of
	/// stages and the first two for each party type, each stage's prefab (a blank placeholder)
	/// named by its number. Then the title scene
	/// loads. The challenge's pause prefab carries its Challenge_Pause, which the scene
	/// instantiates without asking for it. MiniGameScene lays out the mini game scene when it loads.
	/// </summary>
	public static void Boot()
	{
		UnityEngine.Object.DontDestroyOnLoad(EngineHost.CreateBlank(typeof(Scene_Help), "Scene_Help"));
		GameObject stageList = new GameObject("Challenge_StageList");
		UnityEngine.Object.DontDestroyOnLoad(stageList);
		stageList.SetActive(false);
		Challenge_StageList list = stageList.AddComponent<Challenge_StageList>();
		list.singleStageList = new System.Collections.Generic.List<Challenge_StageList.AreaStageList>();
		list.partyModeBattleStageList = new System.Collections.Generic.List<Challenge_StageList.AreaStageList>();
		list.partyModeCoopStageList = new System.Collections.Generic.List<Challenge_StageList.AreaStageList>();
		for (int i = 0; i < Challenge_Data.CHALLENGE_SET_NUM * Challenge_Data.CHALLENGE_ONESET_NUM; i++)
		{
			if (i % Challenge_Data.CHALLENGE_ONESET_NUM == 0) list.singleStageList.Add(new Challenge_StageList.AreaStageList(Challenge_Data.CHALLENGE_ONESET_NUM));
			list.singleStageList[i / Challenge_Data.CHALLENGE_ONESET_NUM].stageNameList[i % Challenge_Data.CHALLENGE_ONESET_NUM] = "Stage" + i;
		}
		list.partyModeBattleStageList.AddRange(list.singleStageList.GetRange(0, 2));
		list.partyModeCoopStageList.AddRange(list.singleStageList.GetRange(0, 2));
		stageList.SetActive(true);
		(Resources.Load("Challenge/UI/PauseAnchor") as GameObject).GetComponent<Challenge_Pause>();
		UnityEngine.Object.DontDestroyOnLoad(EngineHost.CreateBlank(typeof(MiniGameScene), "MiniGameScene"));
		EngineHost.LoadScene("Title");
		EngineHost.Step(1f / 60f);
	}

	static int Main()
	{
		Boot();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0 || words[0].StartsWith("#")) continue;
			Console.WriteLine("> " + line.Trim());
			switch (words[0])
			{
				case "quit":
					return 0;
				case "wait":
					EngineHost.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
					break;
				case "key":
					EngineHost.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
					EngineHost.Step(1f / 60f);
					break;
				case "touch":
				case "release":
					EngineHost.Touch(words[0] == "touch" ? new Vector3(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture), 0f) : Input.mousePosition, words[0] == "touch");
					EngineHost.Step(1f / 60f);
					break;
				case "pause":
				case "resume":
					EngineHost.ApplicationPause(words[0] == "pause");
					EngineHost.Step(1f / 60f);
					break;
				case "tap":
					Tap(words[1], words.Length > 2 ? Arg(words[2]) : null);
					EngineHost.Step(1f / 60f);
					break;
				default:
					Console.WriteLine("commands: tap [<Component>.]<Method> [arg], wait <seconds>, key Escape, pause, resume, quit");
					break;
			}
		}
		return 0;
	}

	public static void Tap(string target, object arg)
	{
		int dot = target.LastIndexOf('.');
		string method = target.Substring(dot + 1);
		GameObject go = EngineHost.SceneRoot;
		if (dot > 0)
		{
			string typeName = target.Substring(0, dot);
			Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(typeName, false)).FirstOrDefault(t => t != null);
			Component holder = type == null ? null : UnityEngine.Object.FindObjectOfType(type) as Component;
			go = holder == null ? null : holder.gameObject;
		}
		if (go == null)
		{
			Console.WriteLine("nothing live holds " + target);
			return;
		}
		go.SendMessage(method, arg);
	}

	static object Arg(string text)
	{
		if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i)) return i;
		if (float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) return f;
		if (bool.TryParse(text, out bool b)) return b;
		return text;
	}
}

/// <summary>
/// What the mini game scene holds besides its root, laid out as it loads: the manager, with a blank
/// stage prefab for each MiniGame_Data row (the first, the home run, showing the home-run result)
/// and a blank eraser prefab for each eraser number, the first named as MiniGame_HomerunEraser
/// looks for it; and the pause panel, hidden, with its MiniGame_Pause.
/// </summary>
public class MiniGameScene : MonoBehaviour
{
	void OnLevelWasLoaded(int level)
	{
		if (Application.loadedLevelName != "MiniGame") return;
		MiniGame_MiniGameManager manager = EngineHost.CreateBlank(typeof(MiniGame_MiniGameManager), "MiniGame_MiniGameManager").GetComponent<MiniGame_MiniGameManager>();
		manager.mStagePref = MiniGame_Data.mMiniGameData.Select((d, i) => (Resources.Load("MiniGame/Stage" + i) as GameObject).GetComponent<MiniGame_MiniGame>()).ToArray();
		manager.mPlayerPref = Enumerable.Range(1, MiniGame_Data.mMiniGameData.Max(d => d.mUseEraserNo) + 1)
			.Select(i => (Resources.Load("MiniGameEraser" + i.ToString("D2")) as GameObject).GetComponent<MiniGame_Player>()).ToArray();
		System.Reflection.FieldInfo resultField = typeof(MiniGame_MiniGame).GetField("mResultObj", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
		if (!(resultField.GetValue(manager.mStagePref[0]) is Result_HomerunEraser))
		{
			DestroyImmediate(((Component)resultField.GetValue(manager.mStagePref[0])).gameObject);
			Result_HomerunEraser result = (Resources.Load("MiniGame/Stage0/Result") as GameObject).GetComponent<Result_HomerunEraser>();
			result.transform.parent = manager.mStagePref[0].transform;
			resultField.SetValue(manager.mStagePref[0], result);
		}
		GameObject pause = EngineHost.SceneRoot.GetComponent<Scene_MiniGame>().mPauseObject;
		pause.SetActive(false);
		pause.GetComponent<MiniGame_Pause>();
	}
}
