using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's shared settings and flags, read and written by the screens as static members.
/// </summary>
public class RALVENIXGameConstants
{
	// Store product ids.
	public const string IAP_NoAds = "noads";
	public const string IAP_Combo_MegaPack = "combo_megapack";

	// MoPub ad units, phone or tablet as DeviceSize.isPhone() picks.
	public static string mopubBannerPhoneID = "banner_phone";
	public static string mopubBannerTabID = "banner_tablet";
	public static string mopubExitAdPhoneID = "exit_ad_phone";
	public static string mopubExitAdTabID = "exit_ad_tablet";

	// Re-derived at start-up from the store's purchased items.
	public static bool NoAdsPurchased;
	public static bool ComboPurchased;

	public static GameStates gameState;
	public static GameModePF gameModePF;

	public class GameMode
	{
		public const GameModePF NormalMode = GameModePF.NORMAL;
	}

	// Saved values are kept under these keys.
	public static string KEY_COINBALANCE = "CoinBalance";

	// Level select: the slide shown, the level started, and the highest unlocked level of the 50.
	public static int LevelSelectSlideCount;
	public static int startLevelNo;
	public static string lastUnlockedLevel
	{
		get
		{
			int level = 50;
			while (level > 1 && !ScoreManager.IsLevelUnlocked(level)) level--;
			return level.ToString();
		}
	}

	// Levels beyond Grace_plays need the internet to start.
	public static int Grace_plays = 5;
	public static string Grace_plays_message = "CONNECT TO THE INTERNET TO PLAY MORE LEVELS.";
	public static bool GracePlay;

	public static bool CarUnlockBlip;
	public static bool DailyRewardsCollectedAll;
	public static bool GarageFromLevelSelect;
	public static bool ComingFromTunnel;
	public static int hintCounter;
	public static bool HasBeenAskedToLogin;
	public static bool isExitGamePopupActive;
	public static int[] passwordList;

	// The level being played: the car, the spots' letters and blueprints, and its result for GameOver.
	public static string CurrentCar { get { return PlayerPrefs.GetString("CurrentCar", "AstonMartinAMRB"); } }
	public static bool IntoTheFutureFirstTime;
	public static List<int> blurPrintLevels = new List<int> { 4, 10, 20, 30, 35, 36, 37, 38, 39, 40, 41, 42, 43, 44, 45, 46, 47, 48, 49, 50 };
	public static List<int> lettersLevels = new List<int> { 3, 8, 14, 22, 27 };
	public static int[] LettersOrderinLevels = { 1, 2, 3, 4, 5 };
	public static int currentLetterNumber;
	public static bool Level_win_lose;
	public static int currentStarCount;
	public static int bonusCoinsEarned;
	public static int rewardedCoinsEarned;
	public static int carPayoffEarned;
	public static bool gameOverByPedestrian;
	public static float levelStartTime;

	// Milliseconds since the level started, for the analytics timing.
	public static long GetLevelDuration()
	{
		return (long)((Time.time - levelStartTime) * 1000);
	}

	// Health is doubled when this is 1; interstitials are at least this many seconds apart.
	public static int DoubleHealth;
	public static int InterstitialTimer = 60;
	public static string mopubInterstitialID = "interstitial";
}
