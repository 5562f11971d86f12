// Stand-in for the Prime31 Play Game Services plugin: nobody is ever signed in, calls are only printed.
using UnityEngine;

namespace Prime31
{
	public static class PlayGameServices
	{
		public static bool isSignedIn() { return false; }
		public static void authenticate()
		{
			Debug.Log("PlayGameServices: authenticate");
			const string error = "not signed in";
			Debug.Log("PlayGameServices: sign-in failed: " + error);
			GPGManager.onAuthenticationFailed(error);
		}
		public static void signOut() { Debug.Log("PlayGameServices: signOut"); }
		public static void showAchievements() { Debug.Log("PlayGameServices: showAchievements"); }
		public static void showLeaderboard(string leaderboardId) { Debug.Log("PlayGameServices: showLeaderboard " + leaderboardId); }
		public static void unlockAchievement(string achievementId, bool showsCompletionNotification) { Debug.Log("PlayGameServices: unlockAchievement " + achievementId + " " + showsCompletionNotification); }
	}
}
