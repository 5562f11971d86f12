using System.Collections.Generic;
using System.Linq;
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
	// Every other level of the 50 holds one letter of the 30-letter password, in level order.
	public static List<int> lettersLevels = Enumerable.Range(1, 50).Where(level => !blurPrintLevels.Contains(level)).ToList();
	public static int[] LettersOrderinLevels = Enumerable.Range(1, 30).ToArray();
	public static string[] lettersArray = "THEKEYTOJANUSLIESBEYONDTHEGATE".Select(letter => letter.ToString()).ToArray();
	public static int currentLetterNumber;
	// The letters found, shown as the clue count; kept in PlayerPrefs.
	public static int CollectedPasswordCountTemp
	{
		get { return PlayerPrefs.GetInt("CollectedPasswordCountTemp"); }
		set { PlayerPrefs.SetInt("CollectedPasswordCountTemp", value); }
	}
	public static bool ControlsFlipped;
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

	public static string mopubInterstitialID = "interstitial";

	// Remote settings: RALVENIXDynamic downloads dynamicDataLink once per launch and overwrites these;
	// until then (or offline) the game starts with the values below. The link points at the settings
	// server on this machine (stubs/SettingsServer).
	public static string dynamicDataLink = "http://127.0.0.1:7431/";
	public static int InterstitialTimer = 30;
	public static int IsInGameBannerOn = 1;
	public static int DoubleHealth;
	public static int CoinPack_1 = 500, CoinPack_2 = 1500, CoinPack_3 = 5000;
	public static int CoinsTwinCities = 5000;
	public static int TwinCitiesIngameCoins = 10;
	public static int colorsliderunlock_coins = 500;
	public static int RewardVideo_Coins = 50;
	public static int UnlockFreeDrive_Coins = 1000;
	public static int Revive_Coins_1 = 100, Revive_Coins_2 = 200, Revive_Coins_3 = 300;
	public static int FreeDrive_Coin_Collection = 10, FreeDrive_Coin_Spawn = 5, FreeDrive_Destruct_Time = 30;
	public static float latest_version = 1.5f;
	public static string CityDrivingDynamicLevelDataURL = "";
	public static int InterimScreenCarPriceRange = 5000;

	// The coins given once when the balance is empty; kept in PlayerPrefs, so a gift is not given again
	// on the next launch.
	public static int AdditionalGiveAwayCoins
	{
		get { return PlayerPrefs.GetInt("AdditionalGiveAwayCoins", 0); }
		set { PlayerPrefs.SetInt("AdditionalGiveAwayCoins", value); }
	}

	// Each car's price in coins and its payoff.
	public static int AstonMartinAMRB_coins = 1000, AstonMartinAMRB_Payoff = 10;
	public static int AstonMartinDP100_coins = 2000, AstonMartinDP100_Payoff = 15;
	public static int BMW_i8_coins = 3000, BMW_i8_Payoff = 20;
	public static int Chevrolet_FNR_coins = 4000, Chevrolet_FNR_Payoff = 25;
	public static int Ferrari512SM_coins = 5000, Ferrari512SM_Payoff = 30;
	public static int HondaFCEV_coins = 6000, HondaFCEV_Payoff = 35;
	public static int Infinity_gran_turismo_coins = 7000, Infinity_gran_turismo_Payoff = 40;
	public static int Lamborghini_egoista_coins = 8000, Lamborghini_egoista_Payoff = 45;
	public static int MercedesBenzVisionTokyo_coins = 9000, MercedesBenzVisionTokyo_Payoff = 50;
	public static int Mersedes_biome_coins = 10000, Mersedes_biome_Payoff = 55;
	public static int Nissan_2020_coins = 11000, Nissan_2020_Payoff = 60;
	public static int Renault_Alpine_Vision_Gran_Turismo_coins = 12000, Renault_Alpine_Vision_Gran_Turismo_Payoff = 65;
	public static int RenaultCoupeC_coins = 13000, RenaultCoupeC_Payoff = 70;
	public static int ToyotaFcv_coins = 14000, ToyotaFcv_Payoff = 75;

	// The store's five offers, each a PlayerPrefs key holding its place; the interim screen's orders;
	// one daily reward a day.
	public static string[] originalStoreOrder = { "budget", "mustHave", "hotDeal", "bargain", "essential" };
	public static int[] intermScreenComboUpsellOrder = { 0, 1, 2 };
	public static int[] intermScreenGarageCarOrder = { 0, 1, 2 };
	public static string[] dailyRewards = { "100", "200", "300", "400", "500", "600", "1000" };
	public static string[] dailyRewards_alternate = { "50", "100", "150", "200", "250", "300", "500" };
}
