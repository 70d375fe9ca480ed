// Stand-in for the leaderboard sign-in service (GameCenterManagerCustom). It is never connected: a
// connect attempt is printed and fails.
using System;

public class GameCenterManagerCustom
{
	public static readonly GameCenterManagerCustom instance = new GameCenterManagerCustom();

	public bool IsConnect() { return false; }

	public void Connect() { Console.WriteLine("[leaderboard] connect: not connected"); }

	public void ShowLeaderBoard(int no) { Console.WriteLine("[leaderboard] show " + no); }
}
