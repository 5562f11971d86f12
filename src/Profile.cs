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

	// The first car is owned from the start.
	public static int CarsOwned
	{
		get { return PlayerPrefs.GetInt("CarsOwned", 1); }
		set { PlayerPrefs.SetInt("CarsOwned", value); }
	}
}
