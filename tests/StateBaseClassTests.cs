/*
 * Checks the state machine base class through a probe subclass that logs each hook. Init and
 * Resume run on the first frame, and Resume runs again each time the object is reactivated. A
 * state set with SetState and an interval starts only after that interval has passed, logging its
 * enter step and then its run step.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The StateBaseClass rules that Challenge_Enemy, Scene_Challenge and Scene_Title rest on.</summary>
public class StateBaseClassTests : GameTestBase
{
	class Probe : StateBaseClass
	{
		public readonly List<string> Log = new List<string>();
		public override void Init() { Log.Add("Init"); }
		public override void Resume() { Log.Add("Resume"); }
		/// <summary>
		/// The interval is assigned after SetState returns, and the wait still honours it.
		/// </summary>
		public void Go(float interval) { SetState(Enter, Run, false); mIntervalTime = interval; }
		void Enter() { Log.Add("Enter"); }
		void Run() { Log.Add("Run"); }
		public bool Running { get { return IsState(Run); } }
	}

	[Fact]
	public void InitThenResumeRunAtStartAndResumeAgainOnEachActivation()
	{
		Probe probe = new GameObject("Probe").AddComponent<Probe>();
		Assert.Empty(probe.Log);
		EngineHost.Step(FRAME);
		Assert.Equal(new[] { "Init", "Resume" }, probe.Log);

		probe.gameObject.SetActive(false);
		probe.gameObject.SetActive(true);
		Assert.Equal(new[] { "Init", "Resume", "Resume" }, probe.Log);
	}

	[Fact]
	public void ADelayedStateWaitsForTheIntervalEvenWhenItIsSetAfterwards()
	{
		Probe probe = new GameObject("Probe").AddComponent<Probe>();
		EngineHost.Step(FRAME);
		probe.Log.Clear();

		probe.Go(0.5f);
		// 0.4 s is short of the 0.5 s interval, so nothing has logged yet; the next 0.2 s (0.6 s
		// in all) passes it.
		EngineHost.Run(0.4f);
		Assert.False(probe.Running);
		Assert.Empty(probe.Log);

		EngineHost.Run(0.2f);
		Assert.True(probe.Running);
		Assert.Equal("Enter", probe.Log[0]);
		Assert.Equal("Run", probe.Log[1]);
	}
}
