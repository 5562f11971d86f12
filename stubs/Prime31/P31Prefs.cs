// Replacement for the Prime31 prefs helper: real prefs kept in UnityEngine.PlayerPrefs, bools as 0 or 1.
using UnityEngine;

namespace Prime31
{
	public static class P31Prefs
	{
		public static bool hasKey(string key) { return PlayerPrefs.HasKey(key); }
		public static int getInt(string key, int defaultValue) { return PlayerPrefs.GetInt(key, defaultValue); }
		public static void setInt(string key, int value) { PlayerPrefs.SetInt(key, value); }
		public static bool getBool(string key) { return PlayerPrefs.GetInt(key) == 1; }
		public static void setBool(string key, bool value) { PlayerPrefs.SetInt(key, value ? 1 : 0); }
	}
}
