// Stand-in for the game's server (NiftyNetwork, a mobile backend). Its time is this machine's clock;
// a call answers on the next frame, and fails while Application.internetReachability says offline.
// The tournament event window comes from the settings NIFTY_EVENT_START and NIFTY_EVENT_END (dates);
// with no window set, no event is held.
using System;
using System.Collections;
using System.Globalization;
using UnityEngine;

public class NiftyNetwork : SingletonCustom<NiftyNetwork>
{
	public enum EVENT_STATE { BEFORE, NOW, AFTER }

	public class ReturnTime
	{
		public bool success;
		public DateTime? dateTime;
		public bool newInviteFlg;
		public int appNum;
		public int appTextNum;
	}

	public class ReturnServer
	{
		public EVENT_STATE eventState;
	}

	static bool Online { get { return Application.internetReachability != NetworkReachability.NotReachable; } }

	public DateTime GetNowTime() { return DateTime.Now; }

	/// <summary>When the online profile may be changed again: a week after its last entry.</summary>
	public DateTime GetEditTime()
	{
		string saved = PlayerPrefs.GetString("NIFTY_PROFILE_ENTRY_TIME", string.Empty);
		return saved == string.Empty ? GetNowTime() : DateTime.Parse(saved, CultureInfo.InvariantCulture).AddDays(7);
	}

	public void CallNowTime(Action<ReturnTime> callback, bool withAppInfo)
	{
		ReturnTime time = new ReturnTime { success = Online };
		if (time.success)
		{
			time.dateTime = GetNowTime();
			time.appNum = UnityEngine.Random.Range(0, 11);
			time.appTextNum = UnityEngine.Random.Range(0, 3);
		}
		StartCoroutine(Answer(() => callback(time)));
	}

	public void CallEventCheck(Action<ReturnServer> callback)
	{
		ReturnServer server = new ReturnServer { eventState = EVENT_STATE.BEFORE };
		string start = Environment.GetEnvironmentVariable("NIFTY_EVENT_START");
		string end = Environment.GetEnvironmentVariable("NIFTY_EVENT_END");
		if (!string.IsNullOrEmpty(start) && !string.IsNullOrEmpty(end))
		{
			DateTime now = GetNowTime();
			if (now > DateTime.Parse(end, CultureInfo.InvariantCulture)) server.eventState = EVENT_STATE.AFTER;
			else if (now >= DateTime.Parse(start, CultureInfo.InvariantCulture)) server.eventState = EVENT_STATE.NOW;
		}
		StartCoroutine(Answer(() => callback(server)));
	}

	public void CallLogOut(Action callback)
	{
		StartCoroutine(Answer(callback));
	}

	IEnumerator Answer(Action answer)
	{
		yield return null;
		if (answer != null) answer();
	}
}
