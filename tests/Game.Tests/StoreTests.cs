/*
 * Drives the Store screen and its neighbours. The constructor builds the persistent objects and
 * hooks sceneLoaded so each load of "Store" builds a Store with its texts, buttons and five offer
 * cards. OpenStore loads ChapterSelect, then Store additively over it. Tests set
 * IAP.paymentApproved, IronSource.Agent.videoReady, network reachability and prefs. They then call
 * store handlers and check coin balances, RALVENIXGameConstants flags, unlocked cars and the calls
 * in MoPub.calls and EtceteraAndroid.alerts. The rate-us tests build a DynamicRateUs screen,
 * running two frames before each check.
 */
using System.Linq;
using Prime31;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The store's prices and purchases, the free-stars offers, and the rate-us and purchase buttons.
public class StoreTests : GameTest
{
	Store store;

	public StoreTests()
	{
		Program.BuildPersistentObjects();
		SceneManager.sceneLoaded += (scene, mode) => { if (scene.name == "Store") store = BuildStore(); };
	}

	internal static Store BuildStore()
	{
		GameObject root = Make("Store", false);
		Store s = root.AddComponent<Store>();
		// Ten texts are created in index order. The assignments below map them to the rewarded
		// pack, three pack amounts, three localized prices, combo, no-ads and the balance.
		Text[] texts = Enumerable.Range(0, 10).Select(i => Child(root, "Text" + i).AddComponent<Text>()).ToArray();
		s.rewardedCoinPack = texts[0]; s.coinPack_1 = texts[1]; s.coinPack_2 = texts[2]; s.coinPack_3 = texts[3];
		s.LocalizedCoinPack1 = texts[4]; s.LocalizedCoinPack2 = texts[5]; s.LocalizedCoinPack3 = texts[6];
		s.localizedCombo = texts[7]; s.localizedNoAds = texts[8]; s.TotalCoins = texts[9];
		s.CarUnlockBlip = Child(root, "Blip");
		s.CarOnGarageBtn = Child(root, "Garage").AddComponent<Image>();
		s.ComboButton = Child(root, "Combo").AddComponent<Button>();
		s.noAdsButton = Child(root, "NoAds").AddComponent<Button>();
		s.dailyRewardBlip = Child(root, "DailyBlip");
		s.dailyRewardButton = Child(root, "Daily");
		// Five offer cards, mapped by index to budget, mustHave, hotDeal, bargain and essential.
		RectTransform[] offers = Enumerable.Range(0, 5).Select(i => Child(root, "Offer" + i).AddComponent<RectTransform>()).ToArray();
		s.budget = offers[0]; s.mustHave = offers[1]; s.hotDeal = offers[2]; s.bargain = offers[3]; s.essential = offers[4];
		root.SetActive(true);
		return s;
	}

	void OpenStore()
	{
		SceneManager.LoadScene("ChapterSelect");
		SceneManager.LoadScene("Store", LoadSceneMode.Additive);
		Host.Frame();
		Host.Frame();
	}

	[Fact]
	public void OpeningShowsBalancePricesBoughtOffersAndTheStoreOrder()
	{
		P31Prefs.setInt(RALVENIXGameConstants.KEY_COINBALANCE, 70);
		RALVENIXGameConstants.CoinPack1_IAP = "$ 0.99";
		RALVENIXGameConstants.NoAdsPurchased = true;
		RALVENIXGameConstants.DailyRewardsCollectedAll = true;
		string[] order = { "budget", "mustHave", "hotDeal", "bargain", "essential" };
		// budget gets 4 and essential 0. The store is expected to place budget at x 340 and
		// essential at x -340, both at y 45.
		for (int i = 0; i < 5; i++) PlayerPrefs.SetInt(order[i], 4 - i);
		OpenStore();
		Assert.Equal("70", store.TotalCoins.text);
		// The pack amount text shows the CoinPack_2 constant, while the localized text shows the
		// price string set above.
		Assert.Equal(RALVENIXGameConstants.CoinPack_2.ToString(), store.coinPack_2.text);
		Assert.Equal("$ 0.99", store.LocalizedCoinPack1.text);
		Assert.Equal("Purchased", store.localizedNoAds.text);
		Assert.False(store.noAdsButton.interactable);
		Assert.Equal(RALVENIXGameConstants.Combo_IAP, store.localizedCombo.text);
		Assert.Equal(new Vector2(340, 45), store.budget.anchoredPosition);
		Assert.Equal(new Vector2(-340, 45), store.essential.anchoredPosition);
		Assert.False(store.dailyRewardButton.activeSelf);
		Assert.True(RALVENIXGameConstants.isStoreLoaded);
		Assert.Contains("show banner_phone False", MoPub.calls);

		MoPub.calls.Clear();
		// Back closes the Store and clears isStoreLoaded. The banner is asked to stay hidden over
		// ChapterSelect.
		store.BackButton();
		Host.Frame();
		Assert.False(Loaded("Store"));
		Assert.False(RALVENIXGameConstants.isStoreLoaded);
		Assert.Equal(new[] { "show banner_phone False" }, MoPub.calls);
	}

	[Fact]
	public void CoinPacksPayOnlyWhenTheStoreIsPaid()
	{
		OpenStore();
		// Without an approved payment the pack adds no coins.
		store.BuyCoinPack_2();
		Assert.Equal(0, ScoreManager.GetCoinBalance());
		IAP.paymentApproved = true;
		store.BuyCoinPack_2();
		Assert.Equal(RALVENIXGameConstants.CoinPack_2, ScoreManager.GetCoinBalance());
		Assert.Equal(RALVENIXGameConstants.CoinPack_2, ScoreManager.GetPurchasedCoins());
		Assert.Equal(RALVENIXGameConstants.CoinPack_2.ToString(), store.TotalCoins.text);
		// Approval is set again before the next purchase. Pack 3 also sets HighestIapPurchased,
		// and purchased coins sum both packs.
		IAP.paymentApproved = true;
		store.BuyCoinPack_3();
		Assert.True(RALVENIXGameConstants.HighestIapPurchased);
		Assert.Equal(RALVENIXGameConstants.CoinPack_2 + RALVENIXGameConstants.CoinPack_3, ScoreManager.GetPurchasedCoins());
		Host.internetReachability = NetworkReachability.NotReachable;
		// Offline, a purchase only shows an alert.
		store.BuyCoinPack_1();
		Assert.Single(EtceteraAndroid.alerts);
	}

	[Fact]
	public void NoAdsAndComboChangeNothingUnpaidAndUnlockEverythingPaid()
	{
		OpenStore();
		// Unpaid, neither no-ads nor the combo changes any flag or unlocks the Nissan.
		store.IAP_Combo();
		store.IAP_NoAds();
		Assert.False(RALVENIXGameConstants.NoAdsPurchased);
		Assert.DoesNotContain(CarProperties._instance.Cars, car => car._IsCarUnlocked && car._CarName == "Nissan_2020");
		IAP.paymentApproved = true;
		store.IAP_NoAds();
		Assert.True(RALVENIXGameConstants.NoAdsPurchased);
		Assert.False(store.noAdsButton.interactable);
		// Buying no-ads disables its button and destroys the exit ad.
		Assert.Contains("destroy exit_ad_phone", MoPub.calls);
		IAP.paymentApproved = true;
		store.IAP_Combo();
		Assert.True(RALVENIXGameConstants.ComboPurchased);
		Assert.Equal("Purchased", store.localizedCombo.text);
		// The combo unlocks every car, saves each in P31Prefs and sets the password count to 30.
		Assert.All(CarProperties._instance.Cars, car => Assert.True(car._IsCarUnlocked));
		Assert.True(P31Prefs.getBool("CarIsUnlock_ToyotaFcv"));
		Assert.Equal(30, RALVENIXGameConstants.CollectedPasswordCount);
	}

	[Fact]
	public void VideosPayTheStoresCoinsOnlyWhenOneIsAvailableOnline()
	{
		OpenStore();
		// With no video ready the store alerts "No Video Available.".
		store.WatchVideoBtn();
		Assert.Contains("No Video Available.", EtceteraAndroid.alerts[0]);
		IronSource.Agent.videoReady = true;
		store.WatchVideoBtn();
		// A watched video pays RewardVideo_Coins and clears isRewardFromStore afterwards.
		Assert.Equal(RALVENIXGameConstants.RewardVideo_Coins, ScoreManager.GetCoinBalance());
		Assert.False(RALVENIXGameConstants.isRewardFromStore);
		Host.internetReachability = NetworkReachability.NotReachable;
		IronSource.Agent.videoReady = true;
		// Offline, even a ready video gives "NO INTERNET" instead.
		store.WatchVideoBtn();
		Assert.Contains("NO INTERNET", EtceteraAndroid.alerts[1]);
	}

	[Fact]
	public void StoreButtonsOpenTheGarageSettingsAndDailyRewards()
	{
		OpenStore();
		store.SettingsBtn();
		store.DailyRewardButton();
		Host.Frame();
		Assert.True(Loaded("Settings"));
		Assert.True(Loaded("DailyReward"));
		// Without a DailyRewardsInterface the button loads the DailyReward scene and sets
		// ShowingDailyRewardsFromFreeGift.
		Assert.True(RALVENIXGameConstants.ShowingDailyRewardsFromFreeGift);
		GameObject daily = Make("DailyRewards", false);
		NiobiumStudios.DailyRewardsInterface rewards = daily.AddComponent<NiobiumStudios.DailyRewardsInterface>();
		rewards.canvas = Child(daily, "Canvas", false).AddComponent<Canvas>();
		daily.SetActive(true);
		// With a DailyRewardsInterface present, the same button shows its canvas instead.
		store.DailyRewardButton();
		Assert.True(rewards.canvas.gameObject.activeSelf);
		store.GarageBtn();
		Host.Frame();
		Assert.Equal("Garage", ActiveScene);
	}

	[Fact]
	public void StorePricesAndRestoredOffersArriveWhenBillingStarts()
	{
		IAP.products.Add(new IAPProduct { productId = RALVENIXGameConstants.IAP_PACK_1, price = "0.99" });
		IAP.products.Add(new IAPProduct { productId = RALVENIXGameConstants.IAP_BMWi8, price = "2.99" });
		IAP.androidPurchasedItems.Add(new GooglePurchase { productId = RALVENIXGameConstants.IAP_Combo_MegaPack });
		// One frame with product and purchase records is enough for billing to fill in the prices,
		// leaving "" for a product without a record.
		Host.Frame();
		Assert.Equal("0.99", RALVENIXGameConstants.CoinPack1_IAP);
		Assert.Equal("2.99", RALVENIXGameConstants.BMW_i8_IAP);
		Assert.Equal("", RALVENIXGameConstants.CoinPack2_IAP);
		// A restored mega-pack purchase turns on both the combo and no-ads, and destroys the
		// banner.
		Assert.True(RALVENIXGameConstants.ComboPurchased);
		Assert.True(RALVENIXGameConstants.NoAdsPurchased);
		Assert.Contains("destroy banner_phone", MoPub.calls);
	}

	[Fact]
	public void FreeStarOffersCountWatchedAdsThankAndCloseOnBack()
	{
		EarnFreeStars offers = null;
		SceneManager.sceneLoaded += (scene, mode) =>
		{
			if (scene.name != "Offers") return;
			offers = Make("Offers").AddComponent<EarnFreeStars>();
			offers.congratsPopUp = Make("Congrats", false);
			offers.starsText = Make("Stars").AddComponent<Text>();
		};
		SceneManager.LoadScene("Offers", LoadSceneMode.Additive);
		Host.Frame();
		// Online, one ad counts once. The offline attempt adds nothing and shows one alert.
		offers.ShowAd();
		Assert.Equal(1, offers.numOfAdsWatched);
		Host.internetReachability = NetworkReachability.NotReachable;
		offers.ShowAd();
		Assert.Equal(1, PlayerPrefs.GetInt("numOfAdsWatched"));
		Assert.Single(EtceteraAndroid.alerts);
		offers.ShowThankYou(3);
		Assert.True(offers.congratsPopUp.activeSelf);
		Assert.Equal("You have earned 3 stars!", offers.starsText.text);
		// Escape closes Offers between 0.4 and 0.6 seconds later.
		Host.PressKey(KeyCode.Escape);
		Host.Run(0.4f);
		Assert.True(Loaded("Offers"));
		Host.Run(0.2f);
		Assert.False(Loaded("Offers"));
	}

	static GameObject RateUsScreen(out DynamicRateUs choice, out GameObject stars, out GameObject lambo)
	{
		// Built inactive so both buttons and all three child components are in place when the
		// screen starts.
		GameObject screen = Make("Screen", false);
		choice = screen.AddComponent<DynamicRateUs>();
		choice.rateUsButton = Child(screen, "RateUs", false);
		choice.rateUsButton.AddComponent<RateUsButton>();
		choice.puchaseButton = Child(screen, "Purchase", false);
		stars = Child(screen, "StarsRequired");
		stars.AddComponent<StarsRequired>();
		lambo = Child(screen, "PinkLambo", false);
		lambo.AddComponent<PurchaseButtons>().myType = PurchaseButtons.allPurchasableCars.pinkLambo;
		screen.SetActive(true);
		return screen;
	}

	[Fact]
	public void RateUsShowsOnlineUntilRatedAndThePurchaseButtonOffline()
	{
		DynamicRateUs choice;
		GameObject stars, lambo;
		GameObject screen = RateUsScreen(out choice, out stars, out lambo);
		Host.Frame();
		Host.Frame();
		Assert.True(choice.rateUsButton.activeSelf);
		Assert.False(choice.puchaseButton.activeSelf);
		// Online and not yet rated, the pink Lamborghini button is expected to deactivate itself
		// as soon as it is activated.
		lambo.SetActive(true);
		Assert.False(lambo.activeSelf);

		Object.Destroy(screen);
		// Once "rated" is 1, both the rate button and the stars-required object are hidden.
		PlayerPrefs.SetInt("rated", 1);
		RateUsScreen(out choice, out stars, out lambo);
		Host.Frame();
		Host.Frame();
		Assert.False(choice.rateUsButton.activeSelf);
		Assert.False(stars.activeSelf);

		Host.internetReachability = NetworkReachability.NotReachable;
		RateUsScreen(out choice, out stars, out lambo);
		Host.Frame();
		// Offline, dynamic_rateus is turned off, the purchase button is shown and the Lamborghini
		// button stays active.
		Assert.False(GameConstants.dynamic_rateus);
		Assert.True(choice.puchaseButton.activeSelf);
		lambo.SetActive(true);
		Assert.True(lambo.activeSelf);
	}
}
