using UnityEngine;

/// <summary>
/// Shows the interstitial ads: at most one each RALVENIXGameConstants.InterstitialTimer seconds, and
/// none once ads are removed.
/// </summary>
public class RALVENIXAdHelper
{
	static float lastInterstitialTime;

	public static void CheckForInterstitial()
	{
		if (RALVENIXGameConstants.NoAdsPurchased || Time.time - lastInterstitialTime < RALVENIXGameConstants.InterstitialTimer)
			return;
		lastInterstitialTime = Time.time;
		MoPub.showInterstitialAd(RALVENIXGameConstants.mopubInterstitialID);
	}
}
