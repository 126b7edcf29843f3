// Stand-in for the Google Play Games plug-in (PlayGameServices, GPGManager): signing in always succeeds,
// on the next frame; the best score of each leaderboard is kept in memory and shown in the log.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class GPGManager
{
	public static event Action<string> authenticationSucceededEvent;
	public static event Action<string> authenticationFailedEvent;

	internal static void Succeeded(string user) { if (authenticationSucceededEvent != null) authenticationSucceededEvent(user); }

	internal static void Clear()
	{
		authenticationSucceededEvent = null;
		authenticationFailedEvent = null;
	}
}

public static class PlayGameServices
{
	static bool signedIn;
	static readonly Dictionary<string, long> best = new Dictionary<string, long>();

	internal static void Clear()
	{
		signedIn = false;
		best.Clear();
		GPGManager.Clear();
	}

	public static void enableDebugLog(bool shouldEnable) { }

	public static void authenticate()
	{
		Player.Later(() => { signedIn = true; GPGManager.Succeeded("player"); });
	}

	public static bool isSignedIn() { return signedIn; }

	public static void submitScore(string leaderboardId, long score)
	{
		long old;
		if (!best.TryGetValue(leaderboardId, out old) || score > old)
			best[leaderboardId] = score;
		Debug.Log("PlayGameServices: score " + score + " submitted to " + leaderboardId);
	}

	public static void showLeaderboards()
	{
		foreach (KeyValuePair<string, long> board in best)
			Debug.Log("PlayGameServices: leaderboard " + board.Key + ", best " + board.Value);
	}
}
