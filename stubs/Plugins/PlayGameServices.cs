// Stand-in for Prime31 Play Game Services: not the real plugin; sign-in works only when a test allows it.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum GPGToastPlacement { Top }

public enum GPGLeaderboardTimeScope { AllTime }

public static class GPGManager
{
	public static event Action<string> authenticationSucceededEvent;
	public static event Action<string> authenticationFailedEvent;
	public static event Action userSignedOutEvent;

	internal static void RaiseAuthentication(string playerId, string error)
	{
		if (playerId != null) authenticationSucceededEvent?.Invoke(playerId);
		else authenticationFailedEvent?.Invoke(error);
	}

	internal static void RaiseUserSignedOut() => userSignedOutEvent?.Invoke();

	// Test-only: clears the events.
	public static void Reset()
	{
		authenticationSucceededEvent = null;
		authenticationFailedEvent = null;
		userSignedOutEvent = null;
	}
}

public static class PlayGameServices
{
	public static List<string> shownLeaderboards = new();
	public static List<string> unlockedAchievements = new();
	static string allowedPlayerId;
	static bool signedIn;

	public static void init(string clientId, bool requestAppStateScope, bool fetchMetadataAfterAuthentication, bool pauseUnityWhileShowingFullScreenViews)
		=> Debug.Log("PlayGameServices: init " + clientId);

	public static bool isSignedIn() => signedIn;

	public static void authenticate()
	{
		Debug.Log("PlayGameServices: authenticate");
		signedIn = allowedPlayerId != null;
		// No sign-in screen appears, and the result comes back at once.
		GPGManager.RaiseAuthentication(allowedPlayerId, "sign-in is not available here");
	}

	public static void setWelcomeBackToastSettings(GPGToastPlacement placement, int offset)
		=> Debug.Log("PlayGameServices: setWelcomeBackToastSettings " + placement + " " + offset);

	/// <summary>
	/// Only records the id; Play Game Services would show the leaderboard screen.
	/// </summary>
	public static void showLeaderboard(string leaderboardId, GPGLeaderboardTimeScope scope)
	{
		Debug.Log("PlayGameServices: showLeaderboard " + leaderboardId + " " + scope);
		shownLeaderboards.Add(leaderboardId);
	}

	/// <summary>
	/// The notification flag is ignored and nothing is shown; the id is recorded each time, repeats
	/// included.
	/// </summary>
	public static void unlockAchievement(string achievementId, bool showsCompletionNotification)
	{
		Debug.Log("PlayGameServices: unlockAchievement " + achievementId);
		unlockedAchievements.Add(achievementId);
	}

	// Test-only: later authenticate calls sign in as this player.
	public static void AllowSignIn(string playerId) => allowedPlayerId = playerId;

	// Test-only: ends the session.
	public static void signOut()
	{
		Debug.Log("PlayGameServices: signOut");
		signedIn = false;
		GPGManager.RaiseUserSignedOut();
	}

	// Test-only: clears sign-in state and recorded calls.
	public static void Reset()
	{
		allowedPlayerId = null;
		signedIn = false;
		shownLeaderboards.Clear();
		unlockedAchievements.Clear();
	}
}
