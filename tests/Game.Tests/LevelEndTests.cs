/*
 * Checks the screens that follow a level. The constructor's sceneLoaded handler records every load
 * in loads, with additive loads marked " +". It also catches each screen as its scene loads,
 * adding what the scene lacks: a Button on GameOver's next button, disabled Animators on blueprint
 * slots and a LoadingScene object. Tests build a level through BuildLevel, end it with End or load
 * a popup scene, press handlers and compare loads, texts, flags and prefs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Prime31;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The level's end: the results screen (GameOver) and its buttons, the level end screen, the new car popup
// and the blueprint info screen, each built as its scene holds it when the game loads that scene.
public class LevelEndTests : LevelTest
{
	/// <summary>
	/// Tests clear this just before the press whose loads they compare, so only the loads from that
	/// press remain.
	/// </summary>
	readonly List<string> loads = new List<string>();
	GameOver results;
	NewCarUnlocked popup;
	InfoScreenManager info;

	public LevelEndTests()
	{
		SceneManager.sceneLoaded += (scene, mode) =>
		{
			loads.Add(scene.name + (mode == LoadSceneMode.Additive ? " +" : ""));
			// The screen fields are replaced on every load of their scene, so they point at the
			// newest screen.
			if (scene.name == "GameOver") (results = Screen<GameOver>()).nextButton.AddComponent<Button>();
			if (scene.name == "CarUnlocked") popup = Screen<NewCarUnlocked>();
			// The Animators start disabled so a test can check that the info screen enables the
			// one on the newly lit blueprint.
			if (scene.name == "InfoScreen") foreach (Image slot in (info = Screen<InfoScreenManager>()).bluePrints) slot.gameObject.AddComponent<Animator>().enabled = false;
			if (scene.name == "Loading") Make("Loading").AddComponent<LoadingScene>();
		};
	}

	// The rules end the level: GameOver loads and its screen starts.
	void End(GameManager.AllGameStates result)
	{
		gm.currentGameState = result;
		Host.Frame();
		Host.Frame();
	}

	[Fact]
	public void BackKeyOnTheResultsClosesTheFeedbackThenTheNoInternetPopupThenDoesNothing()
	{
		BuildLevel(5);
		End(GameManager.AllGameStates.GAMELOSE);
		results.FeedbackPanel.AddComponent<FeedbackScript>();
		results.FeedbackPanel.SetActive(false);
		results.FeedbackButton();
		results.noInternetPopup.SetActive(true);
		for (int press = 0; press < 3; press++)
		{
			// Before the first press both panels are open. The first press closes the feedback
			// panel, the second the no-internet popup, and the third changes nothing.
			Assert.Equal(press < 1, results.FeedbackPanel.activeSelf);
			Assert.Equal(press < 2, results.noInternetPopup.activeSelf);
			Host.PressKey(KeyCode.Escape);
			Host.Frame();
		}
		// The extra frame gives any load a chance to happen before the scene is checked.
		Host.Frame();
		Assert.Equal("GameOver", ActiveScene);
	}

	[Fact]
	public void ResultsShowTheStarsAndCoinsOrTheFailureTheChallengePanelsAndTheCachedPromo()
	{
		// The promo image is cached as yoyoImg_0.yoyo in a temporary persistent folder, along with
		// a count of 1 and a click URL. The folder is deleted at the end.
		string folder = Path.Combine(Path.GetTempPath(), "results-" + Guid.NewGuid());
		Host.persistentDataPath = folder;
		File.Copy(Path.Combine(AppContext.BaseDirectory, "Resources", "1.png"), Path.Combine(folder, "yoyoImg_0.yoyo"));
		PlayerPrefs.SetInt("yoyoCount", 1);
		PlayerPrefs.SetString("yoyo_click_url0", "https://promo.example/");
		RALVENIXYoYocaching.yoyoLoaded = true;
		PlayerPrefs.SetInt(RALVENIXGameConstants.KEY_GAMEPLAYCOUNT, 9);
		RALVENIXGameConstants.NoAdsPurchased = true;
		BuildLevel(5);
		Crash("Obstacle");
		End(GameManager.AllGameStates.GAMEWIN);
		Assert.Equal("LEVEL CLEARED!", results.LevelStatusText.text);
		// A win on level 5 after one obstacle crash lights two of the three stars.
		Assert.Equal(new[] { results.StarON, results.StarON, results.StarOff }, results.star.Take(3).Select(star => star.GetComponent<Image>().sprite));
		// A bonus of 20 plus a reward of 10 gives 30, all added to a balance starting at zero.
		Assert.Equal(new[] { "20", "10", "30" }, new[] { results.LevelBonusText.text, results.LevelRewardText.text, results.TotalCoinText.text });
		Assert.Equal(30, ScoreManager.GetCoinBalance());
		Assert.True(results.nextButton.GetComponent<Button>().interactable && results.ComboButton.activeSelf);
		Assert.False(results.noAdsButton.activeSelf);
		// The stored play count of 9 becomes 10, and the rich event reports that number.
		Assert.Equal(10, RALVENIXGameConstants.GamePlayCounter);
		Assert.True(Printed("Rich Event: GPlays - 10"));
		// The promo texture is the 1.png copied in above, which is 1 pixel wide.
		Assert.Equal(1, results.yoyoRawImage.texture.width);
		results.Yoyo();
		Assert.True(Printed("OpenURL: https://promo.example/"));

		BuildLevel(6);
		End(GameManager.AllGameStates.GAMELOSE);
		Assert.Equal("OH NO, TOO MUCH DAMAGE!", results.LevelStatusText.text);
		// A loss hides the totals, the double-coin button and the stars, and disables Next. The
		// status text depends on what was hit.
		Assert.False(results.levelTotal.activeSelf || results.doubleCoinButton.activeSelf || results.star[0].activeSelf);
		Assert.False(results.nextButton.GetComponent<Button>().interactable);
		BuildLevel(6);
		Crash("Pedestrian");
		End(GameManager.AllGameStates.GAMELOSE);
		Assert.Equal("OUCH!\n YOU HIT A PEDESTRIAN.", results.LevelStatusText.text);

		RALVENIXGameConstants.gameModePF = GameModePF.CHALLENGE;
		BuildLevel(6);
		End(GameManager.AllGameStates.GAMEWIN);
		Assert.True(results.challengePanel.activeSelf && results.ChallengeBonus.activeSelf);
		Assert.False(results.cityDrivingPanel.activeSelf);
		Assert.Equal(new[] { "CHALLENGE CLEARED!", "30" }, new[] { results.ChallengeStatusText.text, results.ChallengeBonusText.text });
		Directory.Delete(folder, true);
	}

	[Fact]
	public void ResultsButtonsOpenTheirScenesAndNextNeedsTheInternetPastTheGracePlays()
	{
		// From level 50, Next offline only shows the no-internet popup. Online it loads
		// ChapterSelect rather than another level.
		BuildLevel(50);
		End(GameManager.AllGameStates.GAMEWIN);
		Host.internetReachability = NetworkReachability.NotReachable;
		results.OpenNextLevel();
		Assert.True(results.noInternetPopup.activeSelf);
		Host.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		loads.Clear();
		results.OpenNextLevel();
		Host.Frame();
		Assert.Equal(new[] { "ChapterSelect" }, loads);

		BuildLevel(5);
		End(GameManager.AllGameStates.GAMEWIN);
		// Each row pairs a press with the loads it should cause. Next from Level_1_5, for example,
		// loads Loading additively, then roadsigns alone, then Level_1_6 additively.
		var buttons = new (Action<GameOver> press, string scenes)[]
		{
			(screen => screen.Replay(), "roadsigns,Level_1_5 +"),
			(screen => screen.OpenNextLevel(), "Loading +,roadsigns,Level_1_6 +"),
			(screen => screen.OpenLevelSelect(), "LevelSelect"),
			(screen => screen.Garage(), "Garage"),
			(screen => { screen.OpenStore(); screen.OpenSettings(); screen.DailyRewardButton(); }, "Store +,Settings +,DailyReward +"),
			(screen => screen.OpenChapterSelect(), "ChapterSelect"),
			(screen => screen.OpenFreeDrive(), "Loading +,roadsigns,FreeDriveCity2 +,HUD +"),
			(screen => screen.OpenBluePrintsDriving(), "Loading +,roadsigns_New,FreeDriveCity1 +,HUD +"),
		};
		foreach (var button in buttons)
		{
			// Every press starts from a freshly loaded GameOver. The 0.1-second run lets it start,
			// and loads is cleared after it so the GameOver load is not counted.
			SceneManager.LoadScene("GameOver");
			Host.Run(0.1f);
			loads.Clear();
			button.press(results);
			Host.Run(0.2f);
			Assert.Equal(button.scenes, string.Join(",", loads));
		}
		// These flags and the chapter name are what the presses above leave behind.
		Assert.True(RALVENIXGameConstants.GarageFromLevelEnd && RALVENIXGameConstants.isRewardFromStore);
		Assert.Equal("Secret Code", PlayerPrefs.GetString("ChapterName"));
	}

	[Fact]
	public void DoubleCoinsNeedsAVideoAndPaysOnceWhileOffersStayUnpaidAndRatingOpensTheStore()
	{
		BuildLevel(5);
		End(GameManager.AllGameStates.GAMEWIN);
		// The press before a video is ready only alerts. The first press after it pays double once
		// and hides the button; the next press alerts again, giving two alerts.
		results.DoubleYourCoins();
		IronSource.Agent.videoReady = true;
		results.DoubleYourCoins();
		results.DoubleYourCoins();
		Assert.Equal(new[] { "80", "60", "20" }, new[] { results.TotalCoinText.text, results.LevelBonusText.text, results.LevelRewardText.text });
		Assert.Equal(80, ScoreManager.GetCoinBalance());
		// The double-coin count is kept per level, here for Level_1_5.
		Assert.Equal(1, PlayerPrefs.GetInt(RALVENIXGameConstants.KEY_DOUBLECOINVIDEOCOUNT + "Level_1_5"));
		Assert.False(results.doubleCoinButton.activeSelf);
		Assert.Equal(2, EtceteraAndroid.alerts.Count(alert => alert.StartsWith("No Video Available.")));

		// IAP.paymentApproved is not set, so neither offer changes flags, unlocks catalogue car 1
		// or hides its button.
		results.IAP_NoAds();
		results.IAP_Combo();
		Assert.False(RALVENIXGameConstants.NoAdsPurchased || RALVENIXGameConstants.ComboPurchased || CarProperties._instance.Cars[1]._IsCarUnlocked);
		Assert.True(results.noAdsButton.activeSelf && results.ComboButton.activeSelf);
		results.FeedbackButton();
		results.RateUs();
		Assert.True(results.FeedbackPanel.activeSelf);
		Assert.True(Printed("OpenURL: " + RALVENIXGameConstants.RateUsLink));
		results.RateUsPanel.SetActive(true);
		// Later closes the rating panel without marking it done. Now closes it, sets RateUsDone
		// and stores rated as 1.
		results.RateUsLater();
		Assert.False(results.RateUsPanel.activeSelf || RALVENIXGameConstants.RateUsDone);
		results.RateUsPanel.SetActive(true);
		results.RateUsNow();
		Assert.False(results.RateUsPanel.activeSelf);
		Assert.True(RALVENIXGameConstants.RateUsDone);
		Assert.Equal(1, PlayerPrefs.GetInt("rated"));
	}

	[Fact]
	public void LevelEndShowsTheResultOnceThenHomeOrBackLoadsTheFirstSceneWithTheGarage()
	{
		BuildLevel(5);
		End(GameManager.AllGameStates.GAMEWIN);
		// The first LevelEnd after a win shows the win screen and clears GameData.levelWon, so the
		// next LevelEnd shows the lose screen.
		LevelEnd end = Screen<LevelEnd>();
		Host.Frame();
		Assert.True(end.winScreen.activeSelf && end.rateus.activeSelf && UIManager.IsEscapePause);
		Assert.False(end.loseScreen.activeSelf || GameData.levelWon);
		end = Screen<LevelEnd>();
		Host.Frame();
		Assert.True(end.loseScreen.activeSelf);
		loads.Clear();
		// Home loads Intro and then adds Garage. It records fromScreen as city and stores
		// DirectToChapter as 100.
		end.Home();
		Host.Frame();
		Assert.Equal(new[] { "Intro", "Garage +" }, loads);
		Assert.Equal("city", GameConstants.fromScreen);
		Assert.Equal(100, PlayerPrefs.GetInt("DirectToChapter"));

		Screen<LevelEnd>();
		gm.isFreeMode = true;
		// Escape in free mode makes the same two loads, but records free as fromScreen and
		// switches the current mode to Free.
		Host.PressKey(KeyCode.Escape);
		Host.Frame();
		Assert.Equal(new[] { "Intro", "Garage +", "Intro", "Garage +" }, loads);
		Assert.Equal("free", GameConstants.fromScreen);
		Assert.Equal(GameConstants.Modes.Free, GameConstants.constants.currentMode);
	}

	[Fact]
	public void NewCarPopupShowsTheCarAndPriceThenTryNowBuysItForTheNextLevelAndOkGoesOn()
	{
		P31Prefs.setInt(RALVENIXGameConstants.KEY_COINBALANCE, 6000);
		BuildLevel(10);
		// Popup number 4 selects the third character image. The blip car's unlock price is shown
		// in the coins text.
		RALVENIXGameConstants.CarUnlockPopUpNumber = 4;
		RALVENIXGameConstants.blipCarName = "Ferrari512SM";
		SceneManager.LoadScene("CarUnlocked", LoadSceneMode.Additive);
		Host.Frame();
		Host.Frame();
		Assert.Equal("Ferrari512SM(Clone)", popup.unlockedCarImage.sprite.name);
		Assert.Equal("UNLOCK IT FOR 5000 COINS.", popup.coins.text);
		Assert.Same(popup.characterImages[2], popup.notificationImage.sprite);
		Assert.True(popup.popup1.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		loads.Clear();
		// TryNow pays 6000 - 5000 = 1000 left, unlocks and selects catalogue car 4, and loads the
		// level after 10, Level_1_11, through Loading.
		popup.TryNow();
		Host.Run(0.3f);
		Assert.Equal(1000, ScoreManager.GetCoinBalance());
		Assert.True(P31Prefs.getBool("CarIsUnlock_Ferrari512SM") && CarProperties._instance.Cars[4]._IsCarUnlocked);
		Assert.Equal("Ferrari512SM", RALVENIXGameConstants.CurrentCar);
		Assert.Equal(2, Profile.CarsOwned);
		Assert.Equal(new[] { "Loading +", "roadsigns", "Level_1_11 +" }, loads);

		SceneManager.LoadScene("CarUnlocked", LoadSceneMode.Additive);
		Host.Frame();
		Screen<LevelEnd>();
		Host.Frame();
		loads.Clear();
		// OK then Home restores time scale 1, sets the car blip, clears DirectToChapter, and goes
		// through InterimScreen to Intro and the added Garage.
		popup.OK();
		popup.Home();
		Host.Frame();
		Assert.Equal(1f, Time.timeScale);
		Assert.True(RALVENIXGameConstants.CarUnlockBlip);
		Assert.False(PlayerPrefs.HasKey("DirectToChapter"));
		Assert.Equal(new[] { "InterimScreen", "Intro", "Garage +" }, loads);
	}

	[Fact]
	public void BlueprintInfoScreenLightsTheNewBlueprintsAndTheUnlockedCarCanBeTriedInPlace()
	{
		// Five BMW_i8 blueprints are already counted. The zone named with 6 brings the count to
		// six, one short of the seven needed, so the info screen opens and pauses time.
		RALVENIXGameConstants.Collected_BMW_i8_bluePrints = 5;
		PlayerPrefs.SetString("BMW0", "yes");
		BuildLevel(5);
		Crash("Obstacle");
		RALVENIXGameConstants.gameModePF = GameModePF.BLUEPRINTS_DRIVING;
		gm.carsContainer = Make("Cars").transform;
		// The prefab gets VehicleControl and a Cars health of 4. The later swap reads both, so the
		// spawned car becomes gm.myCar with 4 as both max and current damage.
		Resources.Load<GameObject>("CarsPrefab/BMW_i8").AddComponent<VehicleControl>().gameObject.AddComponent<Cars>().health = 4;
		Child(Make("BMWi8_BluePrint 6"), "Zone").AddComponent<ParkCheck>().SendMessage("OnTriggerEnter", carCollider);
		Host.Frame();
		Host.Frame();
		Assert.Equal("1 MORE BLUEPRINT REQUIRED TO UNLOCK THIS CAR", info.bluePrintsDisplayText.text);
		Assert.Equal(new[] { info.bluePrintOn, info.bluePrintOff }, new[] { info.bluePrints[0].sprite, info.bluePrints[5].sprite });
		// Slot 5 is off at first. After a second it lights and its Animator is enabled.
		Host.Run(1f);
		Assert.Same(info.bluePrintOn, info.bluePrints[5].sprite);
		Assert.True(info.bluePrints[5].GetComponent<Animator>().enabled);
		Assert.Equal(0f, Time.timeScale);
		// Leaving the info screen restores time scale 1 and the INGAME state at once. The screen
		// is unloaded within 0.2 seconds.
		info.GotoInterimScreen();
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(GameManager.AllGameStates.INGAME, gm.currentGameState);
		Host.Run(0.2f);
		Assert.False(Loaded("InfoScreen"));

		Vector3 place = car.transform.position;
		// The seventh blueprint unlocks the car. Its popup shows no price, and TryNow swaps it in
		// under carsContainer, 0.55 above the old car's position, without leaving the level.
		Child(Make("BMWi8_BluePrint 7"), "Zone").AddComponent<ParkCheck>().SendMessage("OnTriggerEnter", carCollider);
		Host.Frame();
		Host.Frame();
		Assert.Equal("BMW_i8(Clone)", popup.unlockedCarImage.sprite.name);
		Assert.Equal("", popup.coins.text);
		popup.TryNow();
		Assert.Equal("BMW_i8(Clone)", gm.temp.name);
		Assert.Same(gm.carsContainer, gm.temp.transform.parent);
		Assert.Equal(place + new Vector3(0, 0.55f, 0), gm.temp.transform.position);
		Assert.Same(gm.temp.GetComponent<VehicleControl>(), gm.myCar);
		Assert.Equal(new[] { 4, 4 }, new[] { gm.maxDamage, gm.currentDamage });
		Assert.Equal("BMW_i8", RALVENIXGameConstants.CurrentCar);
		Assert.Equal(2, Profile.CarsOwned);
		Assert.Equal(GameManager.AllGameStates.INGAME, gm.currentGameState);
		Assert.False(Loaded("CarUnlocked"));
	}

	[Fact]
	public void ChapterInfoScreenDrivesToThePortalOrGoesToTheInterimScreen()
	{
		BuildLevel(34);
		// DetectCity needs a letters panel, and the ChangeCity object becomes the parking spot
		// that DriveButton targets.
		DetectCity.instance.lettersPanel = Make("Letters");
		GameObject portal = Make("ChangeCity");
		SceneManager.LoadScene("InfoScreen", LoadSceneMode.Additive);
		Host.Frame();
		Host.Frame();
		Assert.True(info.chapterUnlockPanel.activeSelf);
		// Drive sets the portal as the parking spot and turns on driving, the tunnel flag and the
		// minimap canvas. It also hides the letters panel and closes the info screen.
		info.DriveButton();
		Assert.Same(portal, gm.currentParkingspot);
		Assert.True(gm.Drive && RALVENIXGameConstants.ComingFromTunnel && cam.miniMapObject.transform.GetChild(1).GetComponent<Canvas>().enabled);
		Assert.False(DetectCity.instance.lettersPanel.activeSelf || Loaded("InfoScreen"));

		SceneManager.LoadScene("InfoScreen", LoadSceneMode.Additive);
		Host.Frame();
		loads.Clear();
		// On a second load of the screen, GotoInterimScreen loads InterimScreen alone.
		info.GotoInterimScreen();
		Host.Frame();
		Assert.Equal(new[] { "InterimScreen" }, loads);
	}
}
