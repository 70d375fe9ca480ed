using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh engine, an empty PlayerPrefs file of its own, no pause and a fixed
/// random seed.
/// </summary>
public abstract class GameTestBase : IDisposable
{
	protected const float FRAME = 1f / 60f;

	protected GameTestBase()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid() + ".json"));
		EngineHost.Reset();
		PlayerPrefs.DeleteAll();
		StateBaseClass.SetPauseFlg(StateBaseClass.PAUSE_LEVEL.NONE);
		UnityEngine.Random.InitState(1);
	}

	public virtual void Dispose()
	{
		Assert.Empty(EngineHost.Errors);
		File.Delete(PlayerPrefs.FilePath);
	}

	/// <summary>Sets a private or public field of a component, as the inspector would.</summary>
	protected static void Set(object target, string field, object value)
	{
		var f = target.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
		f.SetValue(target, value);
	}
}
