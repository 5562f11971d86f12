using System.Linq;
using Prime31;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The store's prices and purchases, the free-stars offers, and the rate-us and purchase buttons.
public class StoreTests : GameTest
{
	[Fact]
	public void StorePricesAndRestoredOffersArriveWhenBillingStarts()
	{
		IAP.products.Add(new IAPProduct { productId = RALVENIXGameConstants.IAP_PACK_1, price = "0.99" });
		IAP.products.Add(new IAPProduct { productId = RALVENIXGameConstants.IAP_BMWi8, price = "2.99" });
		IAP.androidPurchasedItems.Add(new GooglePurchase { productId = RALVENIXGameConstants.IAP_Combo_MegaPack });
		Program.BuildPersistentObjects();
		Host.Frame();
		Assert.Equal("0.99", RALVENIXGameConstants.CoinPack1_IAP);
		Assert.Equal("2.99", RALVENIXGameConstants.BMW_i8_IAP);
		Assert.Equal("", RALVENIXGameConstants.CoinPack2_IAP);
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
		offers.ShowAd();
		Assert.Equal(1, offers.numOfAdsWatched);
		Host.internetReachability = NetworkReachability.NotReachable;
		offers.ShowAd();
		Assert.Equal(1, PlayerPrefs.GetInt("numOfAdsWatched"));
		Assert.Single(EtceteraAndroid.alerts);
		offers.ShowThankYou(3);
		Assert.True(offers.congratsPopUp.activeSelf);
		Assert.Equal("You have earned 3 stars!", offers.starsText.text);
		Host.PressKey(KeyCode.Escape);
		Host.Run(0.4f);
		Assert.True(SceneManager.GetSceneByName("Offers").isLoaded);
		Host.Run(0.2f);
		Assert.False(SceneManager.GetSceneByName("Offers").isLoaded);
	}

	static GameObject RateUsScreen(out DynamicRateUs choice, out GameObject stars, out GameObject lambo)
	{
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
		lambo.SetActive(true);
		Assert.False(lambo.activeSelf);

		Object.Destroy(screen);
		PlayerPrefs.SetInt("rated", 1);
		RateUsScreen(out choice, out stars, out lambo);
		Host.Frame();
		Host.Frame();
		Assert.False(choice.rateUsButton.activeSelf);
		Assert.False(stars.activeSelf);

		Host.internetReachability = NetworkReachability.NotReachable;
		RateUsScreen(out choice, out stars, out lambo);
		Host.Frame();
		Assert.False(GameConstants.dynamic_rateus);
		Assert.True(choice.puchaseButton.activeSelf);
		lambo.SetActive(true);
		Assert.True(lambo.activeSelf);
	}
}
