/*
 * Checks three menu screens by what they leave behind: the splash's frame-rate cap and its timed
 * move to Chapters, the scene loads each chapter button starts, and the popup's analytics hit,
 * time scale and scene change.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using Xunit;

// The splash, the chapters menu and the new-chapter popup.
public class ScreenTests : GameTest
{
	[Fact]
	public void SplashCapsTheFrameRateAndLoadsChaptersAfterTwoSeconds()
	{
		Make("Splash").AddComponent<Introduction>();
		Host.Run(1.9f);
		Assert.Equal(30, Application.targetFrameRate);
		Assert.Equal("Intro", ActiveScene);
		Host.Run(0.2f);
		Assert.Equal("Chapters", ActiveScene);
	}

	[Theory]
	[InlineData("Parking", "Parking Levels")]
	[InlineData("Racing", "Racing Levels")]
	[InlineData("TimeTrial", "Time Trial")]
	public void ChapterButtonsAddLoadingThenLoadTheirScene(string button, string scene)
	{
		List<string> loads = new List<string>();
		SceneManager.sceneLoaded += (s, mode) => loads.Add(s.name + " " + mode);
		Chapters chapters = Make("Chapters").AddComponent<Chapters>();
		// Calls the handler by name through reflection, so each data row names a public Chapters
		// method.
		typeof(Chapters).GetMethod(button).Invoke(chapters, null);
		Host.Frame();
		// Loading must be added additively before the chosen scene replaces everything in single
		// mode.
		Assert.Equal(new[] { "Loading Additive", scene + " Single" }, loads);
	}

	[Fact]
	public void NewChapterPopupLogsLaterResumesAndViewNowLeaves()
	{
		// Builds the persistent objects so that GoogleAnalyticsV4.instance exists to record the
		// hit.
		Program.BuildPersistentObjects();
		NewChapterUnlocked popup = Make("Popup").AddComponent<NewChapterUnlocked>();
		Host.Frame();
		Assert.Contains("event Chapter Unlock Popup - Shown / Tapped", GoogleAnalyticsV4.instance.hits);
		// A time scale of 0 stands for the paused game. Both buttons are expected to set it back
		// to 1.
		Time.timeScale = 0f;
		popup.Later();
		Host.Frame();
		Assert.Equal(1f, Time.timeScale);
		// Unity's == makes a destroyed component equal null, so Later is expected to destroy the
		// popup.
		Assert.True(popup == null);
		Time.timeScale = 0f;
		Make("Popup").AddComponent<NewChapterUnlocked>().ViewNow();
		Host.Frame();
		Assert.Equal("ChapterSelect", ActiveScene);
		Assert.Equal(1f, Time.timeScale);
	}
}
