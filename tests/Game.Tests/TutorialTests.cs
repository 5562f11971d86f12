/*
 * Tests for the level intro, the first-play and tunnel tutorials and the collected letters, built
 * on the LevelTest base. Each test builds its component on an inactive GameObject and fills every
 * field before SetActive(true). Time is advanced with Host.Frame and Host.Run. The tests then
 * check the UI objects, the game manager gm, PlayerPrefs and MoPub.calls.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The level intro, the first-play tutorial, the tunnel tutorial and the collected letters.
public class TutorialTests : LevelTest
{
	/// <summary>
	/// Builds count children named Page0, Page1 and so on, passing true only for Page0. With count
	/// 2 that gives Page0 (true) and Page1 (false), which is why the tests expect page 0 shown
	/// first.
	/// </summary>
	static GameObject[] Pages(GameObject parent, int count)
	{
		return Enumerable.Range(0, count).Select(i => Child(parent, "Page" + i, i == 0)).ToArray();
	}

	[Fact]
	public void LevelIntroShowsTheSpeakerAndPagesThroughToTheDrive()
	{
		// The expected speaker name and sprite asserted below depend on this level number.
		BuildLevel(6);
		GameObject root = Make("InGameIntro", false);
		InGameIntro intro = root.AddComponent<InGameIntro>();
		intro.allPages = Pages(root, 2);
		intro.characterImage = Child(root, "Character").AddComponent<Image>();
		intro.characterImages = new Sprite[5];
		intro.nameText = Child(root, "Name").AddComponent<Text>();
		root.SetActive(true);
		Host.Frame();
		Assert.Equal("LEX", intro.nameText.text);
		Assert.Equal("character_2(Clone)", intro.characterImage.sprite.name);

		// A second passes before Continue, so the assertion that startTimer equals Time.time shows
		// the timer is set at the first Continue and not at activation.
		Host.Run(1f);
		intro.Continue();
		Assert.False(intro.allPages[0].activeSelf);
		Assert.True(intro.allPages[1].activeSelf);
		Assert.Equal(Time.time, gm.startTimer);
		Assert.Equal(1, gm.parkedSpots);
		intro.Continue();
		Host.Frame();
		Assert.False(root.activeSelf);
		Assert.True(Loaded("HUD"));
		// Runs just past four seconds after the intro closes before camStart is expected.
		Host.Run(4.1f);
		Assert.True(gm.camStart);
	}

	[Fact]
	public void FirstPlayTutorialWalksItsPagesStoresTheControlsAndShowsTheBanner()
	{
		BuildLevel(5);
		// Time-trial mode with 60 seconds is what produces the challenge sentence asserted after
		// the first frame.
		gm.isTimetrial = true;
		gm.maxTimeInSeconds = 60;
		GameObject root = Make("InGameHUD", false);
		InGameHUD hud = root.AddComponent<InGameHUD>();
		hud.allPages = Pages(root, 2);
		hud.okButton = Child(root, "OK").AddComponent<Button>();
		hud.dynamicChallengeText = Child(root, "Challenge").AddComponent<Text>();
		root.SetActive(true);
		Host.Frame();
		Assert.False(hud.okButton.interactable);
		Assert.Equal("REACH THE PARKING SPOT IN 60 SECONDS!", hud.dynamicChallengeText.text);

		// Control 1 shows the left-hand controls unflipped and control 2 shows the right-hand ones
		// with ControlsFlipped set. A frame runs after each choice before checking.
		hud.SelectControl(1);
		Host.Frame();
		Assert.True(ui.leftHandControls.activeSelf);
		Assert.False(RALVENIXGameConstants.ControlsFlipped);
		hud.SelectControl(2);
		Host.Frame();
		Assert.True(ui.rightHandControls.activeSelf);
		Assert.True(RALVENIXGameConstants.ControlsFlipped);

		hud.NextPage();
		Assert.True(hud.allPages[1].activeSelf);
		hud.NextPage();
		Assert.False(root.activeSelf);
		Assert.True(PlayerPrefs.HasKey("firsttimegameplay"));
		Assert.True(Printed("GA: event First GPlay Controls / Controls / LHD"));
		Assert.Contains("show " + RALVENIXGameConstants.mopubBannerPhoneID + " True", MoPub.calls);

		// Once firsttimegameplay is stored, a fresh HUD deactivates itself as soon as it is
		// activated.
		GameObject again = Make("InGameHUD", false);
		again.AddComponent<InGameHUD>().allPages = Pages(again, 1);
		again.SetActive(true);
		Assert.False(again.activeSelf);
	}

	[Fact]
	public void CompletedTutorialStaysHidden()
	{
		GameObject root = Make("Tutorial", false);
		InGameHUD hud = root.AddComponent<InGameHUD>();
		hud.allPages = Pages(root, 1);
		hud.isTutorial = true;
		root.SetActive(true);
		hud.StartGame();
		Host.Frame();
		// Unity objects compare false once destroyed, so this asserts the tutorial root was
		// destroyed and not merely hidden.
		Assert.False(root);
		Assert.True(PlayerPrefsX.GetBool("tutorialCompleted"));

		// With tutorialCompleted saved, a second tutorial hides itself on activation.
		root = Make("Tutorial", false);
		hud = root.AddComponent<InGameHUD>();
		hud.allPages = Pages(root, 1);
		hud.isTutorial = true;
		root.SetActive(true);
		Assert.False(root.activeSelf);
	}

	[Fact]
	public void TunnelTutorialStopsTheCarTurnsTheCameraAndLeadsToTheFirstSpot()
	{
		BuildLevel(1);
		Steering steering = Make("Steering").AddComponent<Steering>();
		// A non-zero wheel angle lets the later check for zero prove that the tutorial reset the
		// steering.
		steering.wheelAngle = 30;
		GameObject tunnel = Make("Tunnel", false);
		tunnel.AddComponent<BoxCollider>();
		TutorialCamePointCheck check = tunnel.AddComponent<TutorialCamePointCheck>();
		check.CheckPoint = Make("CheckPoint", false);
		check.compassArrow = Make("CompassArrow", false);
		check.mainCam = cam.transform;
		check.camPosToFix = Make("CamPoint").transform;
		check.camPosToFix.position = new Vector3(20, 5, 20);
		check.tunnelShowPopup = Make("TunnelPopup", false);
		check.collectLetterPopup = Make("LetterPopup", false);
		tunnel.SetActive(true);
		// Holding accelerate for a second before the collision means the zero accel asserted
		// afterwards comes from the tunnel stopping the car.
		ui.accelButton.isDown();
		Host.Run(1f);
		// A separate object here lets the final Assert.Same show the tutorial replaced it with the
		// level's first spot.
		gm.currentParkingspot = Make("Tunnel spot");

		// SendMessage invokes the collision handler directly with the car's collider.
		tunnel.SendMessage("OnCollisionEnter", new Collision(carCollider));
		Assert.False(cam.enabled);
		Assert.False(ui.onScreenUIPanel.activeSelf);
		Assert.True(gm.explain);
		Assert.Equal(0f, car.accel);
		Assert.False(GameObject.Find("MiniMapCircle").transform.GetChild(1).GetComponent<Canvas>().enabled);
		Host.Run(2.1f);
		Assert.True(check.tunnelShowPopup.activeSelf);
		Assert.Equal(new Vector3(20, 5, 20), cam.transform.position);

		check.TunnelShowContinue();
		Assert.True(cam.enabled);
		Assert.Equal(0f, steering.wheelAngle);
		Host.Run(1.1f);
		Assert.True(check.collectLetterPopup.activeSelf);
		check.CollectLetterContinue();
		Host.Frame();
		// Unity destroys components at the end of a frame, so the collider's removal is only
		// checked after Host.Frame.
		Assert.Null(tunnel.GetComponent<BoxCollider>());
		Assert.True(ui.onScreenUIPanel.activeSelf);
		Assert.True(check.CheckPoint.activeSelf);
		Assert.True(check.compassArrow.activeSelf);
		Assert.False(check.collectLetterPopup.activeSelf);
		Assert.Same(spot.gameObject, gm.currentParkingspot);
		Assert.False(gm.explain);
	}

	[Fact]
	public void CollectedLettersShowAtOnceOrAreRevealedAfterASecond()
	{
		// Letters 0 and 1 are collected and letter 2 is not. The T0 key makes letter 0 appear at
		// once, while letter 1 is revealed after a second and then stored as H1.
		PlayerPrefsX.SetIntArray("PasswordArray", new[] { 1, 1, 0 });
		PlayerPrefs.SetString("T0", "yes");
		// A count of 2 is what produces the zero-padded "02/30" text.
		RALVENIXGameConstants.CollectedPasswordCountTemp = 2;
		GameObject root = Make("Letters", false);
		IntroNewCity letters = root.AddComponent<IntroNewCity>();
		letters.lettersText = Enumerable.Range(0, 3).Select(i =>
		{
			GameObject tile = Child(root, "Tile" + i);
			tile.AddComponent<Image>();
			tile.AddComponent<Animator>().enabled = false;
			return Child(tile, "Letter").AddComponent<Text>();
		}).ToArray();
		letters.cluesNumber = Child(root, "Clues").AddComponent<Text>();
		letters.collectedLetterImage = Resources.Load<Sprite>("1");
		root.SetActive(true);
		Host.Frame();
		Assert.Equal("02/30", letters.cluesNumber.text);
		Assert.Equal("T", letters.lettersText[0].text);
		Assert.Same(letters.collectedLetterImage, letters.lettersText[0].transform.parent.GetComponent<Image>().sprite);
		Assert.Equal("", letters.lettersText[1].text);
		Host.Run(1.1f);
		Assert.Equal("H", letters.lettersText[1].text);
		Assert.True(letters.lettersText[1].transform.parent.GetComponent<Animator>().enabled);
		Assert.True(PlayerPrefs.HasKey("H1"));
		Assert.Equal("", letters.lettersText[2].text);
	}
}
