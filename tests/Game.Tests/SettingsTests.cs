/*
 * Drives the Settings scene over a menu or a level. The constructor hooks sceneLoaded, so each
 * additive load of "Settings" builds a fresh Settings component with every slider, panel, button
 * and image it uses, and the settings field holds the newest copy. Tests set prefs and
 * RALVENIXGameConstants first, call OpenSettings, then press handlers and assert on widget state,
 * saved prefs, audio volumes and the HUD from BuildLevel. They also check the calls recorded in
 * MoPub.calls, EtceteraAndroid.alerts and Host.output.
 */
using System.Linq;
using Prime31;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The settings screen (added over a screen or a level), restoring purchases, its links, and the Google
// Play sign-in.
public class SettingsTests : LevelTest
{
	Settings settings;

	/// <summary>
	/// xUnit makes a new instance for each test, so this handler is added once per test and fills
	/// that instance's field.
	/// </summary>
	public SettingsTests()
	{
		SceneManager.sceneLoaded += (scene, mode) => { if (scene.name == "Settings") settings = BuildSettings(); };
	}

	static Settings BuildSettings()
	{
		// Built inactive so every field below is set before Settings starts.
		GameObject root = Make("Settings", false);
		Settings s = root.AddComponent<Settings>();
		s.sfxSlider = Child(root, "SFX").AddComponent<Slider>();
		s.musicSlider = Child(root, "Music").AddComponent<Slider>();
		s.volumeController = Child(root, "Volume").AddComponent<Slider>();
		s.tiltSensitivitySlider = Child(root, "Sensitivity").AddComponent<Slider>();
		s.controlsPanel = Child(root, "Controls", false);
		s.tutorialsPanel = Child(root, "Tutorials", false);
		s.audioPanel = Child(root, "Audio", false);
		s.selectInstructorPanel = Child(root, "Instructor", false);
		s.Manual_on = Child(root, "ManualOn");
		s.Manual_off = Child(root, "ManualOff");
		// Seven buttons are created in this name order, and the index mapping below relies on it:
		// index 6, "Revive", becomes switchButton.
		Button[] buttons = new[] { "LHC", "RHC", "LeftButtons", "RightButtons", "RHCTilt", "LHCTilt", "Revive" }.Select(n => Child(root, n).AddComponent<Button>()).ToArray();
		s.LHC = buttons[0]; s.RHC = buttons[1]; s.LeftHandButtonSelect = buttons[2]; s.RightHandButtonSelect = buttons[3];
		s.RHCTilt = buttons[4]; s.LHCTilt = buttons[5]; s.switchButton = buttons[6];
		// switchButton gets an Image because its colour shows the revive state, green for on and
		// red for off.
		s.switchButton.gameObject.AddComponent<Image>();
		s.flipControlsToggle = Child(root, "Flip").AddComponent<Toggle>();
		s.buttonControlsImage = Child(root, "ButtonsImage").AddComponent<Image>();
		s.steeringCongrolImage = Child(root, "SteeringImage").AddComponent<Image>();
		s.tiltCongrolImage = Child(root, "TiltImage").AddComponent<Image>();
		// Sprites named "1" and "2" serve as the left and right button images. Tests compare the
		// shown sprite against rightButton by reference.
		s.leftButton = Resources.Load<Sprite>("1");
		s.rightButton = Resources.Load<Sprite>("2");
		root.SetActive(true);
		return s;
	}

	void OpenSettings()
	{
		// The additive load keeps the current scene, so the screen or level under Settings stays
		// for the assertions.
		SceneManager.LoadScene("Settings", LoadSceneMode.Additive);
		Host.Frame();
		Host.Frame();
	}

	[Fact]
	public void OpeningShowsTheStoredChoicesAndGoBackReturnsToTheChapterScreen()
	{
		GameObject chapters = Make("ChapterSelect", false);
		ChapterSelect chapter = chapters.AddComponent<ChapterSelect>();
		chapter.permissionPopup = Child(chapters, "Permission", false);
		chapters.SetActive(true);
		// drive 1 is expected to show the flip toggle on and the left-hand button already chosen,
		// so not interactable.
		PlayerPrefs.SetInt("drive", 1);
		RALVENIXGameConstants.CurrentControl = 1;
		RALVENIXGameConstants.IsManualTransmission = true;
		RALVENIXGameConstants.sfx = 0.3f;
		// The sensitivity is stored per car under "sensitivity" plus the current car's name. The
		// saved 4.7 is expected to show as 4 on the slider.
		PlayerPrefs.SetFloat("sensitivityAstonMartinAMRB", 4.7f);
		PlayerPrefs.SetString("CurrentCar", "AstonMartinAMRB");
		GameConstants.isReviveOn = true;
		OpenSettings();
		Assert.Equal(0.3f, settings.sfxSlider.value);
		Assert.Equal(4f, settings.tiltSensitivitySlider.value);
		Assert.True(settings.flipControlsToggle.isOn);
		Assert.False(settings.LeftHandButtonSelect.interactable);
		Assert.True(settings.Manual_on.activeSelf);
		Assert.Equal(Color.green, settings.switchButton.image.color);
		// Opening Settings is expected to hide the phone banner.
		Assert.Contains("show banner_phone False", MoPub.calls);
		// The controls panel is only active 0.8 seconds after opening.
		Host.Run(0.8f);
		Assert.True(settings.controlsPanel.activeSelf);

		settings.SwitchRevive();
		Assert.False(GameConstants.isReviveOn);
		Assert.Equal(Color.red, settings.switchButton.image.color);
		MoPub.calls.Clear();
		// Escape closes Settings over the chapter screen and shows the banner again, the only
		// MoPub call after the clear.
		Host.PressKey(KeyCode.Escape);
		Host.Frame();
		Host.Frame();
		Assert.False(Loaded("Settings"));
		Assert.Equal(new[] { "show banner_phone True" }, MoPub.calls);
	}

	[Fact]
	public void AudioSlidersReachEverySoundAndTheVolumeMutes()
	{
		AudioSource effect = Make("Effect").AddComponent<AudioSource>();
		effect.gameObject.AddComponent<ControlSFX>();
		AudioSource song = Make("Song").AddComponent<AudioSource>();
		song.gameObject.AddComponent<ControlMusic>();
		OpenSettings();
		settings.sfxSlider.value = 0.2f;
		settings.UpdateSFX();
		settings.musicSlider.value = 0.4f;
		settings.UpdateMusic();
		Assert.Equal(0.2f, effect.volume);
		Assert.Equal(0.4f, song.volume);
		Assert.Equal(0.4f, RALVENIXGameConstants.music);
		settings.volumeController.value = 0.5f;
		settings.ChangeAudioVolume();
		Assert.Equal(0.5f, AudioListener.volume);
		// ShowAudioPanel toggles mute: the first call sets the listener to 0 and the second to 1,
		// saving 1 under "Volume".
		settings.ShowAudioPanel();
		Assert.Equal(0f, AudioListener.volume);
		settings.ShowAudioPanel();
		Assert.Equal(1f, AudioListener.volume);
		Assert.Equal(1, PlayerPrefs.GetInt("Volume"));
	}

	[Fact]
	public void ControlChoicesAreStoredAndReachTheLevelsHud()
	{
		// BuildLevel comes from LevelTest and sets up ui and gm, so settings changes can be seen
		// reaching the level's HUD and drive.
		BuildLevel(5);
		OpenSettings();
		settings.SelectLHC();
		Host.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("drive"));
		Assert.False(settings.LHC.interactable);
		Assert.True(ui.leftHandControls.activeSelf);
		// CurrentControl 2 is tilt, which disables the tilt button and switches the level to
		// ACCELEROMETER.
		settings.SelectAccelerometer();
		Assert.Equal(2, RALVENIXGameConstants.CurrentControl);
		Assert.False(settings.RHCTilt.interactable);
		Assert.Equal(GameManager.allDrives.ACCELEROMETER, gm.currentDrive);
		settings.SelectButtonsRight();
		Assert.Equal(1, RALVENIXGameConstants.CurrentControl);
		Assert.False(settings.RightHandButtonSelect.interactable);
		settings.flipControlsToggle.isOn = false;
		// Turning flip off stores drive 2, clears ControlsFlipped, swaps in the right-hand sprite
		// and shows the right-hand controls.
		settings.FlipControls();
		Host.Frame();
		Assert.Equal(2, PlayerPrefs.GetInt("drive"));
		Assert.False(RALVENIXGameConstants.ControlsFlipped);
		Assert.Same(settings.rightButton, settings.buttonControlsImage.sprite);
		Assert.True(ui.rightHandControls.activeSelf);
		settings.tiltSensitivitySlider.value = 2.6f;
		// The slider's 2.6 is expected to be saved as 2 for the current car.
		settings.ChangeSensitivity();
		Assert.Equal(2f, PlayerPrefs.GetFloat("sensitivity" + PlayerPrefs.GetString("CurrentCar")));
		settings.MaultransmissionBtn();
		Assert.True(RALVENIXGameConstants.IsManualTransmission);
		Assert.True(settings.Manual_on.activeSelf);

		// Closing over a level goes back to the Pause scene and clears SettingsOpen.
		settings.GoBack();
		Host.Frame();
		Assert.True(Loaded("Pause"));
		Assert.False(Loaded("Settings"));
		Assert.False(RALVENIXGameConstants.SettingsOpen);
	}

	[Fact]
	public void RightHandSteeringChosenAfterLeftHandIsShownOnReopening()
	{
		OpenSettings();
		settings.SelectLHC();
		settings.SelectRHC();
		settings.GoBack();
		Host.Frame();
		OpenSettings();
		// Choosing right-hand steering after left-hand leaves drive 2. Reopening shows flip off
		// with the RHC button already chosen.
		Assert.Equal(2, PlayerPrefs.GetInt("drive"));
		Assert.False(settings.flipControlsToggle.isOn || settings.RHC.interactable);
	}

	[Fact]
	public void PanelsSwitchAndAfterALevelGoBackShowsTheLevelEndAgain()
	{
		BuildLevel(5);
		ui.levelEndPanel = Make("LevelEnd");
		// With the OTHER state, opening Settings hides the level-end panel and the on-screen UI.
		gm.currentGameState = GameManager.AllGameStates.OTHER;
		OpenSettings();
		Assert.False(ui.levelEndPanel.activeSelf);
		Assert.False(ui.onScreenUIPanel.activeSelf);
		// The panels are exclusive: showing one hides the one shown before.
		settings.ShowTutorials();
		Assert.True(settings.tutorialsPanel.activeSelf);
		Assert.False(settings.controlsPanel.activeSelf);
		settings.ShowInstructorSelect(true);
		Assert.True(settings.selectInstructorPanel.activeSelf);
		Assert.False(settings.tutorialsPanel.activeSelf);
		settings.ShowControlsPanel();
		Assert.True(settings.controlsPanel.activeSelf);
		Assert.False(settings.selectInstructorPanel.activeSelf);
		// In this state GoBack brings back the level-end panel instead of loading Pause.
		settings.GoBack();
		Host.Frame();
		Assert.True(ui.levelEndPanel.activeSelf);
		Assert.False(Loaded("Pause"));
		Assert.False(Loaded("Settings"));
	}

	[Fact]
	public void RestoringUnlocksOnlyTheCarsOnRecord()
	{
		OpenSettings();
		// Offline, the restore only shows an alert.
		Host.internetReachability = NetworkReachability.NotReachable;
		settings.InAppPurchases();
		Assert.Single(EtceteraAndroid.alerts);
		Host.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		settings.InAppPurchases();
		// Online with no purchase on record, BMW_i8 stays locked.
		Assert.DoesNotContain(CarProperties._instance.Cars, car => car._CarName == "BMW_i8" && car._IsCarUnlocked);
		// Once a purchase record for the BMW i8 exists, the restore unlocks that car only, saves
		// it in P31Prefs and leaves the combo unbought.
		IAP.androidPurchasedItems.Add(new GooglePurchase { productId = RALVENIXGameConstants.IAP_BMWi8 });
		settings.InAppPurchases();
		Assert.Contains(CarProperties._instance.Cars, car => car._CarName == "BMW_i8" && car._IsCarUnlocked);
		Assert.True(P31Prefs.getBool("CarIsUnlock_BMW_i8"));
		Assert.False(RALVENIXGameConstants.ComboPurchased);
	}

	[Fact]
	public void LinksOpenOnlineAndAlertOffline()
	{
		OpenSettings();
		settings.MoreGames();
		settings.OnFacebook();
		settings.OnTwitter();
		settings.PrivacyPolicy();
		settings.WhatsappShare();
		settings.ShowEmailComposer();
		// Online, five handlers open a URL and the email composer prints with an empty address.
		Assert.Equal(5, Host.output.Count(line => line.StartsWith("OpenURL: ")));
		Assert.True(Printed("EtceteraAndroid: email to ''"));
		Host.internetReachability = NetworkReachability.NotReachable;
		settings.MoreGames();
		settings.ShowEmailComposer();
		// Offline, MoreGames and the email composer each show an alert instead, two in all.
		Assert.Equal(2, EtceteraAndroid.alerts.Count);
	}

	[Fact]
	public void GooglePlaySignInRetriesOfflineReportsFailuresAndWorksOnceSignedIn()
	{
		Host.internetReachability = NetworkReachability.NotReachable;
		// Offline sign-in shows "Unable to Connect". Pressing Retry tries again while still
		// offline, giving a second such alert.
		GameServicesHelper.SignIn();
		EtceteraAndroid.pressButton("Retry");
		Assert.Equal(2, EtceteraAndroid.alerts.Count(alert => alert.Contains("Unable to Connect")));
		EtceteraAndroid.pressButton("OK!");

		Host.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		// A canceled sign-in sets StopAutoSignIn to 1.
		PlayGameServices.authenticationError = "Canceled";
		GameServicesHelper.SignIn();
		Assert.Equal(1, PlayerPrefs.GetInt("StopAutoSignIn"));
		PlayGameServices.authenticationError = "SERVICE_VERSION_UPDATE_REQUIRED";
		GameServicesHelper.SignIn();
		// An outdated services error offers "Update Now", which opens the Play services market
		// page.
		EtceteraAndroid.pressButton("Update Now");
		Assert.True(Printed("OpenURL: market://details?id=com.google.android.gms"));
		GameServicesHelper.UnlockAchievements(RALVENIXGameConstants.ACH_IRIS_Explorer);
		// While signed out, unlocking an achievement records nothing under its key.
		Assert.False(PlayerPrefs.HasKey(RALVENIXGameConstants.ACH_IRIS_Explorer));

		PlayGameServices.signIn("player");
		GameServicesHelper.SignIn(true);
		GameServicesHelper.UnlockAchievements(RALVENIXGameConstants.ACH_IRIS_Explorer);
		// Signed in, the same achievement unlocked twice reaches the service only once.
		GameServicesHelper.UnlockAchievements(RALVENIXGameConstants.ACH_IRIS_Explorer);
		Assert.Equal(1, Host.output.Count(line => line.Contains("unlockAchievement")));
		OpenSettings();
		settings.OpenAchievement();
		GameServicesHelper.showLeaderboard("board");
		Assert.Equal(1, Host.output.Count(line => line.EndsWith("showAchievements")));
		Assert.True(Printed("showLeaderboard board"));
		GameServicesHelper.SignOut();
		Assert.False(PlayGameServices.isSignedIn());
	}
}
