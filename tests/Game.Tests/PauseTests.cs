/*
 * Opens the pause menu over a level built by LevelTest and checks how pausing freezes and restores
 * the level, how the control, sensitivity and volume settings are saved, and where each
 * confirmation leads. The constructor records every scene load in loads and builds that scene's
 * objects when Pause or Loading arrives. So ui.PauseGame followed by a frame yields a wired menu
 * through Pause.pause. The sound tests add their own ControlSFX and ControlMusic objects to watch
 * the volumes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The pause menu over a level: opening and resuming, its settings, the confirmations for leaving and
// restarting, and the back key.
public class PauseTests : LevelTest
{
	readonly List<string> loads = new List<string>();

	// The Pause scene holds the menu, the Loading scene its loading screen.
	public PauseTests()
	{
		// The menu is built inside the load callback, so the Pause component exists by the time
		// OpenPause reads Pause.pause.
		SceneManager.sceneLoaded += (scene, mode) =>
		{
			loads.Add(scene.name + (mode == LoadSceneMode.Additive ? " +" : ""));
			if (scene.name == "Pause") BuildPause();
			if (scene.name == "Loading") Make("Loading").AddComponent<LoadingScene>();
		};
	}

	static void BuildPause()
	{
		// Inactive while wired, then activated at the end, so Pause starts with every panel and
		// slider set.
		GameObject root = Make("Pause", false);
		Pause pause = root.AddComponent<Pause>();
		pause.pausePanel = Child(root, "PausePanel", false);
		pause.pausePanelFreeDrive = Child(root, "PausePanelFreeDrive", false);
		pause.reallyWantToQuitPanel = Child(root, "QuitPanel", false);
		pause.reallyWantToRestartPanel = Child(root, "RestartPanel", false);
		pause.sensitivitySlider = Child(root, "Sensitivity").AddComponent<Slider>();
		pause.sfxSlider = Child(root, "SFX").AddComponent<Slider>();
		pause.musicSlider = Child(root, "Music").AddComponent<Slider>();
		pause.lhcSelectBtn = Child(root, "LHC");
		pause.lhcSelectedBtn = Child(root, "LHCSelected");
		pause.rhcSelectBtn = Child(root, "RHC");
		pause.rhcSelectedBtn = Child(root, "RHCSelected");
		pause.carOnGarageBtn = Child(root, "GarageCar").AddComponent<Image>();
		root.SetActive(true);
	}

	Pause OpenPause()
	{
		// PauseGame loads the Pause scene, and the frame lets the load and the menu's startup
		// happen.
		ui.PauseGame();
		Host.Frame();
		return Pause.pause;
	}

	static AudioSource Sound<T>() where T : Component
	{
		GameObject go = Make(typeof(T).Name, false);
		// The AudioSource is added before T, so T finds it when the object activates.
		AudioSource source = go.AddComponent<AudioSource>();
		go.AddComponent<T>();
		go.SetActive(true);
		return source;
	}

	[Fact]
	public void PauseFreezesTheLevelItsSettingsApplyAndBackClosesTheConfirmationThenResumes()
	{
		BuildLevel(5);
		RALVENIXGameConstants.sfx = 0.5f;
		// A stored sensitivity of 2.7 shows on the slider as 2, and further down a slider value of
		// 3.6 is saved as 3, so whole numbers are expected.
		PlayerPrefs.SetFloat("sensitivity", 2.7f);
		AudioSource effect = Sound<ControlSFX>(), tune = Sound<ControlMusic>();
		Pause pause = OpenPause();
		Assert.Equal(0f, Time.timeScale);
		Assert.False(gm.gameObject.activeSelf);
		Assert.False(ui.onScreenUIPanel.activeSelf);
		Assert.True(pause.pausePanel.activeSelf);
		Assert.Equal(0.5f, pause.sfxSlider.value);
		Assert.Equal(0.5f, effect.volume);
		Assert.Equal(2f, pause.sensitivitySlider.value);
		// Before SelectControl, the left-hand control shows as selected.
		Assert.True(pause.lhcSelectedBtn.activeSelf);

		pause.SelectControl(1);
		Assert.True(pause.rhcSelectedBtn.activeSelf && pause.lhcSelectBtn.activeSelf);
		Assert.False(pause.lhcSelectedBtn.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("drive"));
		pause.sensitivitySlider.value = 3.6f;
		pause.ChangeSensitivity();
		Assert.Equal(3f, PlayerPrefs.GetFloat("sensitivity"));
		pause.sfxSlider.value = 0.2f;
		pause.UpdateSFX();
		pause.musicSlider.value = 0.4f;
		pause.UpdateMusic();
		Assert.Equal(0.2f, effect.volume);
		Assert.Equal(0.4f, tune.volume);

		// The slider changes without a call to UpdateSFX, yet sfx reads 0.7 after resuming, so
		// resuming saves the slider's value.
		pause.sfxSlider.value = 0.7f;
		pause.Home();
		Assert.True(pause.reallyWantToQuitPanel.activeSelf);
		// The first Escape closes only the confirmation and keeps time frozen; the second resumes
		// the level.
		Host.PressKey(KeyCode.Escape);
		Host.Frame();
		Assert.False(pause.reallyWantToQuitPanel.activeSelf);
		Assert.True(pause.pausePanel.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Host.PressKey(KeyCode.Escape);
		Host.Frame();
		Assert.Equal(1f, Time.timeScale);
		Assert.True(gm.gameObject.activeSelf);
		Assert.True(gm.GetComponent<AudioSource>().enabled);
		Assert.True(ui.onScreenUIPanel.activeSelf);
		Assert.Equal(0.7f, RALVENIXGameConstants.sfx);
		// After resuming, the Pause component is destroyed and its scene unloaded.
		Assert.False(pause);
		Assert.False(Loaded("Pause"));
	}

	[Fact]
	public void LeavingAsksToConfirmThenGoesHomeToTheGarageOrToLevelSelect()
	{
		BuildLevel(5);
		// Running for the interstitial timer's length first makes an interstitial due, so leaving
		// shows exactly one.
		Host.Run(RALVENIXGameConstants.InterstitialTimer);
		Pause pause = OpenPause();
		pause.LevelSelect();
		Assert.True(pause.reallyWantToQuitPanel.activeSelf);
		Assert.False(pause.pausePanel.activeSelf);
		// No returns from the confirmation to the pause panel.
		pause.No();
		Assert.False(pause.reallyWantToQuitPanel.activeSelf);
		Assert.True(pause.pausePanel.activeSelf);
		loads.Clear();
		pause.Home();
		pause.Yes();
		// Yes on Home clears the game mode; GarageBtn and LevelSelect each go through the same
		// Yes.
		Assert.Equal(GameModePF.GAME_MODE_NONE, RALVENIXGameConstants.gameModePF);
		Assert.Single(MoPub.calls, "interstitial " + RALVENIXGameConstants.mopubInterstitialID);
		pause.GarageBtn();
		pause.Yes();
		pause.LevelSelect();
		pause.Yes();
		Host.Frame();
		// Each confirmed exit replaces the scene: Home goes to ChapterSelect, then Garage, then
		// LevelSelect, which also sets LEVEL_SELECT and the city driving mode.
		Assert.Equal(new[] { "ChapterSelect", "Garage", "LevelSelect" }, loads);
		Assert.Equal(GameStates.LEVEL_SELECT, RALVENIXGameConstants.gameState);
		Assert.Equal(GameModePF.CITY_DRIVING, RALVENIXGameConstants.gameModePF);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void SettingsReplaceThePauseAndRestartReloadsTheLevelFreeDriveOrBlueprintDriving()
	{
		BuildLevel(5);
		Pause pause = OpenPause();
		pause.OpenSettings();
		Host.Frame();
		Assert.True(Loaded("Settings"));
		Assert.False(Loaded("Pause"));
		Assert.Equal(1f, Time.timeScale);
		Assert.True(gm.gameObject.activeSelf);
		// Settings load in place of the pause menu with time running, and IsEscapePause is set.
		Assert.True(UIManager.IsEscapePause);

		// Expected loads after confirming a restart in each mode: city driving reloads the
		// backdrop and level 5 directly, while the two drive modes go through Loading and add the
		// HUD.
		var restarts = new Dictionary<GameModePF, string[]>
		{
			{ GameModePF.CITY_DRIVING, new[] { "roadsigns", "Level_1_5 +" } },
			{ GameModePF.BLUEPRINTS_DRIVING, new[] { "Loading +", "roadsigns_New", "FreeDriveCity1 +", "HUD +" } },
			{ GameModePF.FREE_DRIVE, new[] { "Loading +", "roadsigns", "FreeDriveCity2 +", "HUD +" } },
		};
		foreach (KeyValuePair<GameModePF, string[]> restart in restarts)
		{
			// Each mode gets a freshly built level, since the previous restart replaced the scene.
			BuildLevel(5);
			RALVENIXGameConstants.gameModePF = restart.Key;
			pause = OpenPause();
			pause.Restart();
			Assert.True(pause.reallyWantToRestartPanel.activeSelf);
			loads.Clear();
			pause.RestartYes();
			Host.Run(0.3f);
			Assert.Equal(restart.Value, loads);
		}
	}

	[Fact]
	public void RestartYesInACityLevelStartsTheRestartedLevelAtNormalTime()
	{
		BuildLevel(18);
		Pause pause = OpenPause();
		pause.Restart();
		pause.RestartYes();
		Host.Run(0.3f);
		// The restart loaded a new scene, so the level objects are built again at level 18 before
		// driving.
		BuildLevel(18);
		ui.accelButton.isDown();
		Host.Run(2f);
		Assert.Equal(1f, Time.timeScale);
		// Holding the accelerator for two seconds at normal time has to bring the car above speed
		// 5.
		Assert.True(car.speed > 5f);
	}
}
