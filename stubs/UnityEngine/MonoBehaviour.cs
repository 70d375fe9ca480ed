// Stand-in for the Unity engine's MonoBehaviour: coroutines (WaitForSeconds, WaitForEndOfFrame, nested
// routines), Invoke and CancelInvoke. The messages (Awake, Start, Update, ...) are sent by EngineHost.
using System;
using System.Collections;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float mSeconds;
		public WaitForSeconds(float seconds) { mSeconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour mOwner;
		internal readonly IEnumerator mRoutine;
		internal object mWait;
		internal float mResumeTime;
		internal int mResumeFrame;
		internal bool mDone;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { mOwner = owner; mRoutine = routine; }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool mAwoken;
		internal bool mOnEnableCalled;
		internal bool mStarted;

		public Coroutine StartCoroutine(IEnumerator routine) { return EngineHost.StartCoroutine(this, routine); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			var m = EngineHost.FindMethod(GetType(), methodName);
			// A missing method throws here; Unity logs this message as an error instead.
			if (m == null) throw new ArgumentException("Coroutine '" + methodName + "' couldn't be started!");
			object r = m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
			return StartCoroutine((IEnumerator)r);
		}
		public void StopCoroutine(IEnumerator routine) { EngineHost.StopCoroutines(this, routine); }

		public void Invoke(string methodName, float time) { EngineHost.AddInvoke(this, methodName, time); }
		public void CancelInvoke() { EngineHost.CancelInvoke(this, null); }
		public void CancelInvoke(string methodName) { EngineHost.CancelInvoke(this, methodName); }
	}
}
