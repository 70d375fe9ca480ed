// Stand-in for the tournament app-linking SDK (RMCManager) and its URL-scheme helper. The SDK's
// server is not rebuilt: each answer comes from a setting, and no address is contacted.
//   RMC_REGIST_RESULT   rmc_app_regist's code (default 0, registered)
//   RMC_INIT_RESULT     rmc_app_init's code: 10 entered, 11 not entered, 90/99/negative errors (default 11)
//   RMC_MESSAGE         rmc_get_message's text (default empty)
//   RMC_URL_SCHEME      the URL the app was opened with (default empty)
using System;

public class RMCManager
{
	static readonly RMCManager sInstance = new RMCManager();

	public static RMCManager getInstance() { return sInstance; }

	static string Setting(string name, string def)
	{
		return Environment.GetEnvironmentVariable(name) ?? def;
	}

	public void init() { }

	public int rmc_app_regist(string url) { return int.Parse(Setting("RMC_REGIST_RESULT", "0")); }

	public string rmc_get_message() { return Setting("RMC_MESSAGE", string.Empty); }

	public int rmc_app_init(string url, string appId, string ver, string scheme)
	{
		return int.Parse(Setting("RMC_INIT_RESULT", "11"));
	}

	internal static string UrlScheme() { return Setting("RMC_URL_SCHEME", string.Empty); }
}

public class URLScehmeManager
{
	public static string getURLScheme() { return RMCManager.UrlScheme(); }
}
