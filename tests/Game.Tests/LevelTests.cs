/*
 * Drives the level select screen, the level buttons and the persistent LevelDataManager, then
 * checks which scenes load and what the game constants hold. Each test records every scene load in
 * loads, with " +" marking an additive load, so the order in which scenes arrive can be compared
 * as a whole. OpenLevelSelect builds the screen inactive and wired, then activates it and runs one
 * frame. UnlockUpTo writes the unlock keys that the screen and buttons read. Timed loads are
 * checked after Host.Run advances the clock.
 */
using System.Collections.Generic;
using Prime31;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Level select, its level buttons, and level loading.
public class LevelTests : GameTest
{
	/// <summary>
	/// Scene names in load order; an additive load gets " +" appended, so "Level_1_3 +" and
	/// "roadsigns" tell the two modes apart.
	/// </summary>
	readonly List<string> loads = new List<string>();

	public LevelTests()
	{
		Program.BuildPersistentObjects();
		// Subscribed after BuildPersistentObjects, so only loads that follow it are recorded.
		SceneManager.sceneLoaded += (scene, mode) => loads.Add(scene.name + (mode == LoadSceneMode.Additive ? " +" : ""));
	}

	// The LevelSelect scene's screen, wired as the inspector would, then activated.
	internal static LevelSelect OpenLevelSelect()
	{
		// The root stays inactive while its fields are wired, so LevelSelect starts with every
		// reference set.
		GameObject root = Make("LevelSelect", false);
		LevelSelect select = root.AddComponent<LevelSelect>();
		root.AddComponent<LeanSwipeDirection4>();
		select.nextButton = Child(root, "Next");
		select.previousButton = Child(root, "Previous");
		select.coinBalance = Child(root, "Coins").AddComponent<Text>();
		select.CarUnlockBlip = Child(root, "Blip");
		select.CarOnGarageBtn = Child(root, "Garage").AddComponent<Image>();
		select.noInternetPopup = Child(root, "NoInternet", false);
		select.noInternetText = Child(select.noInternetPopup, "Text").AddComponent<Text>();
		select.levelSelectContainer = Child(root, "Container").AddComponent<RectTransform>();
		// Activation and one frame run the screen's startup, which the tests then inspect.
		root.SetActive(true);
		Host.Frame();
		return select;
	}

	static void UnlockUpTo(int level)
	{
		// Starts at 2, so level 1 never gets a key and UnlockUpTo(1) writes nothing;
		// UnlockUpTo(12) writes eleven keys, LevelUnlocked_2 to LevelUnlocked_12.
		for (int i = 2; i <= level; i++) PlayerPrefs.SetInt("LevelUnlocked_" + i, 1);
	}

	[Fact]
	public void OpeningShowsBalanceAddsDailyRewardAndClosesPause()
	{
		P31Prefs.setInt(RALVENIXGameConstants.KEY_COINBALANCE, 250);
		// Pause is loaded additively and time is frozen, so the test can see that opening level
		// select unloads Pause and restores normal time.
		SceneManager.LoadScene("Pause", LoadSceneMode.Additive);
		Host.Frame();
		Time.timeScale = 0f;
		RALVENIXGameConstants.CarUnlockBlip = true;
		LevelSelect select = OpenLevelSelect();
		Assert.Equal("250", select.coinBalance.text);
		// Pause is the load made by this test, and DailyReward is the one level select adds when
		// it opens.
		Assert.Equal(new[] { "Pause +", "DailyReward +" }, loads);
		Assert.False(select.GetLoadedSceneByName("Pause"));
		Assert.Equal(1f, Time.timeScale);
		Assert.True(select.CarUnlockBlip.activeSelf);
		Assert.NotNull(select.CarOnGarageBtn.sprite);
		RALVENIXGameConstants.CarUnlockBlip = false;
		// Both the flag and the balance change after opening, and one frame later the screen shows
		// both, so it reads them again while running.
		P31Prefs.setInt(RALVENIXGameConstants.KEY_COINBALANCE, 300);
		Host.Frame();
		Assert.False(select.CarUnlockBlip.activeSelf);
		Assert.Equal("300", select.coinBalance.text);
	}

	[Fact]
	public void NoDailyRewardOnceAllAreCollected()
	{
		// With this flag set, opening level select loads no scene at all.
		RALVENIXGameConstants.DailyRewardsCollectedAll = true;
		OpenLevelSelect();
		Assert.Empty(loads);
	}

	[Theory]
	[InlineData(1, 0, true, false)]
	[InlineData(25, 2, true, false)]
	[InlineData(45, 4, false, true)]
	public void OpeningShowsTheSlideOfTheLastUnlockedLevel(int lastUnlocked, int slide, bool next, bool previous)
	{
		// Worked cases: a last unlocked level of 1 gives slide 0, 25 gives slide 2 and 45 gives
		// slide 4, and the container sits at that slide's entry in positionsX.
		UnlockUpTo(lastUnlocked);
		LevelSelect select = OpenLevelSelect();
		Assert.Equal(slide, RALVENIXGameConstants.LevelSelectSlideCount);
		Assert.Equal(select.positionsX[slide], select.levelSelectContainer.anchoredPosition.x);
		// Only the end slides have fixed arrows: the first hides Previous and the last hides Next.
		if (slide == 0 || slide == 4)
		{
			Assert.Equal(next, select.nextButton.activeSelf);
			Assert.Equal(previous, select.previousButton.activeSelf);
		}
	}

	[Fact]
	public void SlidesMoveThroughFivePositionsAndStopAtTheEnds()
	{
		LevelSelect select = OpenLevelSelect();
		// Five presses from slide 0 stop at slide 4, the last of five positions; the extra press
		// changes nothing.
		for (int i = 0; i < 5; i++) select.NextSlide();
		Assert.Equal(4, RALVENIXGameConstants.LevelSelectSlideCount);
		Assert.False(select.nextButton.activeSelf);
		Assert.True(select.previousButton.activeSelf);
		// A second of run time lets the container finish its move; the last slide lies at x =
		// -1600 and the first at 1600.
		Host.Run(1f);
		Assert.Equal(-1600f, select.levelSelectContainer.anchoredPosition.x);
		for (int i = 0; i < 5; i++) select.PreviousSlide();
		Assert.Equal(0, RALVENIXGameConstants.LevelSelectSlideCount);
		Assert.False(select.previousButton.activeSelf);
		Assert.True(select.nextButton.activeSelf);
		Host.Run(1f);
		Assert.Equal(1600f, select.levelSelectContainer.anchoredPosition.x);
	}

	[Fact]
	public void MouseSwipesLeftAndRightChangeTheSlide()
	{
		OpenLevelSelect();
		// SwipeScript reads the mouse and turns drags into slide changes.
		Make("Swipe").AddComponent<SwipeScript>();
		// A drag from x 500 to 100 moves to the next slide, and the reverse drag returns to slide
		// 0.
		Swipe(500, 100);
		Assert.Equal(1, RALVENIXGameConstants.LevelSelectSlideCount);
		Swipe(100, 500);
		Assert.Equal(0, RALVENIXGameConstants.LevelSelectSlideCount);
	}

	static void Swipe(float fromX, float toX)
	{
		// The button goes down at the start point in one frame and comes up at the end point in
		// the next, so the script sees a press and a release.
		Host.MoveMouse(new Vector3(fromX, 300, 0));
		Host.MouseButton(0, true);
		Host.Frame();
		Host.MoveMouse(new Vector3(toX, 304, 0)); // a few pixels of drift, as a finger makes
		Host.MouseButton(0, false);
		Host.Frame();
	}

	[Fact]
	public void StartLevelAddsLoadingThenLoadsRoadsignsAndTheLevel()
	{
		LevelSelect select = OpenLevelSelect();
		loads.Clear();
		// The level number is taken from the scene name: Level_1_3 gives startLevelNo 3.
		select.StartLevel("Level_1_3");
		Host.Frame();
		// On the first frame only the Loading overlay is added; the backdrop and the level follow
		// once 0.2 s have run.
		Assert.Equal(new[] { "Loading +" }, loads);
		Assert.Equal(GameStates.GAME_PLAY, RALVENIXGameConstants.gameState);
		Assert.Equal(3, RALVENIXGameConstants.startLevelNo);
		Host.Run(0.2f);
		Assert.Equal(new[] { "Loading +", "roadsigns", "Level_1_3 +" }, loads);
	}

	[Fact]
	public void CarUnlockedPanelButtonPlaysTheLastUnlockedLevel()
	{
		// With levels up to 12 unlocked, the panel's button plays Level_1_12.
		UnlockUpTo(12);
		LevelSelect select = OpenLevelSelect();
		loads.Clear();
		select.LevelCarUnlockedPanelPopup();
		Host.Run(0.2f);
		Assert.Equal(new[] { "Loading +", "roadsigns", "Level_1_12 +" }, loads);
	}

	[Fact]
	public void OfflineBeyondTheGracePlaysShowsThePopupAndLoadsNothing()
	{
		// Offline, a level past the grace count shows the popup instead of loading, yet
		// ChapterIntroDriveNow still loads the first level.
		Host.internetReachability = NetworkReachability.NotReachable;
		LevelSelect select = OpenLevelSelect();
		loads.Clear();
		// Grace_plays + 1 is the first level number beyond the grace count.
		select.StartLevel("Level_1_" + (RALVENIXGameConstants.Grace_plays + 1));
		Host.Run(0.5f);
		Assert.True(select.noInternetPopup.activeSelf);
		Assert.Equal(RALVENIXGameConstants.Grace_plays_message, select.noInternetText.text);
		Assert.Empty(loads);
		select.ChapterIntroDriveNow();
		Host.Run(0.5f);
		Assert.Equal(new[] { "Loading +", "roadsigns", "Level_1_1 +" }, loads);
	}

	[Fact]
	public void MenuButtonsOpenTheirScreens()
	{
		LevelSelect select = OpenLevelSelect();
		loads.Clear();
		select.OpenStore();
		Host.Frame();
		Assert.Equal(GameStates.STORE, RALVENIXGameConstants.gameState);
		select.SettingsBtn();
		Host.Frame();
		// Opening settings disables the swipe component, so drags can't change the slide behind
		// the settings screen.
		Assert.False(select.GetComponent<LeanSwipeDirection4>().enabled);
		select.GarageBtn();
		Host.Frame();
		Assert.True(RALVENIXGameConstants.GarageFromLevelSelect);
		// Store and Settings arrive as overlays, while Garage replaces the scene.
		Assert.Equal(new[] { "Store +", "Settings +", "Garage" }, loads);
		// A fresh screen is built because Garage replaced the scene that held the first one.
		select = OpenLevelSelect();
		select.BackButton();
		Host.Frame();
		Assert.Equal("ChapterSelect", ActiveScene);
		Assert.Equal(GameStates.CHAPTER_SELECT, RALVENIXGameConstants.gameState);
	}

	[Fact]
	public void AchievementsTrySignInOnlineAndAlertOffline()
	{
		LevelSelect select = OpenLevelSelect();
		select.OpenAchievement();
		// Online, opening achievements asks the play services to sign in; offline, it raises one
		// alert instead.
		Assert.True(Printed("PlayGameServices: authenticate"));
		Host.internetReachability = NetworkReachability.NotReachable;
		select.OpenAchievement();
		Assert.Single(EtceteraAndroid.alerts);
	}

	// A level button with its three stars, as LevelStatus and LevelStatusCityDriving expect.
	static GameObject LevelButton(string name, GameObject[] stars)
	{
		// Children are made in this order so the number text is child 0, which the status tests
		// read through GetChild(0); the lock is found by name.
		GameObject button = Make(name, false);
		button.AddComponent<Button>();
		button.AddComponent<Image>();
		Child(button, "Number").AddComponent<Text>();
		Child(button, "lock");
		// Each star gets an Image, whose sprite the status components set to on or off.
		for (int i = 0; i < 3; i++) { stars[i] = Child(button, "Star" + i); stars[i].AddComponent<Image>(); }
		return button;
	}

	[Fact]
	public void LevelButtonShowsLockedOrUnlockedWithItsStars()
	{
		Sprite on = new Sprite(), off = new Sprite(), played = new Sprite();
		// Level 12 is unlocked with 2 stars; no level number is set on the buttons, which differ
		// only in their names Level12 and Level13.
		UnlockUpTo(12);
		PlayerPrefs.SetInt("LevelStars_12", 2);
		GameObject[] stars = new GameObject[3], lockedStars = new GameObject[3];
		GameObject unlocked = LevelButton("Level12", stars), locked = LevelButton("Level13", lockedStars);
		foreach (GameObject go in new[] { unlocked, locked })
		{
			LevelStatus status = go.AddComponent<LevelStatus>();
			status.star = go == unlocked ? stars : lockedStars;
			status.StarON = on; status.StarOff = off; status.levelPlayedImage = played;
			status.alphaText = new Color(1, 1, 1, 0.5f);
			go.SetActive(true);
		}
		Host.Frame();
		Assert.True(unlocked.GetComponent<Button>().interactable);
		Assert.Same(played, unlocked.GetComponent<Image>().sprite);
		// Two stars give on, on, off across the three star images.
		Assert.Equal(new[] { on, on, off }, System.Array.ConvertAll(stars, s => s.GetComponent<Image>().sprite));
		Assert.False(locked.GetComponent<Button>().interactable);
		// A locked level's number text takes the alphaText value, 0.5.
		Assert.Equal(0.5f, locked.transform.GetChild(0).GetComponent<Text>().color.a);
		Assert.DoesNotContain(lockedStars, s => s.activeSelf);
		Assert.False(unlocked.transform.Find("lock").gameObject.activeSelf);
		Assert.True(locked.transform.Find("lock").gameObject.activeSelf);
	}

	[Fact]
	public void CityDrivingButtonShowsStarsAndDimsWhenLocked()
	{
		Sprite on = new Sprite(), off = new Sprite();
		// Level 1 has 3 stars; level 2 stays locked because this test writes no unlock key.
		PlayerPrefs.SetInt("LevelStars_1", 3);
		GameObject[] stars = new GameObject[3], lockedStars = new GameObject[3];
		GameObject unlocked = LevelButton("City1", stars), locked = LevelButton("City2", lockedStars);
		foreach (GameObject go in new[] { unlocked, locked })
		{
			LevelStatusCityDriving status = go.AddComponent<LevelStatusCityDriving>();
			status.star = go == unlocked ? stars : lockedStars;
			status.LevelNo = go.transform.GetChild(0).gameObject;
			status.StarON = on; status.StarOff = off;
			status.CurrentLevelNumber = go == unlocked ? 1 : 2;
			go.SetActive(true);
		}
		Host.Frame();
		Assert.All(stars, s => Assert.Same(on, s.GetComponent<Image>().sprite));
		Assert.False(locked.GetComponent<Button>().interactable);
		// The locked number's alpha is 136/255, about 0.533, compared to three decimals.
		Assert.Equal(136f / 255f, locked.transform.GetChild(0).GetComponent<Text>().color.a, 3);
		// A banner call with False is recorded once the buttons start.
		Assert.Contains("show banner_phone False", MoPub.calls);
	}

	[Fact]
	public void ChallengeButtonShowsTheCheckWhenDoneAndTheLockWhenLocked()
	{
		// Level 1 is marked done before the buttons start, and levels up to 2 are unlocked just
		// before activation, so all three buttons read the keys when they start.
		PlayerPrefs.SetInt("LevelCheck_1", 1);
		LevelStatusChallenge[] buttons = new LevelStatusChallenge[3];
		for (int i = 0; i < 3; i++)
		{
			GameObject go = Make("Challenge" + (i + 1), false);
			go.AddComponent<Button>();
			go.AddComponent<Animator>();
			buttons[i] = go.AddComponent<LevelStatusChallenge>();
			buttons[i].LockImg = Child(go, "lock");
			buttons[i].LevelNo = Child(go, "Number");
			buttons[i].LevelCheck = Child(go, "Check");
			buttons[i].CurrentLevelNumber = i + 1;
		}
		UnlockUpTo(2);
		foreach (LevelStatusChallenge b in buttons) b.gameObject.SetActive(true);
		Host.Frame();
		// Worked cases: button 1 is done, so its check shows and its animator stops; button 2 is
		// unlocked but not done, so it keeps animating; button 3 is locked, so it shows the lock,
		// hides its number and can't be pressed.
		Assert.True(buttons[0].LevelCheck.activeSelf);
		Assert.False(buttons[0].GetComponent<Animator>().enabled);
		Assert.False(buttons[1].LevelCheck.activeSelf);
		Assert.True(buttons[1].GetComponent<Animator>().enabled);
		Assert.True(buttons[2].LockImg.activeSelf);
		Assert.False(buttons[2].LevelNo.activeSelf);
		Assert.False(buttons[2].GetComponent<Button>().interactable);
	}

	// The persistent LevelDataManager of the first scene, after its Start.
	static LevelDataManager Manager()
	{
		// One frame lets the manager's Start run before it is used.
		Host.Frame();
		return LevelDataManager.instance;
	}

	[Fact]
	public void LoadNextLevelResumesTheLastLevelOverTheLoadingOverlay()
	{
		LevelDataManager manager = Manager();
		// Passing 0 resumes the last level played: with none stored this is level 1, and
		// LastlevelPlayed is then saved as 1.
		manager.LoadNextLevel(0);
		Host.Frame();
		Assert.Equal(new[] { "Loading +" }, loads);
		Host.Run(0.2f);
		Assert.Equal(new[] { "Loading +", "roadsigns", "Level_1_1 +" }, loads);
		Assert.Equal(1, PlayerPrefs.GetInt("LastlevelPlayed"));
		// After playing 7, passing 0 again resumes 7, and the singleton stays the same object
		// across these loads.
		manager.LoadNextLevel(7);
		Host.Run(0.2f);
		Assert.Equal("Level_1_7 +", loads[loads.Count - 1]);
		Assert.Same(manager, LevelDataManager.instance);
		manager.LoadNextLevel(0);
		Host.Run(0.2f);
		Assert.Equal("Level_1_7 +", loads[loads.Count - 1]);
	}

	[Theory]
	[InlineData(GameModePF.NORMAL, "Level_1_4 +")]
	[InlineData(GameModePF.CHALLENGE, "Level_2_4 +")]
	public void RestartLevelReloadsTheBackdropAndTheLevelOfTheMode(GameModePF mode, string level)
	{
		RALVENIXGameConstants.gameModePF = mode;
		// Restart skips the Loading overlay, and the mode picks the level prefix: NORMAL gives
		// Level_1_4 and CHALLENGE gives Level_2_4.
		Manager().RestartLevel(4);
		Host.Frame();
		Assert.Equal(new[] { "roadsigns", level }, loads);
	}

	[Fact]
	public void RestartFreeDriveAndNextLevelLoadTheirScenes()
	{
		LevelDataManager manager = Manager();
		manager.RestartFreeDrive();
		Host.Frame();
		Assert.Equal(new[] { "roadsigns", "Level_free +" }, loads);
		loads.Clear();
		// The backdrop for the next level is either roadsigns or roadsigns_dusk, so only
		// membership is checked.
		manager.StartNextLevel(3);
		Host.Run(0.3f);
		Assert.Equal(2, loads.Count);
		Assert.Contains(loads[0], new[] { "roadsigns", "roadsigns_dusk" });
		Assert.Equal("Level_1_3 +", loads[1]);
		// Asking for level 5 here leads to mode select and build index 0 rather than to a level.
		manager.StartNextLevel(5);
		Host.Frame();
		Assert.Equal(GameConstants.Scenes.MODE_SELECT, GameConstants.constants.currentScene);
		Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
	}

	[Fact]
	public void LoadingTipsCountUpToAHundredAndCycleTheHint()
	{
		// Activation resets hintCounter from 5 to 0 before any frame runs.
		RALVENIXGameConstants.hintCounter = 5;
		GameObject go = Make("Tip", false);
		go.AddComponent<Text>();
		LoadingTips tips = go.AddComponent<LoadingTips>();
		tips.loadingPercentage = Make("Percent").AddComponent<Text>();
		go.SetActive(true);
		Assert.Equal(0, RALVENIXGameConstants.hintCounter);
		Host.Frame();
		// The first frame shows between 10 and 29 percent, and one second later it reads 100%.
		int first = int.Parse(tips.loadingPercentage.text.TrimEnd('%'));
		Assert.InRange(first, 10, 29);
		Host.Run(1f);
		Assert.Equal("100%", tips.loadingPercentage.text);
	}
}
