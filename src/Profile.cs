using UnityEngine;

/// <summary>
/// The player's lifetime counters, kept in PlayerPrefs.
/// </summary>
public class Profile
{
	public static int Crashes
	{
		get { return PlayerPrefs.GetInt("Crashes"); }
		set { PlayerPrefs.SetInt("Crashes", value); }
	}
}
