/*
 * Checks the intro's startup and its buttons. Boot builds the intro through Program, runs one
 * frame and returns the Intro component. Effects are then read from the test doubles:
 * GoogleAnalyticsV4 hits, MoPub calls, EtceteraAndroid alerts and printed log lines. Host settings
 * such as reachability and screen size are set before Boot, so startup sees them.
 */
using System.IO;
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

// The Intro screen as the start builds it.
public class IntroTests : GameTest
{
	/// <summary>
	/// One frame lets the intro's startup run before the caller asserts.
	/// </summary>
	static Intro Boot()
	{
		Program.BuildIntro();
		Host.Frame();
		return Object.FindObjectOfType<Intro>();
	}

	[Fact]
	public void BootLogsAnalyticsAndTheSignInOutcome()
	{
		Boot();
		// Only the prefix of the install-day hit is fixed, so it is matched with StartsWith.
		Assert.Contains(GoogleAnalyticsV4.instance.hits, h => h.StartsWith("event Install Day / Day / "));
		Assert.Contains("event Start Game / Tapped", GoogleAnalyticsV4.instance.hits);
		Assert.Contains("event Internet ON / Tapped", GoogleAnalyticsV4.instance.hits);
		Assert.True(Printed("sign-in failed"));
		Assert.True(RALVENIXGameConstants.HasBeenAskedToLogin);
		Assert.Empty(MoPub.calls);
		Assert.False(RALVENIXGameConstants.NoAdsPurchased);
	}

	[Fact]
	public void OfflineBootLogsInternetOffAndDoesNotTrySignIn()
	{
		// Reachability is set before Boot, so startup logs Internet OFF and never reaches the
		// authenticate call.
		Host.internetReachability = NetworkReachability.NotReachable;
		Boot();
		Assert.Contains("event Internet OFF / Tapped", GoogleAnalyticsV4.instance.hits);
		Assert.False(Printed("PlayGameServices: authenticate"));
	}

	[Theory]
	[InlineData(RALVENIXGameConstants.IAP_NoAds, false)]
	[InlineData(RALVENIXGameConstants.IAP_Combo_MegaPack, true)]
	public void PurchasedItemsRemoveTheBanners(string productId, bool combo)
	{
		// Either product, recorded as purchased before Boot, removes the ads. Only the combo id
		// also sets ComboPurchased.
		IAP.androidPurchasedItems.Add(new GooglePurchase { productId = productId, purchaseState = GooglePurchase.GooglePurchaseState.Purchased });
		Boot();
		Assert.True(RALVENIXGameConstants.NoAdsPurchased);
		Assert.Equal(combo, RALVENIXGameConstants.ComboPurchased);
		// Intro and the cars catalogue (CarProperties) each destroy them on start.
		Assert.Equal(new[] { "destroy banner_phone", "destroy exit_ad_phone" }, MoPub.calls.Distinct());
	}

	[Fact]
	public void TabletPlacesTheDriveNowTextHigher()
	{
		Host.SetScreen(2048, 1536, 264);
		Assert.Equal(116f, Boot().driveNowText.anchoredPosition.y);
	}

	[Fact]
	public void ContinueShowsTheIntroPanelFirstThenLoadsChapterSelect()
	{
		// The first TapToContinue only opens the intro panel and sets gamefirstupdate to 1 while
		// staying in Intro. The second loads ChapterSelect.
		Intro intro = Boot();
		Program.Click("TapToContinue");
		Host.Frame();
		Assert.True(intro.gameItroPanel.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("gamefirstupdate"));
		Assert.Equal("Intro", ActiveScene);
		Program.Click("TapToContinue");
		Host.Frame();
		Assert.Equal("ChapterSelect", ActiveScene);
		Assert.Equal(GameStates.CHAPTER_SELECT, RALVENIXGameConstants.gameState);
		Assert.True(LevelDataManager.instance != null);
	}

	[Theory]
	[InlineData("CharacterSelectContinue")]
	[InlineData("GotoLevelSelect")]
	public void IntroPanelButtonsLoadChapterSelect(string button)
	{
		Boot();
		Program.Click("TapToContinue");
		Host.Frame();
		Program.Click(button);
		Host.Frame();
		Assert.Equal("ChapterSelect", ActiveScene);
	}

	[Fact]
	public void BackKeyOpensAndClosesTheExitPopupWithItsBanner()
	{
		Intro intro = Boot();
		// The first Escape opens the exit popup and creates the exit banner at the top centre. The
		// second closes the popup and destroys that banner as the next MoPub call.
		Host.PressKey(KeyCode.Escape);
		Host.Frame();
		Assert.True(intro.exitGamePanel.activeSelf);
		Assert.True(RALVENIXGameConstants.isExitGamePopupActive);
		Assert.Equal(new[] { "create exit_ad_phone TopCenter" }, MoPub.calls);
		Host.PressKey(KeyCode.Escape);
		Host.Frame();
		Assert.False(intro.exitGamePanel.activeSelf);
		Assert.Equal("destroy exit_ad_phone", MoPub.calls[1]);
	}

	[Fact]
	public void BackKeyHidesTheCharacterSelectAndMakesNoBannerWhenAdsAreRemoved()
	{
		Intro intro = Boot();
		// NoAdsPurchased is set after Boot, so startup runs as usual but the exit popup creates no
		// banner.
		RALVENIXGameConstants.NoAdsPurchased = true;
		Program.Click("TapToContinue");
		Host.PressKey(KeyCode.Escape);
		Host.Frame();
		Assert.True(intro.exitGamePanel.activeSelf);
		Assert.False(intro.CharacterSelectPanel.activeInHierarchy);
		Assert.Empty(MoPub.calls);
	}

	[Fact]
	public void ExitPopupNoClosesItAndYesQuits()
	{
		Intro intro = Boot();
		Host.PressKey(KeyCode.Escape);
		Host.Frame();
		Program.Click("ExitGameNo");
		Assert.False(intro.exitGamePanel.activeSelf);
		Assert.Equal("destroy exit_ad_phone", MoPub.calls[1]);
		Host.PressKey(KeyCode.Escape);
		Host.Frame();
		Program.Click("ExitGameYes");
		Assert.True(Host.quit);
	}

	[Fact]
	public void ExitAdOpensTheStoreOnlineAndAlertsOffline()
	{
		Intro intro = Boot();
		// Online, the exit ad opens the store page. Offline, it only shows the no-internet alert.
		intro.StaticExitAd();
		Assert.True(Printed("OpenURL: https://play.google.com/store/apps/details?id=com.example.drivingacademy"));
		Host.internetReachability = NetworkReachability.NotReachable;
		intro.StaticExitAd();
		Assert.Equal(new[] { "NO INTERNET CONNECTION. | YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER. | OK" }, EtceteraAndroid.alerts);
	}
}
