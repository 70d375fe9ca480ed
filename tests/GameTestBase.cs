using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh engine, an empty PlayerPrefs file of its own, no pause, a fixed
/// random seed and single play (the title's party entry sets a party type).
/// </summary>
public abstract class GameTestBase : IDisposable
{
	protected const float FRAME = 1f / 60f;

	readonly StringWriter mOutput = new StringWriter();
	readonly TextWriter mConsole = Console.Out;

	protected GameTestBase()
	{
		Console.SetOut(mOutput);
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid() + ".json"));
		EngineHost.Reset();
		PlayerPrefs.DeleteAll();
		StateBaseClass.SetPauseFlg(StateBaseClass.PAUSE_LEVEL.NONE);
		UnityEngine.Random.InitState(1);
		Challenge_Data.SetChallengeType(Challenge_Data.ChallengeType.SINGLE);
	}

	public virtual void Dispose()
	{
		Console.SetOut(mConsole);
		Assert.Empty(EngineHost.Errors);
		File.Delete(PlayerPrefs.FilePath);
	}

	/// <summary>What the game printed since the last call.</summary>
	protected string TakeOutput()
	{
		string text = mOutput.ToString();
		mOutput.GetStringBuilder().Clear();
		return text;
	}

	/// <summary>The start, as the host does it: the first scene's objects, then the title.</summary>
	protected static void Boot() { Program.Boot(); }

	/// <summary>A button tap from the host, then a frame.</summary>
	protected static void Tap(string target, object arg = null)
	{
		Program.Tap(target, arg);
		EngineHost.Step(FRAME);
	}

	protected static T Live<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }

	/// <summary>Reads a private or public field.</summary>
	protected static T Get<T>(object target, string field)
	{
		for (Type t = target.GetType(); t != null; t = t.BaseType)
		{
			var f = t.GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly);
			if (f != null) return (T)f.GetValue(target);
		}
		throw new ArgumentException(field);
	}

	/// <summary>Sets a private or public field of a component, as the inspector would.</summary>
	protected static void Set(object target, string field, object value)
	{
		for (Type t = target.GetType(); t != null; t = t.BaseType)
		{
			var f = t.GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly);
			if (f != null) { f.SetValue(target, value); return; }
		}
		throw new ArgumentException(field);
	}
}
