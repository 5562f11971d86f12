using UnityEngine;
using System;
using System.Globalization;

/// <summary>
/// Persistent singleton that counts the days since the game was first launched; the first launch date
/// is kept in PlayerPrefs.
/// </summary>
public class DateMaster : MonoBehaviour
{
	public static DateMaster instance;
	const string FirstLaunchKey = "FirstLaunchDate";

	void Awake()
	{
		if (instance == null) {
			DontDestroyOnLoad(this.gameObject);
			instance = this;
		} else if (instance != this) {
			Destroy(this.gameObject);
		}
	}

	public double returnDays()
	{
		if (!PlayerPrefs.HasKey(FirstLaunchKey)) {
			PlayerPrefs.SetString(FirstLaunchKey, DateTime.UtcNow.ToString("o", CultureInfo.InvariantCulture));
		}
		DateTime first = DateTime.Parse(PlayerPrefs.GetString(FirstLaunchKey), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
		return (DateTime.UtcNow - first).TotalDays;
	}
}
