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
}
