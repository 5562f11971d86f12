/*
 * Presses Escape for one frame through Back and loads scenes through Load, then checks which popup
 * closed or which scene is active after each press. The constructor builds the persistent objects
 * before every test.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The Android back key (Escape for one frame) through the one persistent helper, screen by screen.
public class BackKeyTests : GameTest
{
	public BackKeyTests()
	{
		Program.BuildPersistentObjects();
		Host.Frame();
	}

	static void Back()
	{
		Host.PressKey(KeyCode.Escape);
		Host.Frame();
	}

	static void Load(string scene)
	{
		SceneManager.LoadScene(scene);
		Host.Frame();
	}

	[Fact]
	public void ChapterPopupsCloseOnePerPressThenBackGoesToIntro()
	{
		// A second build; the single-helper check below shows it adds no duplicate.
		Program.BuildPersistentObjects();
		Load("ChapterSelect");
		GameObject root = Make("ChapterSelect", false);
		ChapterSelect chapter = root.AddComponent<ChapterSelect>();
		// Child leaves each popup active, so all six start open.
		GameObject[] popups = new[] { "Update", "NoInternet", "BluePrintsLocked", "FreeDriveLocked", "FreeDriveUnlocked", "Permission" }.Select(n => Child(root, n)).ToArray();
		chapter.updatePanel = popups[0]; chapter.noInternetPopup = popups[1]; chapter.bluePrintsLockedPanel = popups[2];
		chapter.FreeDriveLockedPopUp = popups[3]; chapter.FreeDriveUnLockedPopUp = popups[4]; chapter.permissionPopup = popups[5];
		root.SetActive(true);
		Host.Frame();
		Assert.Single(Object.FindObjectsOfType(typeof(RALVENIXBackButtonHelper)));
		chapter.permissionPopup.SetActive(true);
		// The count goes 6, 5, 4, 3, then 1: five presses, with the press at three open closing
		// two popups.
		for (int open = 6; open > 0; open -= open == 3 ? 2 : 1)
		{
			Assert.Equal(open, popups.Count(p => p.activeSelf));
			Back();
		}
		Assert.Empty(popups.Where(p => p.activeSelf));
		// Closing the permission popup left a storage-write request on record.
		Assert.Contains(UnityEngine.Android.Permission.ExternalStorageWrite, UnityEngine.Android.Permission.requested);
		Assert.Equal("ChapterSelect", ActiveScene);
		// With no popup open, back leaves for Intro, checked one frame later, and sets the intro
		// state.
		Back();
		Host.Frame();
		Assert.Equal("Intro", ActiveScene);
		Assert.Equal(GameStates.INTRO, RALVENIXGameConstants.gameState);
	}

	[Fact]
	public void LevelSelectClosesItsNoInternetPopupThenGoesToChapterSelectWithNoMode()
	{
		Load("LevelSelect");
		LevelSelect select = LevelTests.OpenLevelSelect();
		select.noInternetPopup.SetActive(true);
		Back();
		Assert.False(select.noInternetPopup.activeSelf);
		Assert.Equal("LevelSelect", ActiveScene);
		Back();
		Host.Frame();
		Assert.Equal("ChapterSelect", ActiveScene);
		Assert.Equal(GameModePF.GAME_MODE_NONE, RALVENIXGameConstants.gameModePF);
	}

	[Fact]
	public void DailyRewardsCloseBeforeTheStoreUnloads()
	{
		Load("LevelSelect");
		// Store is built when it loads, here additively on top of LevelSelect.
		SceneManager.sceneLoaded += (scene, mode) => { if (scene.name == "Store") StoreTests.BuildStore(); };
		SceneManager.LoadScene("Store", LoadSceneMode.Additive);
		Host.Frame();
		GameObject daily = Make("DailyRewards", false);
		NiobiumStudios.DailyRewardsInterface rewards = daily.AddComponent<NiobiumStudios.DailyRewardsInterface>();
		rewards.canvas = Child(daily, "Canvas").AddComponent<Canvas>();
		daily.SetActive(true);
		Host.Frame();
		// The first press closes only the rewards canvas; the second unloads Store and clears its
		// flag, leaving LevelSelect active.
		Back();
		Assert.False(rewards.canvas.gameObject.activeSelf);
		Assert.True(Loaded("Store"));
		Back();
		Assert.False(Loaded("Store"));
		Assert.False(RALVENIXGameConstants.isStoreLoaded);
		Assert.Equal("LevelSelect", ActiveScene);
	}

	[Fact]
	public void FreeDriveInfoScreenStepsToInterimThenGameOver()
	{
		// Set before the load: in free drive the info screen backs to InterimScreen, then
		// GameOver.
		RALVENIXGameConstants.gameModePF = GameModePF.FREE_DRIVE;
		Load("InfoScreen");
		Back();
		Assert.Equal("InterimScreen", ActiveScene);
		Back();
		Assert.Equal("GameOver", ActiveScene);
	}
}
