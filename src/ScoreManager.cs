using UnityEngine;
using Prime31;

/// <summary>
/// Reads the player's saved progress: the coin balance (written by the screens through P31Prefs under
/// RALVENIXGameConstants.KEY_COINBALANCE), and per level whether it is unlocked, its stars and its
/// challenge check. Level 1 is unlocked from the first start.
/// </summary>
public class ScoreManager
{
	public static int GetCoinBalance()
	{
		return P31Prefs.getInt(RALVENIXGameConstants.KEY_COINBALANCE, 0);
	}

	// The coins bought in the store, out of the balance.
	public static int GetPurchasedCoins()
	{
		return P31Prefs.getInt(RALVENIXGameConstants.KEY_COINBALANCE_PURCHASE, 0);
	}

	public static bool IsLevelUnlocked(int level)
	{
		return level == 1 || PlayerPrefs.GetInt("LevelUnlocked_" + level) == 1;
	}

	public static bool isNextLevelUnlocked(int level)
	{
		return IsLevelUnlocked(level + 1);
	}

	public static int GetStarsFor(int level)
	{
		return PlayerPrefs.GetInt("LevelStars_" + level);
	}

	public static int GetCheckStatusFor(int level)
	{
		return PlayerPrefs.GetInt("LevelCheck_" + level);
	}

	// A won level keeps its best stars and unlocks the next one.
	public static void SaveLevelWon(int level, int stars)
	{
		PlayerPrefs.SetInt("LevelStars_" + level, Mathf.Max(stars, GetStarsFor(level)));
		PlayerPrefs.SetInt("LevelUnlocked_" + (level + 1), 1);
		PlayerPrefs.Save();
	}
}
