using UnityEngine;
using Prime31;

/// <summary>
/// Shows the interstitial ads: at most one each RALVENIXGameConstants.InterstitialTimer seconds, and
/// none once ads are removed. Shows ironSource's rewarded videos: one watched to the end pays what it was
/// shown for, the doubled level coins (isDoubleCoin) or the store's video coins (isRewardFromStore).
/// </summary>
public class RALVENIXAdHelper
{
	static float lastInterstitialTime;
	public static bool isCompletedRewardVideo;

	static RALVENIXAdHelper()
	{
		IronSourceEvents.onRewardedVideoAdRewardedEvent += RewardedVideoCompleted;
	}

	public static void CheckForInterstitial()
	{
		if (RALVENIXGameConstants.NoAdsPurchased || Time.time - lastInterstitialTime < RALVENIXGameConstants.InterstitialTimer)
			return;
		lastInterstitialTime = Time.time;
		MoPub.showInterstitialAd(RALVENIXGameConstants.mopubInterstitialID);
	}

	public static void ShowRewardedVideo()
	{
		IronSource.Agent.showRewardedVideo();
	}

	static void RewardedVideoCompleted()
	{
		isCompletedRewardVideo = true;
		if (RALVENIXGameConstants.isDoubleCoin)
		{
			RALVENIXGameConstants.isDoubleCoin = false;
			GameOver._inst.RewardDoubleCoins();
		}
		else if (RALVENIXGameConstants.isRewardFromStore)
		{
			RALVENIXGameConstants.isRewardFromStore = false;
			P31Prefs.setInt(RALVENIXGameConstants.KEY_COINBALANCE, ScoreManager.GetCoinBalance() + RALVENIXGameConstants.RewardVideo_Coins);
		}
	}
}
