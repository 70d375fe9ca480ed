// Stand-in for the online user data (OnlineUserData), which sends the player's achievement counts
// to the game's server. It keeps each count locally, in PlayerPrefs, and prints each addition.
using System;
using UnityEngine;

public static class OnlineUserData
{
	public enum ACHIEVE_TYPE { HORMRUN }

	public static void PlusAchieveInt(ACHIEVE_TYPE type, int add)
	{
		int count = PlayerPrefs.GetInt("ONLINE_ACHIEVE_" + type, 0) + add;
		PlayerPrefs.SetInt("ONLINE_ACHIEVE_" + type, count);
		Console.WriteLine("[achieve] " + type + " " + count);
	}
}
