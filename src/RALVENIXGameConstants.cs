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

	// The level being played: the car, the spots' letters and blueprints, and its result for GameOver.
	public static string CurrentCar { get { return PlayerPrefs.GetString("CurrentCar", "AstonMartinAMRB"); } }
	public static bool IntoTheFutureFirstTime;
	public static List<int> blurPrintLevels = new List<int> { 4, 10, 20, 30, 35, 36, 37, 38, 39, 40, 41, 42, 43, 44, 45, 46, 47, 48, 49, 50 };
	// Every other level of the 50 holds one letter of the 30-letter password, in level order.
	public static List<int> lettersLevels = Enumerable.Range(1, 50).Where(level => !blurPrintLevels.Contains(level)).ToList();
	public static int[] LettersOrderinLevels = Enumerable.Range(1, 30).ToArray();
	// One password entry per clue letter, until Intro reads the saved PasswordArray.
	public static int[] passwordList = new int[LettersOrderinLevels.Length];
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

	// Finishing a level: the cars catalogue, the city levels' letters and blueprints, the road
	// rules and the pause menu.

	// The cars' store product ids, and their store prices until the store answers with its own.
	public const string IAP_AstonMartinAMRB = "car_astonmartin_amrb", IAP_Aston_Martin_DP100 = "car_astonmartin_dp100";
	public const string IAP_BMWi8 = "car_bmw_i8", IAP_Chevrolet = "car_chevrolet_fnr", IAP_Ferrari512SM = "car_ferrari_512sm";
	public const string IAP_HondaFCEV = "car_honda_fcev", IAP_Infinity_Turismo = "car_infinity_gran_turismo";
	public const string IAP_Egoista_Lamborghini = "car_lamborghini_egoista", IAP_Vision_Tokyo = "car_mercedes_vision_tokyo";
	public const string IAP_Mersedes_Ben = "car_mercedes_biome", IAP_Nissan_2020 = "car_nissan_2020";
	public const string IAP_Renault_Gran_Turismo = "car_renault_alpine_gran_turismo", IAP_Renault_Coupe_C = "car_renault_coupe_c";
	public static string AstonMartinAMRB_IAP = "$ 3.99", AstonMartinDP100_IAP = "$ 3.99", BMW_i8_IAP = "$ 3.99";
	public static string Chevrolet_FNR_IAP = "$ 3.99", Ferrari512SM_IAP = "$ 3.99", HondaFCEV_IAP = "$ 3.99";
	public static string Infinity_gran_turismo_IAP = "$ 3.99", Lamborghini_egoista_IAP = "$ 3.99", MercedesBenzVisionTokyo_IAP = "$ 3.99";
	public static string Mersedes_biome_IAP = "$ 3.99", Nissan_2020_IAP = "$ 3.99", Renault_Alpine_Vision_Gran_Turismo_IAP = "$ 3.99";
	public static string RenaultCoupeC_IAP = "$ 3.99";

	// The blueprints each car needs; only the blueprint cars need any.
	public static int BMW_i8_bluePrints = 7, Mersedes_biome_bluePrints = 12, Lamborghini_egoista_bluePrints = 14;
	public static int Renault_Alpine_Vision_Gran_Turismo_bluePrints = 4;
	public static int AstonMartinAMRB_bluePrints, AstonMartinDP100_bluePrints, Chevrolet_FNR_bluePrints, Ferrari512SM_bluePrints;
	public static int HondaFCEV_bluePrints, Infinity_gran_turismo_bluePrints, MercedesBenzVisionTokyo_bluePrints;
	public static int Nissan_2020_bluePrints, RenaultCoupeC_bluePrints, ToyotaFcv_bluePrints;

	// Every car unlocked: the developer switch that Intro stores from its inspector.
	public static bool UnlockEveryCar { get { return PlayerPrefsX.GetBool("UnlockEveryCar"); } }
	public static bool TwinCitiesUnlocked, IntoTheFutureUnlocked, TwinCitiesPopupShown, IntoTheFuturePopupShown;

	// The blueprints and clue letters collected, kept in PlayerPrefs like the pickups themselves.
	public static int Collected_BMW_i8_bluePrints { get { return PlayerPrefs.GetInt("Collected_BMW_i8_bluePrints"); } set { PlayerPrefs.SetInt("Collected_BMW_i8_bluePrints", value); } }
	public static int Collected_Lamborghini_egoista_bluePrints { get { return PlayerPrefs.GetInt("Collected_Lamborghini_egoista_bluePrints"); } set { PlayerPrefs.SetInt("Collected_Lamborghini_egoista_bluePrints", value); } }
	public static int Collected_Mersedes_biome_bluePrints { get { return PlayerPrefs.GetInt("Collected_Mersedes_biome_bluePrints"); } set { PlayerPrefs.SetInt("Collected_Mersedes_biome_bluePrints", value); } }
	public static int Collected_Renault_Alpine_Vision_Gran_Turismo_bluePrints { get { return PlayerPrefs.GetInt("Collected_Renault_Alpine_Vision_Gran_Turismo_bluePrints"); } set { PlayerPrefs.SetInt("Collected_Renault_Alpine_Vision_Gran_Turismo_bluePrints", value); } }
	public static int BluePrintsCountChapter2 { get { return PlayerPrefs.GetInt("BluePrintsCountChapter2"); } set { PlayerPrefs.SetInt("BluePrintsCountChapter2", value); } }
	public static int CollectedPasswordCount { get { return PlayerPrefs.GetInt("CollectedPasswordCount"); } set { PlayerPrefs.SetInt("CollectedPasswordCount", value); } }

	// The last pickup: the four collected counts summed, the next blueprint text, the car it was for,
	// and the car unlocked by it for the CarUnlocked popup.
	public static int TotalBluePrints;
	public static int bluePrintsTextCount;
	public static string lastCollectedBluePrintName;
	public static string blipCarName;
	public static int CarUnlockPopUpNumber;
	public static bool isBluePrintCar;

	// The chapter being played, as the screens store it before reloading a level.
	public static string ChapterName()
	{
		return PlayerPrefs.GetString("ChapterName");
	}

	// Play Games achievement ids.
	public const string ACH_The_Accumulator = "ach_the_accumulator", ACH_The_Master_Collector = "ach_the_master_collector";
	public const string ACH_IRIS_Explorer = "ach_iris_explorer", ACH_Garage_Owned = "ach_garage_owned";

	// The coins a broken road rule costs.
	public static int RoadSignsCoinsPenalty = 25;

	// The pause menu's settings: volumes, tilt sensitivity, settings opened in a level,
	// and the free drive's last city ("old" roadsigns or "new" roadsigns_New).
	public static float sfx = 1, music = 1;
	public static int tiltSensitivity = 1;
	public static bool inGameSettings;
	public static string LastRoamCity = "old";

	// The settings screen: open or not, and the stored control type (0 touch, 1 buttons, 2 tilt) and gears.
	public static bool SettingsOpen;
	public static int CurrentControl
	{
		get { return PlayerPrefs.GetInt("CurrentControl"); }
		set { PlayerPrefs.SetInt("CurrentControl", value); }
	}
	public static bool IsManualTransmission
	{
		get { return PlayerPrefsX.GetBool("IsManualTransmission"); }
		set { PlayerPrefsX.SetBool("IsManualTransmission", value); }
	}

	// The store's coin packs and offers: product ids, and their localized prices once the store answers.
	public const string IAP_PACK_1 = "coin_pack_1", IAP_PACK_2 = "coin_pack_2", IAP_PACK_3 = "coin_pack_3";
	public static string CoinPack1_IAP = "", CoinPack2_IAP = "", CoinPack3_IAP = "";

	// Push notifications: the app's id at the push server, and whether a notification's link was opened.
	public static string PNSID = "drivingschool_android";
	public static bool isPNSURLOpened;
	// The level's end: the results screen (GameOver), the new car popup (NewCarUnlocked) and the blueprint
	// info screen (InfoScreenManager).

	// Saved values: the plays finished and, per level, the coins doubled by a video.
	public static string KEY_GAMEPLAYCOUNT = "GamePlayCount";
	public static string KEY_DOUBLECOINVIDEOCOUNT = "DoubleCoinVideoCount";
	public static int GamePlayCounter { get { return PlayerPrefs.GetInt(KEY_GAMEPLAYCOUNT); } }
	public static int SessionCounter;

	// The level's result beyond the stars and coins: rewards, revives, free drive's coins.
	public static bool isLevelRewarded, isChallengeRewarded;
	public static int reviveCounter;
	public static bool reviveWatchvideo;
	public static bool isPlayingFreeDrive;
	public static int coinsEarnedinTwins;

	// The results screen's offers: store prices until the store answers, a rewarded video for double coins
	// or the store's video coins, the daily reward, rating the game.
	public static string Combo_IAP = "$ 9.99", NoAds_IAP = "$ 1.99";
	public static bool isDoubleCoin, isRewardFromStore, ShowingDailyRewardsFromFreeGift, isRewardAvailable;
	public static bool GarageFromLevelEnd;
	public static string RateUsLink = "https://play.google.com/store/apps/details?id=com.example.parkinggame";
	public static int RateUs_3_StarCountDay_1, RateUs_3_StarCountDay_2, RateUs_3_StarCountDay_3;
	// Rating and the rate popups shown are kept in PlayerPrefs.
	public static bool RateUsDone { get { return PlayerPrefsX.GetBool("rated"); } set { PlayerPrefsX.SetBool("rated", value); } }
	public static int RateUsPopupCount { get { return PlayerPrefs.GetInt("RateUsPopupCount"); } set { PlayerPrefs.SetInt("RateUsPopupCount", value); } }
	public static bool RateUs_3_StarPopupShownDay_1 { get { return PlayerPrefsX.GetBool("RateUs_3_StarPopupShownDay_1"); } set { PlayerPrefsX.SetBool("RateUs_3_StarPopupShownDay_1", value); } }
	public static bool RateUs_3_StarPopupShownDay_2 { get { return PlayerPrefsX.GetBool("RateUs_3_StarPopupShownDay_2"); } set { PlayerPrefsX.SetBool("RateUs_3_StarPopupShownDay_2", value); } }
	public static bool RateUs_3_StarPopupShownDay_3 { get { return PlayerPrefsX.GetBool("RateUs_3_StarPopupShownDay_3"); } set { PlayerPrefsX.SetBool("RateUs_3_StarPopupShownDay_3", value); } }

	// New cars: the popup shown per car of the catalogue, the cars unlocked (the first is owned from the
	// start; kept in PlayerPrefs), the garage's car.
	public static bool[] isCarUnlockPopUpShown = new bool[14];
	public static int UnlockedCarsCount { get { return PlayerPrefs.GetInt("UnlockedCarsCount", 1); } set { PlayerPrefs.SetInt("UnlockedCarsCount", value); } }
	public static int Last_Current_Index;
	public const string ACH_Machine_Maven = "ach_machine_maven", ACH_Cyberage_Specialist = "ach_cyberage_specialist";
	public const string ACH_The_Galactic_Collector = "ach_the_galactic_collector", ACH_The_Car_Gatherer = "ach_the_car_gatherer";

	// The blueprint levels by car, as MainParker names their spots, and the letter screen's rotating text.
	public static List<int> renaultLevels = new List<int> { 4, 20, 36, 38, 40, 43, 46, 48 };
	public static List<int> bmwlevels = new List<int> { 10, 30, 35, 37, 39, 41, 44, 47, 50 };
	public static List<int> biomeLevels = new List<int> { 42, 45 };
	public static List<int> lamboLevels = new List<int> { 49 };
	public static int InfoTextCount;

	// The garage: the coins bought in the store (their key), the coins spent and the colour picker bought
	// (kept in PlayerPrefs), whether it was opened from the new car popup, its achievements, and the first
	// launch's car.
	public static string KEY_COINBALANCE_PURCHASE = "CoinBalancePurchase";
	public static int TotalCreditsUsed { get { return PlayerPrefs.GetInt("TotalCreditsUsed"); } set { PlayerPrefs.SetInt("TotalCreditsUsed", value); } }
	public static bool IsColorPickerPurchased { get { return PlayerPrefsX.GetBool("IsColorPickerPurchased"); } set { PlayerPrefsX.SetBool("IsColorPickerPurchased", value); } }
	public static bool comingFromCarUnlockPopUp;
	public const string ACH_Astro_Ace = "ach_astro_ace", ACH_The_Ultimate_Auto = "ach_the_ultimate_auto";
	public static bool startedFirstTime { get { return PlayerPrefs.GetInt("startedFirstTime", 1) == 1; } set { PlayerPrefs.SetInt("startedFirstTime", value ? 1 : 0); } }

	// The store: open over a screen, and the biggest coin pack bought.
	public static bool isStoreLoaded;
	public static bool HighestIapPurchased;

	// The daily rewards screen is showing.
	public static bool DailyRewardOpen
	{
		get { return NiobiumStudios.DailyRewardsInterface.instance != null && NiobiumStudios.DailyRewardsInterface.instance.canvas.gameObject.activeInHierarchy; }
	}
}
