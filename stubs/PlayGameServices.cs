// Stand-in for the Play Games plugin (PlayGameServices, GPGManager, GPGLeaderboardTimeScope): a sign-in service
// that cannot be had here. One local player signs in; achievements and the best score of each board are kept
// in memory and logged when shown.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum GPGLeaderboardTimeScope { ALLTIME }

public static class GPGManager
{
	public static event Action<string> authenticationSucceededEvent;

	internal static void Authenticated(string playerId)
	{
		if (authenticationSucceededEvent != null) authenticationSucceededEvent(playerId);
	}
}

public static class PlayGameServices
{
	static string appId;
	static bool signedIn;
	static readonly List<string> achievements = new List<string>();
	static readonly Dictionary<string, long> bestScores = new Dictionary<string, long>();

	internal static void Clear()
	{
		appId = null;
		signedIn = false;
		achievements.Clear();
		bestScores.Clear();
	}

	public static void init(string id, params bool[] options) { appId = id; }

	/// <summary>
	/// Signs in at once and always succeeds, unlike the Play Games plugin, whose sign-in completes
	/// asynchronously and can fail.
	/// </summary>
	public static void authenticate()
	{
		signedIn = true;
		Debug.Log("Play Games: local player signed in to " + appId);
		GPGManager.Authenticated("local player");
	}

	public static bool isSignedIn() { return signedIn; }

	public static void unlockAchievement(string id, bool showPopup)
	{
		if (achievements.Contains(id)) return;
		achievements.Add(id);
		if (showPopup) Debug.Log("Play Games: achievement unlocked " + id);
	}

	public static void submitScore(string board, long score)
	{
		long best;
		if (!bestScores.TryGetValue(board, out best) || score > best) bestScores[board] = score;
	}

	public static void showLeaderboard(string board, GPGLeaderboardTimeScope scope)
	{
		long best;
		bestScores.TryGetValue(board, out best);
		Debug.Log("Play Games: leaderboard " + board + " " + scope + ": local player " + best);
	}

	public static void showAchievements() { Debug.Log("Play Games: achievements " + string.Join(" ", achievements)); }
}
