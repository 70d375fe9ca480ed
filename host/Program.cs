// The start: does the Unity player's part and no more. It loads the title scene, runs frames of
// 1/60 s and reads commands from standard input:
//   tap [<Component>.]<Method> [arg]   send a button's message to the live object holding that
//                                      component (the scene root when none is named), then run a frame
//   wait <seconds>                     run frames for that long
//   key Escape                         press a key for the next frame
//   touch <x> <y>                      the finger goes down, or moves, at that screen point, then a frame
//   release                            the finger lifts, then a frame
//   pause | resume                     the app goes to the background or comes back
//   quit                               the data is saved, as Unity does when the app quits; also at the end of input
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
	/// instantiates without asking for it. Each help prefab holds one blank page. SceneLayout lays
	/// out what a scene holds when it loads.
	/// </summary>
	public static void Boot()
	{
		GameObject help = EngineHost.CreateBlank(typeof(Scene_Help), "Scene_Help");
		UnityEngine.Object.DontDestroyOnLoad(help);
		foreach (string pref in new[] { "mHelpObjJapanesePref", "mHelpObjEnglishPref" })
		{
			HelpManager manager = (HelpManager)SceneLayout.Field(typeof(Scene_Help), pref).GetValue(help.GetComponent<Scene_Help>());
			GameObject page = new GameObject("Page0");
			page.transform.parent = manager.transform;
			page.SetActive(false);
			SceneLayout.Field(typeof(HelpManager), "mHelpList").SetValue(manager, new[] { page });
		}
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
		UnityEngine.Object.DontDestroyOnLoad(EngineHost.CreateBlank(typeof(SceneLayout), "SceneLayout"));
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
					PlayerPrefs.Save();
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
		PlayerPrefs.Save();
		return 0;
	}

	/// <summary>
	/// Sends what a button or the finger sends: a button's handler (the game names them Click…, and
	/// also ClicRightArrowButton and the login bonus's CloseListDialog) or the flick, Shot. A stage
	/// button of a locked area lies under the lock cover, which takes its tap.
	/// </summary>
	public static void Tap(string target, object arg)
	{
		int dot = target.LastIndexOf('.');
		string method = target.Substring(dot + 1);
		if (!method.StartsWith("Click") && method != "ClicRightArrowButton" && method != "CloseListDialog" && method != "Shot")
		{
			Console.WriteLine(method + " is not a message that a button or the finger sends");
			return;
		}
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
		if (Application.loadedLevelName == "ChallengeSelect" && go == EngineHost.SceneRoot && method == "ClickButton" && arg is int stage
			&& ((bool[])SceneLayout.Field(typeof(Scene_ChallengeSelect), "lockData").GetValue(go.GetComponent<Scene_ChallengeSelect>()))[stage / Challenge_Data.CHALLENGE_ONESET_NUM])
		{
			Console.WriteLine("area " + stage / Challenge_Data.CHALLENGE_ONESET_NUM + " is locked: its cover takes the tap");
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
/// What a scene holds besides its root, laid out blank as it loads. The mini game: the manager, with
/// a blank stage prefab for each MiniGame_Data row (the first, the home run, showing the home-run
/// result) and a blank eraser prefab for each eraser number, the first named as
/// MiniGame_HomerunEraser looks for it; and the pause panel, hidden, with its MiniGame_Pause. The
/// challenge select: a collaboration object for each number that its areas name. The challenge: the
/// collaboration dialog, hidden.
/// </summary>
public class SceneLayout : MonoBehaviour
{
	public static System.Reflection.FieldInfo Field(Type type, string name)
	{
		return type.GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
	}

	void OnLevelWasLoaded(int level)
	{
		switch (Application.loadedLevelName)
		{
			case "ChallengeSelect":
				Scene_ChallengeSelect select = EngineHost.SceneRoot.GetComponent<Scene_ChallengeSelect>();
				int collaboNum = ((System.Collections.Generic.Dictionary<int, int>)Field(typeof(Scene_ChallengeSelect), "collaboData").GetValue(select)).Values.Max() + 1;
				Field(typeof(Scene_ChallengeSelect), "collaboObj").SetValue(select, Enumerable.Range(0, collaboNum).Select(i => new GameObject("Collabo" + i)).ToArray());
				break;
			case "Challenge":
				ClusterBattleCollaboDialog collabo = EngineHost.CreateBlank(typeof(ClusterBattleCollaboDialog), "ClusterBattleCollaboDialog").GetComponent<ClusterBattleCollaboDialog>();
				((GameObject)Field(typeof(ClusterBattleCollaboDialog), "dialog").GetValue(collabo)).SetActive(false);
				break;
			case "MiniGame":
				LayOutMiniGame();
				break;
		}
	}

	void LayOutMiniGame()
	{
		MiniGame_MiniGameManager manager = EngineHost.CreateBlank(typeof(MiniGame_MiniGameManager), "MiniGame_MiniGameManager").GetComponent<MiniGame_MiniGameManager>();
		manager.mStagePref = MiniGame_Data.mMiniGameData.Select((d, i) => (Resources.Load("MiniGame/Stage" + i) as GameObject).GetComponent<MiniGame_MiniGame>()).ToArray();
		manager.mPlayerPref = Enumerable.Range(1, MiniGame_Data.mMiniGameData.Max(d => d.mUseEraserNo) + 1)
			.Select(i => (Resources.Load("MiniGameEraser" + i.ToString("D2")) as GameObject).GetComponent<MiniGame_Player>()).ToArray();
		System.Reflection.FieldInfo resultField = Field(typeof(MiniGame_MiniGame), "mResultObj");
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
