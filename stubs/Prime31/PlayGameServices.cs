// Stand-in for the Prime31 Play Game Services plugin: nobody is signed in unless a test's own call to
// signIn signs a player in; calls are only printed.
using UnityEngine;

namespace Prime31
{
	public static class PlayGameServices
	{
		public static string playerId;
		// Why authenticate fails while nobody is signed in; a test may set another reason.
		public static string authenticationError = "not signed in";

		public static void signIn(string player) { playerId = player; Debug.Log("PlayGameServices: signed in " + player); }
		public static bool isSignedIn() { return playerId != null; }
		public static void authenticate()
		{
			Debug.Log("PlayGameServices: authenticate");
			if (playerId != null)
			{
				GPGManager.onAuthenticationSucceeded(playerId);
				return;
			}
			Debug.Log("PlayGameServices: sign-in failed: " + authenticationError);
			GPGManager.onAuthenticationFailed(authenticationError);
		}
		public static void signOut() { playerId = null; Debug.Log("PlayGameServices: signOut"); }
		public static void showAchievements() { Debug.Log("PlayGameServices: showAchievements"); }
		public static void showLeaderboard(string leaderboardId) { Debug.Log("PlayGameServices: showLeaderboard " + leaderboardId); }
		public static void unlockAchievement(string achievementId, bool showsCompletionNotification) { Debug.Log("PlayGameServices: unlockAchievement " + achievementId + " " + showsCompletionNotification); }
	}
}
