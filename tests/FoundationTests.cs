/*
 * Drives components through a stepped engine host and asserts on transforms, object liveness and
 * stored records. EngineHost.Step advances one frame and EngineHost.Run advances a span of
 * seconds. Setting the GAME pause flag is expected to destroy some objects and freeze state
 * timers.
 */
using UnityEngine;
using Xunit;

/// <summary>Classes that run on the foundation: the frame loop, pause and saved records.</summary>
public class FoundationTests : GameTestBase
{
	[Fact]
	public void SwordRotTurnsByItsSpeedEachPhysicsStep()
	{
		GameObject sword = new GameObject("Sword");
		sword.AddComponent<SwordRot>();
		EngineHost.Run(1.0f);
		// 50 physics steps of 0.02 s at 5 degrees each.
		Assert.Equal(250f, sword.transform.localEulerAngles.y, 2);
	}

	[Fact]
	public void SmallFireRemovesItselfOnceTheGameIsPaused()
	{
		GameObject fire = new GameObject("Fire");
		fire.AddComponent<SmallFire>().Rotate = new Vector3(0, 90, 0);
		EngineHost.Step(FRAME);
		// A destroyed UnityEngine.Object converts to false, so this asserts the fire still exists
		// before the pause.
		Assert.True(fire);
		Assert.Equal(90f, fire.transform.eulerAngles.y, 2);

		StateBaseClass.SetPauseFlg(StateBaseClass.PAUSE_LEVEL.GAME);
		EngineHost.Step(FRAME);
		Assert.False(fire);
	}

	[Fact]
	public void ChallengeClearAndUnlockRecordsAreKeptInThePrefsFile()
	{
		Challenge_Data.SetChallengeClearData(Challenge_Data.ChallengeType.SINGLE, 12, true);
		Challenge_Data.SetChallengeClearData(Challenge_Data.ChallengeType.SINGLE, 13, true);
		// Writing false after true overwrites record 13, so only record 12 counts toward the clear
		// total of 1.
		Challenge_Data.SetChallengeClearData(Challenge_Data.ChallengeType.SINGLE, 13, false);
		Challenge_Data.UnlockChallenge(Challenge_Data.ChallengeType.SINGLE, 3);

		// A new run reads the file back.
		string path = PlayerPrefs.FilePath;
		// With a different prefs file, record 12 must read false, showing records are read from
		// the file rather than kept in memory.
		System.Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", path + ".other");
		Assert.False(Challenge_Data.GetChallengeClearData(Challenge_Data.ChallengeType.SINGLE, 12));
		System.Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", path);

		Assert.True(Challenge_Data.GetChallengeClearData(Challenge_Data.ChallengeType.SINGLE, 12));
		Assert.False(Challenge_Data.GetChallengeClearData(Challenge_Data.ChallengeType.SINGLE, 13));
		Assert.Equal(1, Challenge_Data.GetChallengeClearNum());
		Assert.True(Challenge_Data.IsUnlockChallenge(Challenge_Data.ChallengeType.SINGLE, 3));
		Assert.False(Challenge_Data.IsUnlockChallenge(Challenge_Data.ChallengeType.SINGLE, 4));
	}

	[Fact]
	public void AnImmediateStateRestartsTheStateTimeWhichStopsDuringAPause()
	{
		AbilityExplanationManager panel = new GameObject("Explanation").AddComponent<AbilityExplanationManager>();
		panel.EXPAND_TIME = 0.2f;
		EngineHost.Step(FRAME);

		panel.DirectHideExplanation();
		Assert.Equal(Vector3.zero, panel.transform.localScale);
		// The scale drops to zero at once, but the expand state lasts EXPAND_TIME (0.2 s), so 0.25
		// s is enough to end it.
		Assert.True(panel.IsExpand());
		EngineHost.Run(0.25f);
		Assert.False(panel.IsExpand());

		panel.DirectHideExplanation();
		Assert.True(panel.IsExpand());
		StateBaseClass.SetPauseFlg(StateBaseClass.PAUSE_LEVEL.GAME);
		// Under pause, 0.5 s exceeds the 0.2 s expand time, yet the state remains, because state
		// time does not advance.
		EngineHost.Run(0.5f);
		Assert.True(panel.IsExpand());
	}
}
