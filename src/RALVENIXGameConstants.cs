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
	public static bool HasBeenAskedToLogin;
	public static bool isExitGamePopupActive;
	public static int[] passwordList;
}
