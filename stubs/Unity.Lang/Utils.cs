// Stand-in for the plugin call Unity.Lang.Utils.isC4NOP(url), which opens a store, promotion or
// house-ad page. Nothing is opened here: the URL is printed.
using System;

namespace Unity.Lang
{
	public static class Utils
	{
		public static void isC4NOP(string url)
		{
			Console.WriteLine("[url] " + url);
		}
	}
}
