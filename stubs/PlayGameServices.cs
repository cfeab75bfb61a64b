// Stand-in for the Play Games plugin (PlayGameServices, GPGManager), a sign-in service: sign-in
// succeeds at once, and achievements and scores are kept in memory and logged when shown.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class PlayGameServices
{
	private static bool signedIn;

	private static List<string> achievements = new List<string>();

	private static Dictionary<string, List<long>> scores = new Dictionary<string, List<long>>();

	/// <summary>
	/// This stub ignores all four arguments and only writes a log line, whereas the plugin's init
	/// sets up its Play Games client with them.
	/// </summary>
	public static void init(string clientId, bool requestAppStateScope, bool fetchMetadataAfterAuthentication, bool pauseUnityWhileShowingFullScreenViews)
	{
		Debug.Log("Play Games init");
	}

	public static bool isSignedIn()
	{
		return signedIn;
	}

	public static void authenticate()
	{
		signedIn = true;
		Debug.Log("Play Games signed in");
		GPGManager.Authenticated("player");
	}

	public static void unlockAchievement(string achievementId, bool showsCompletionNotification)
	{
		if (!achievements.Contains(achievementId))
		{
			achievements.Add(achievementId);
		}
		Debug.Log("Achievement unlocked " + achievementId);
	}

	public static void submitScore(string leaderboardId, long score)
	{
		if (!scores.ContainsKey(leaderboardId))
		{
			scores[leaderboardId] = new List<long>();
		}
		scores[leaderboardId].Add(score);
		Debug.Log("Score submitted " + score + " to " + leaderboardId);
	}

	public static void showAchievements()
	{
		Debug.Log("Achievements: " + string.Join(", ", achievements));
	}

	public static void showLeaderboard(string leaderboardId)
	{
		Debug.Log("Leaderboard " + leaderboardId + ": " + (scores.ContainsKey(leaderboardId) ? string.Join(", ", scores[leaderboardId]) : string.Empty));
	}
}

public static class GPGManager
{
	public static event Action<string> authenticationSucceededEvent;

	internal static void Authenticated(string playerId)
	{
		if (authenticationSucceededEvent != null)
		{
			authenticationSucceededEvent(playerId);
		}
	}
}
