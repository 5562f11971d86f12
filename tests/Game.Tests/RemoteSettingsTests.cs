/*
 * Runs RALVENIXDynamic and RALVENIXYoYocaching against a local SettingsServer and checks what they
 * store. Each test starts its own server and its own temporary persistent data folder and points
 * the data link at that server. It edits server.document before building the components, to shape
 * the reply. RunUntil runs real frames until a condition holds, since the requests go over the
 * network, and server.requests lists what was asked for.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Prime31;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Remote settings and promo images, fetched by the game's persistent objects from the settings server
// replacement, which each test runs on a free loopback port.
public class RemoteSettingsTests : GameTest, IDisposable
{
	/// <summary>
	/// One server per test, so the requests counted belong to this test alone.
	/// </summary>
	readonly SettingsServer server = SettingsServer.Start();
	/// <summary>
	/// A fresh folder per test, so promo files cached by one test can't be found by the next.
	/// </summary>
	readonly string folder = Path.Combine(Path.GetTempPath(), "remote-" + Guid.NewGuid());

	public RemoteSettingsTests()
	{
		Host.persistentDataPath = folder;
		RALVENIXGameConstants.dynamicDataLink = server.url;
	}

	void IDisposable.Dispose()
	{
		server.Dispose();
		// Deleted recursively with all cached files, after the server has stopped.
		Directory.Delete(folder, true);
		Dispose();
	}

	static T Build<T>(RawImage promoImage = null) where T : MonoBehaviour
	{
		GameObject go = Make(typeof(T).Name, false);
		T component = go.AddComponent<T>();
		// The promo image goes into the private yoyoImage field by reflection while the object is
		// still inactive, so the component has it when it starts.
		if (promoImage != null) typeof(T).GetField("yoyoImage", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(component, promoImage);
		go.SetActive(true);
		return component;
	}

	// The requests are real: frames run until the game has its answer, for ten seconds at most.
	static void RunUntil(Func<bool> done)
	{
		Stopwatch clock = Stopwatch.StartNew();
		// Polls with 1 ms sleeps and stops after ten seconds; the final assert fails if the
		// condition never held.
		while (!done() && clock.Elapsed.TotalSeconds < 10) { Host.Frame(); Thread.Sleep(1); }
		Assert.True(done());
	}

	[Fact]
	public void TheFirstInstanceDownloadsTheSettingsAndABadValueKeepsTheOldOne()
	{
		// coin_pack_2 becomes a string that can't be read as a number, and the asserts expect 1500
		// to stay while packs 1 and 3 take 600 and 6000.
		server.document = server.document.Replace("\"coin_pack_2\": 1800", "\"coin_pack_2\": \"many\"");
		RALVENIXDynamic first = Build<RALVENIXDynamic>(), second = Build<RALVENIXDynamic>();
		// The test treats the storing of DailyRewardsAlternate as the sign that the reply has been
		// handled.
		RunUntil(() => PlayerPrefs.HasKey("DailyRewardsAlternate"));
		Assert.True(first);
		// The second instance is destroyed, and only one request reaches the server.
		Assert.False(second);
		Assert.Single(server.requests);
		Assert.Equal(45, RALVENIXGameConstants.InterstitialTimer);
		Assert.Equal(new[] { 600, 1500, 6000 }, new[] { RALVENIXGameConstants.CoinPack_1, RALVENIXGameConstants.CoinPack_2, RALVENIXGameConstants.CoinPack_3 });
		Assert.Equal(4500, RALVENIXGameConstants.BMW_i8_coins);
		Assert.Equal(85, RALVENIXGameConstants.ToyotaFcv_Payoff);
		Assert.Equal(8, RALVENIXGameConstants.Grace_plays);
		Assert.Equal(350, RALVENIXGameConstants.Revive_Coins_3);
		Assert.Equal(0, RALVENIXGameConstants.IsInGameBannerOn);
		Assert.Equal(4, PlayerPrefs.GetInt("budget"));
		Assert.Equal(2, PlayerPrefs.GetInt("essential"));
		Assert.Equal(new[] { 2, 0, 1 }, PlayerPrefsX.GetIntArray("GetintermScreenComboUpsellOrder"));
		// The reply also credits 100 coins to the balance.
		Assert.Equal(100, P31Prefs.getInt(RALVENIXGameConstants.KEY_COINBALANCE, 0));
	}

	[Fact]
	public void AReplyWithoutExtrasStillStoresThePrizes()
	{
		// Renaming extras leaves that block out of the reply; the interstitial timer still takes
		// 45, while CoinPack_1 keeps its default of 500.
		server.document = server.document.Replace("\"extras\":", "\"unused\":");
		Build<RALVENIXDynamic>();
		RunUntil(() => PlayerPrefs.HasKey("DailyRewardsAlternate"));
		Assert.Equal(45, RALVENIXGameConstants.InterstitialTimer);
		Assert.Equal(500, RALVENIXGameConstants.CoinPack_1);
	}

	[Fact]
	public void ATextVersionReadsOnACommaLocaleAndEveryGarageOrderEntryIsStored()
	{
		// latest_version arrives as the text "1.6", and the garage order gains a fourth entry,
		// car3 = 3.
		server.document = server.document.Replace("\"latest_version\": 1.6", "\"latest_version\": \"1.6\"").Replace("\"car2\": 0", "\"car2\": 0, \"car3\": 3");
		RALVENIXGameConstants.intermScreenGarageCarOrder = new int[4];
		CultureInfo culture = CultureInfo.CurrentCulture;
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		// Under de-DE the comma is the decimal mark, so reading the text must not depend on the
		// current culture; finally puts the culture back even if the build or the wait throws.
		try
		{
			Build<RALVENIXDynamic>();
			RunUntil(() => PlayerPrefs.HasKey("DailyRewardsAlternate"));
		}
		finally { CultureInfo.CurrentCulture = culture; }
		Assert.Equal(1.6f, RALVENIXGameConstants.latest_version);
		// With a four-slot array, all four entries are stored: 1, 2, 0, 3.
		Assert.Equal(new[] { 1, 2, 0, 3 }, PlayerPrefsX.GetIntArray("GetintermScreenGarageCarOrder"));
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void OfflineOrOnAServerErrorTheDefaultsStay(bool offline)
	{
		// A link to a path the server doesn't serve gives a 404 to each of the two components.
		if (offline) Host.internetReachability = NetworkReachability.NotReachable;
		else RALVENIXGameConstants.dynamicDataLink = server.url + "missing";
		Build<RALVENIXDynamic>();
		Build<RALVENIXYoYocaching>();
		// Offline there is nothing to wait for, so a second of frames runs; with the bad link, the
		// wait ends at two 404 lines.
		if (offline) Host.Run(1f);
		else RunUntil(() => Host.output.Count(line => line.StartsWith("404")) == 2);
		Assert.Equal(offline ? 0 : 2, server.requests.Count);
		// The defaults stay: timer 30, first pack 500, grace 5, no budget key, no coins and no
		// promo loaded.
		Assert.Equal(30, RALVENIXGameConstants.InterstitialTimer);
		Assert.Equal(500, RALVENIXGameConstants.CoinPack_1);
		Assert.Equal(5, RALVENIXGameConstants.Grace_plays);
		Assert.False(PlayerPrefs.HasKey("budget"));
		Assert.Equal(0, P31Prefs.getInt(RALVENIXGameConstants.KEY_COINBALANCE, 0));
		Assert.False(RALVENIXYoYocaching.yoyoLoaded);
	}

	[Fact]
	public void PromosAreCachedAndShownInTurn()
	{
		RawImage image = Make("Promo").AddComponent<RawImage>();
		RALVENIXYoYocaching yoyo = Build<RALVENIXYoYocaching>(image);
		// The url of promo 1 is stored once its download has finished.
		RunUntil(() => PlayerPrefs.HasKey("yoyo_image_url1"));
		Assert.True(RALVENIXYoYocaching.yoyoLoaded);
		Assert.Equal(2, PlayerPrefs.GetInt("yoyoCount"));
		Assert.Equal(server.url + "?promo=2", PlayerPrefs.GetString("yoyo_click_url1"));
		byte[] png = File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "SettingsServer", "promo.png"));
		// The cached file yoyoImg_1.yoyo holds exactly the bytes of the served image.
		Assert.Equal(png, File.ReadAllBytes(Path.Combine(folder, "yoyoImg_1.yoyo")));
		yoyo.showYoYo();
		Assert.Equal(1, image.texture.width);
		// Each call advances currentyoyocount: 1, then 2, then back to 1 past the last of the two
		// promos.
		Assert.Equal(1, PlayerPrefs.GetInt("currentyoyocount"));
		yoyo.showYoYo();
		Assert.Equal(2, PlayerPrefs.GetInt("currentyoyocount"));
		yoyo.showYoYo(); // past the last promo: back to the first
		Assert.Equal(1, PlayerPrefs.GetInt("currentyoyocount"));
	}

	[Fact]
	public void APromoWhoseImageFailedToDownloadIsPassedOver()
	{
		// The second promo now points at an image the server doesn't have, so its download fails.
		server.document = server.document.Replace("promo.png?promo=2", "missing.png");
		RawImage image = Make("Promo").AddComponent<RawImage>();
		RALVENIXYoYocaching yoyo = Build<RALVENIXYoYocaching>(image);
		RunUntil(() => Printed("www_yoyoImage error"));
		yoyo.showYoYo();
		yoyo.showYoYo();
		// After two calls the counter reads 2, and the shown texture is still one pixel wide.
		Assert.Equal(2, PlayerPrefs.GetInt("currentyoyocount"));
		Assert.Equal(1, image.texture.width);
	}

	[Fact]
	public void AfterASceneLoadOnlyAChangedPromoIsFetched()
	{
		Build<RALVENIXYoYocaching>();
		RunUntil(() => PlayerPrefs.HasKey("yoyo_image_url1"));
		// Only promo 2's link changes before the scene load.
		server.document = server.document.Replace("promo.png?promo=2", "promo.png?promo=3");
		SceneManager.LoadScene("LevelSelect");
		RunUntil(() => PlayerPrefs.GetString("yoyo_image_url1").EndsWith("promo=3"));
		// Across both loads promo 1 was fetched only once, promo 3 was fetched, and the line No
		// new YOYO available was printed.
		Assert.Single(server.requests, "/promo.png?promo=1");
		Assert.Contains("/promo.png?promo=3", server.requests);
		Assert.True(Printed("No new YOYO available"));
	}
}
