/*
 * Builds a level through the LevelTest base and drives it by pressing the on-screen buttons,
 * sending trigger messages with SendMessage and running the host clock, then checks the game
 * manager, car, camera and UI fields. Lives start at three and each counted hit takes one, so most
 * tests read gm.currentDamage after a crash or a check. Several tests pass just by running
 * through, since GameTest's Dispose fails a test when the game's code threw inside a frame.
 */
using Prime31;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Playing a level: its start, driving, crashes, the win, pause and the level's buttons, blinkers,
// cameras and control choice.
public class DriveTests : LevelTest
{
	[Fact]
	public void LevelStartSetsUpTheManagerAndNamesTheLetterSpot()
	{
		// DoubleHealth doubles the starting lives: three become six, where the other tests start
		// from three.
		RALVENIXGameConstants.DoubleHealth = 1;
		BuildLevel(3);
		Assert.Same(gm, GameManager.gameManager);
		Assert.Equal(3, gm.thisLevelNumber);
		// The next level is this one plus one: 3 gives 4.
		Assert.Equal(4, gm.nextLevelNumber);
		Assert.Same(car, gm.myCar);
		Assert.Same(car.gameObject, gm.temp);
		Assert.Same(car.GetComponent<Rigidbody>(), gm.myCarRigidbody);
		Assert.Equal(6, gm.maxDamage);
		Assert.Equal(6, gm.currentDamage);
		Assert.Same(spot.gameObject, gm.currentParkingspot);
		Assert.Equal(GameManager.AllGameStates.INGAME, gm.currentGameState);
		// The spot and its mask icon take the level's letter number, here 3; level 10 names its
		// spot after a blueprint instead.
		Assert.Equal("Letter 3", spot.name);
		Assert.Equal(3, RALVENIXGameConstants.currentLetterNumber);
		Assert.Equal("Letter 3 Icon", maskIcons.transform.GetChild(0).name);
		// With no drive side stored, the right-hand controls show.
		Assert.True(ui.rightHandControls.activeSelf);
		Assert.False(ui.leftHandControls.activeSelf);
	}

	[Fact]
	public void LoadingScreenOutlivesTheLevelLoadThenStartsTheFreeDriveCamera()
	{
		RALVENIXGameConstants.gameModePF = GameModePF.FREE_DRIVE;
		GameObject loading = Make("Loading");
		loading.AddComponent<LoadingScene>();
		Host.Frame();
		BuildLevel(3);
		// Unity objects compare false once destroyed, so this shows the loading screen outlived
		// the level load, and the check after 1.1 s shows it gone.
		Assert.True(loading);
		Assert.False(compass.gameObject.activeSelf);
		Host.Run(1.1f);
		Assert.False(loading);
		// The free drive camera has not started 1.1 s in but has by 5.1 s, and by then the mini
		// map circle's second child canvas is on.
		Assert.False(gm.camStart);
		Host.Run(4f);
		Assert.True(gm.camStart);
		Assert.True(GameObject.Find("MiniMapCircle").transform.GetChild(1).GetComponent<Canvas>().enabled);
	}

	[Fact]
	public void PedalsMoveTheCarAndSlowZonesScaleItsSpeed()
	{
		BuildLevel(5);
		ui.accelButton.isDown();
		Host.Run(1f);
		float speed = car.speed;
		// One second of throttle gives more than 5 units of speed, some forward travel and first
		// gear.
		Assert.True(speed > 5f);
		Assert.True(car.transform.position.z > 2f);
		Assert.Equal(1, car.currentGear);

		GameObject slow = Make("Slow");
		slow.tag = "slow";
		BoxCollider zone = slow.AddComponent<BoxCollider>();
		// The tag slow makes this a slow zone; one frame after entering it with the throttle
		// released, speed is 40 to 50 percent of what it was.
		car.SendMessage("OnTriggerEnter", zone);
		ui.accelButton.isUp();
		Host.Frame();
		Assert.InRange(car.speed, 0.4f * speed, 0.5f * speed);
		car.SendMessage("OnTriggerExit", zone);
		// After leaving the zone and 0.2 s of brake, speed lies between half and all of the
		// earlier value; the handbrake then stops the car in gear 0.
		ui.brakeButton.isDown();
		Host.Run(0.2f);
		Assert.InRange(car.speed, 0.5f * speed, speed);
		ui.brakeButton.isUp();
		car.CarHandBrake(true);
		Host.Run(1f);
		Assert.Equal(0f, car.speed);
		Assert.Equal(0, car.currentGear);
	}

	[Fact]
	public void CrashesCostLivesWithCooldownsAndTheLastLosesTheLevel()
	{
		BuildLevel(5);
		Crash("Obstacle");
		// The first hit takes lives from 3 to 2, hides the third life icon, shows the notification
		// and counts one crash in the profile.
		Assert.Equal(2, gm.currentDamage);
		Assert.False(ui.lives[2].activeSelf);
		Assert.True(ui.notificationPanel.activeSelf);
		Assert.Equal(1, Profile.Crashes);
		// Hits at 0 s and 0.8 s after the counted one are ignored and the one at 1.6 s counts, so
		// the cooldown runs from the counted hit and ignored hits do not restart it.
		Crash("Obstacle");
		Host.Run(0.8f);
		Crash("Obstacle");
		Assert.Equal(2, gm.currentDamage);
		Host.Run(0.8f);
		Crash("Obstacle");
		Assert.Equal(1, gm.currentDamage);
		// At one life the notification warns of the restart; it is gone after 5.1 s.
		Assert.Equal("Gosh! Another hit and you’ll have to start over.", ui.notificationText.text);
		Host.Run(5.1f);
		Assert.False(ui.notificationPanel.activeSelf);

		// With revive on, the last life can go to zero without leaving the game.
		GameConstants.isReviveOn = true;
		Crash("Obstacle");
		Assert.Equal(0, gm.currentDamage);
		Assert.Equal(GameManager.AllGameStates.INGAME, gm.currentGameState);
		GameConstants.isReviveOn = false;
		// Past the cooldown, a hit at zero lives with revive off loses: two frames later GameOver
		// is active and level 6 stays locked.
		Host.Run(1.1f);
		Crash("Obstacle");
		Host.Frame();
		Host.Frame();
		Assert.Equal("GameOver", ActiveScene);
		Assert.False(RALVENIXGameConstants.Level_win_lose);
		Assert.Equal(GameStates.GAME_LOSE, RALVENIXGameConstants.gameState);
		Assert.False(ScoreManager.IsLevelUnlocked(6));
	}

	[Fact]
	public void PedestrianTakesAllLivesAndResetsTheCarToItsSpot()
	{
		BuildLevel(5);
		GameObject second = Make("Parking 2");
		second.transform.position = new Vector3(10, 0, 20);
		MainParker spot2 = second.AddComponent<MainParker>();
		// The car is put back at the spot whose number matches currentParkingNumber, here spot2 at
		// (10, 0, 20).
		spot2.myParkingNumber = 1;
		gm.allParkings = new[] { spot, spot2 };
		gm.currentParkingNumber = 1;
		car.transform.position = new Vector3(5, 0, 5);
		// A pedestrian hit takes every life at once, leaves no object named Pedestrian and sets
		// the pedestrian game-over flag.
		Crash("Pedestrian");
		Assert.Equal(0, gm.currentDamage);
		Assert.False(GameObject.Find("Pedestrian"));
		Assert.True(RALVENIXGameConstants.gameOverByPedestrian);
		Assert.Equal(new Vector3(10, 0, 20), car.transform.position);
		Assert.Equal(GameManager.AllGameStates.GAMELOSE, gm.currentGameState);
	}

	[Fact]
	public void WinningEndsTheLevelOnceWithStarsCoinsAndTheNextLevel()
	{
		P31Prefs.setInt(RALVENIXGameConstants.KEY_COINBALANCE, 100);
		BuildLevel(10);
		Assert.Equal("BMWi8_BluePrint", spot.name);
		// One hit leaves two lives, and the win then gives two stars and 30 coins: 100 becomes
		// 130.
		Crash("Obstacle");
		gm.currentGameState = GameManager.AllGameStates.GAMEWIN;
		Host.Frame();
		Assert.True(GameManager.levelEnd);
		Assert.True(RALVENIXGameConstants.Level_win_lose);
		Assert.Equal(2, RALVENIXGameConstants.currentStarCount);
		Assert.Equal(2, ScoreManager.GetStarsFor(10));
		Assert.True(ScoreManager.IsLevelUnlocked(11));
		Assert.Equal(130, ScoreManager.GetCoinBalance());
		// A later AI win keeps the state at GAMEWIN and pays nothing more; the balance stays 130.
		spot.AIwin();
		Assert.Equal(GameManager.AllGameStates.GAMEWIN, gm.currentGameState);
		Host.Frame();
		Assert.Equal("GameOver", ActiveScene);
		Assert.Equal(GameStates.GAME_WIN, RALVENIXGameConstants.gameState);
		Assert.Equal(130, ScoreManager.GetCoinBalance());
	}

	[Fact]
	public void GamePlayPausesOnBackAndItsButtonsLoadScenesThroughTheInterstitialCheck()
	{
		GamePlay play = Make("GamePlay").AddComponent<GamePlay>();
		play.pauseScreenPanel = Make("PauseScreen", false);
		RALVENIXGameConstants.gameState = GameStates.GAME_PLAY;
		// Escape during play pauses and opens the pause panel; a second press closes it.
		Host.PressKey(KeyCode.Escape);
		Host.Frame();
		Assert.True(play.pauseScreenPanel.activeSelf);
		Assert.Equal(GameStates.GAME_PAUSE, RALVENIXGameConstants.gameState);
		Host.PressKey(KeyCode.Escape);
		Host.Frame();
		Assert.False(play.pauseScreenPanel.activeSelf);

		// Retry reloads GamePlay without asking for an interstitial.
		play.Retry();
		Host.Frame();
		Assert.Equal("GamePlay", ActiveScene);
		Assert.Empty(MoPub.calls);
		// Once InterstitialTimer seconds pass, the two buttons pressed together ask MoPub for
		// exactly one interstitial.
		Host.Run(RALVENIXGameConstants.InterstitialTimer);
		play = Make("GamePlay").AddComponent<GamePlay>();
		play.OpenLevelSelect();
		play.Retry();
		Assert.Equal(new[] { "interstitial " + RALVENIXGameConstants.mopubInterstitialID }, MoPub.calls);
		Host.Frame();
		Assert.Equal(GameStates.GAME_PLAY, RALVENIXGameConstants.gameState);
		Host.Run(RALVENIXGameConstants.InterstitialTimer);
		// With no-ads bought and the timer run again, the button loads LevelSelect and adds no
		// call.
		RALVENIXGameConstants.NoAdsPurchased = true;
		play = Make("GamePlay").AddComponent<GamePlay>();
		play.OpenLevelSelect();
		Host.Frame();
		Assert.Equal("LevelSelect", ActiveScene);
		Assert.Single(MoPub.calls);
	}

	[Fact]
	public void BlinkerButtonsTurnOneSideOnWithSoundAndOffAfterSevenSeconds()
	{
		BuildLevel(5);
		// The car's second child AudioSource plays the blinker tick; 1.1 s of blinking gives two
		// ticks.
		AudioSource sound = car.GetComponentsInChildren<AudioSource>()[1];
		leftBlinker.StartBlinker();
		Assert.True(leftBlinker.myChild.activeSelf);
		Assert.True(car.isLeftBlinkerOn);
		Assert.True(car.leftBlinker[0].activeSelf);
		Host.Run(1.1f);
		Assert.Equal(2, sound.played.Count);
		// Turning one side on turns the other off, and pressing an active side again turns it off.
		rightBlinker.StartBlinker();
		Assert.False(leftBlinker.myChild.activeSelf);
		Assert.False(car.isLeftBlinkerOn);
		Assert.True(car.isRightBlinkerOn);
		rightBlinker.StartBlinker();
		Assert.False(car.isRightBlinkerOn);
		Assert.False(rightBlinker.myChild.activeSelf);

		leftBlinker.StartBlinker();
		// A blinker left on goes off by 7.1 s and plays no further ticks.
		Host.Run(7.1f);
		Assert.False(leftBlinker.myChild.activeSelf);
		Assert.False(car.isLeftBlinkerOn);
		int ticks = sound.played.Count;
		Host.Run(1f);
		Assert.Equal(ticks, sound.played.Count);
	}

	[Fact]
	public void BlinkerZoneRecordsTheSideOnAndShowsItsNotificationOnce()
	{
		BuildLevel(5);
		BlinkerReward zone = Make("BlinkerZone").AddComponent<BlinkerReward>();
		// Entering records the car and shows the blinker notification; each stay then notes which
		// side is blinking.
		zone.SendMessage("OnTriggerEnter", carCollider);
		Assert.Same(car, zone.myCar);
		Assert.True(ui.blinkersNotification.activeSelf);
		leftBlinker.StartBlinker();
		zone.SendMessage("OnTriggerStay", carCollider);
		Assert.True(zone.leftBlinkerStarted);
		Assert.False(zone.rightBlinkerStarted);
		// Leaving forgets the car; the notification hides after 5.1 s and, with the tutorial flag
		// stored, does not show on the next entry.
		zone.SendMessage("OnTriggerExit", carCollider);
		Assert.Null(zone.myCar);
		Host.Run(5.1f);
		Assert.False(ui.blinkersNotification.activeSelf);
		zone.SendMessage("OnTriggerEnter", carCollider);
		Assert.False(ui.blinkersNotification.activeSelf);
		Assert.True(PlayerPrefsX.GetBool("blinkerTutorialComplete"));
	}

	[Fact]
	public void BlinkerZoneKeepsItsCarWhileAnotherCarComesAndGoes()
	{
		BuildLevel(5);
		BlinkerReward zone = Make("BlinkerZone").AddComponent<BlinkerReward>();
		BoxCollider traffic = Child(Child(Make("Traffic"), "Colliders"), "Collider").AddComponent<BoxCollider>();
		traffic.tag = "Car";
		zone.SendMessage("OnTriggerEnter", carCollider);
		// Traffic tagged Car entering and leaving does not clear the player's car, but the player
		// leaving clears it even while traffic stays inside.
		zone.SendMessage("OnTriggerEnter", traffic);
		zone.SendMessage("OnTriggerExit", traffic);
		rightBlinker.StartBlinker();
		zone.SendMessage("OnTriggerStay", carCollider);
		Assert.Same(car, zone.myCar);
		Assert.True(zone.rightBlinkerStarted);
		zone.SendMessage("OnTriggerEnter", traffic);
		zone.SendMessage("OnTriggerExit", carCollider);
		zone.SendMessage("OnTriggerStay", traffic);
		Assert.Null(zone.myCar);
	}

	[Fact]
	public void BlueprintDriveTakesHitsAndTriggersFromObjectsAtTheSceneRoot()
	{
		RALVENIXGameConstants.gameModePF = GameModePF.BLUEPRINTS_DRIVING;
		BuildLevel(5);
		// In blueprint mode a trigger and an obstacle hit from objects with no parent are handled,
		// and the hit still costs one life, 3 to 2.
		car.SendMessage("OnTriggerEnter", Make("Gate").AddComponent<BoxCollider>());
		Crash("Obstacle");
		Assert.Equal(2, gm.currentDamage);
	}

	[Fact]
	public void ControlsWorkWithoutTheirOptionalParts()
	{
		BuildLevel(5);
		// An empty left blinker array, a horn with no image and a pedal with only an image must
		// not throw in a frame or on press.
		car.leftBlinker = new GameObject[0];
		Host.Frame();
		DrivingButtons horn = Make("Horn").AddComponent<DrivingButtons>();
		GameObject bare = Make("Accelerator", false);
		bare.AddComponent<Image>();
		DrivingButtons pedal = bare.AddComponent<DrivingButtons>();
		pedal.isAcce = true;
		bare.SetActive(true);
		Host.Frame();
		horn.isDown();
		pedal.isDown();
		Assert.True(horn.isPressed && pedal.isPressed);
	}

	[Fact]
	public void CameraFollowsTheCarAndSwitchesViews()
	{
		BuildLevel(5);
		cam.StartCam();
		car.transform.position = new Vector3(0, 0, 40);
		Host.Run(1f);
		Vector3 offset = cam.transform.position - car.transform.position;
		// After one second the camera's horizontal offset from the car is between 4 and 10 units.
		Assert.InRange(new Vector2(offset.x, offset.z).magnitude, 4f, 10f);

		// NormalCam toggles: the first call leaves the back view off with yaw 180, the second
		// turns it on.
		cam.NormalCam();
		Assert.False(cam.isBackCam);
		Assert.Equal(180f, cam.yawAngle);
		cam.NormalCam();
		Assert.True(cam.isBackCam);
		cam.BackCam();
		cam.BackCam();
		// The counter reaches 1, the interior view, only on the second BackCam here; two more
		// calls step it to 2 and back to 0 with the normal view.
		Assert.Equal(1, GameConstants.camCounter);
		Assert.Equal(Cars.allCamPos.interior, car.GetComponent<Cars>().currentCamPos);
		cam.BackCam();
		Assert.Equal(2, GameConstants.camCounter);
		cam.BackCam();
		Assert.Equal(0, GameConstants.camCounter);
		Assert.Equal(Cars.allCamPos.normal, car.GetComponent<Cars>().currentCamPos);
	}

	[Fact]
	public void BackCamAfterTheReverseViewRestoresTheSavedSideOrFarView()
	{
		BuildLevel(5);
		cam.StartCam();
		Host.Run(2.1f);
		// BackCam after a NormalCam gives back the view chosen before it: first the side view,
		// then counter 2 with height 3.
		cam.BackCam();
		cam.NormalCam();
		cam.BackCam();
		Assert.True(cam.isSideCam);
		cam.BackCam();
		cam.NormalCam();
		cam.BackCam();
		Host.Frame();
		Assert.Equal(2, GameConstants.camCounter);
		Assert.Equal(3f, cam.height);
	}

	[Fact]
	public void CameraDucksUnderObstaclesAndFreezesInWalls()
	{
		BuildLevel(5);
		CameraDuck duck = Child(cam.gameObject, "Duck").AddComponent<CameraDuck>();
		Chaser chaser = Child(cam.gameObject, "Chaser").AddComponent<Chaser>();
		Host.Frame();
		BoxCollider roof = Make("Roof").AddComponent<BoxCollider>();
		roof.tag = "Obstacle";
		BoxCollider beam = Make("Beam").AddComponent<BoxCollider>();
		beam.tag = "Obstacle";
		// The camera pulls in to distance 6 while any obstacle is inside the duck trigger and
		// returns to 13.33 only when the last one leaves.
		duck.SendMessage("OnTriggerEnter", roof);
		duck.SendMessage("OnTriggerEnter", beam);
		Assert.Equal(6f, cam.distance);
		duck.SendMessage("OnTriggerExit", beam);
		Assert.Equal(6f, cam.distance);
		duck.SendMessage("OnTriggerExit", roof);
		Assert.Equal(13.33f, cam.distance);

		BoxCollider wall = Make("Wall").AddComponent<BoxCollider>();
		wall.tag = "wall";
		// A wall touching the chaser freezes camera updates until it leaves.
		chaser.SendMessage("OnTriggerEnter", wall);
		Assert.True(cam.stopCameraUpdate);
		chaser.SendMessage("OnTriggerExit", wall);
		Assert.False(cam.stopCameraUpdate);
	}

	[Fact]
	public void CompassPointsTheGuideAtTheSpotsCheckpointAndTheMapFollowsTheCar()
	{
		BuildLevel(5);
		Map map = Make("MiniMap").AddComponent<Map>();
		map.playerCam = Make("MiniMapCamera").transform;
		map.playerCam.position = new Vector3(0, 80, 0);
		map.playerMark = Make("PlayerMark").transform;
		car.transform.position = new Vector3(7, 1, 9);
		Host.Run(1f);
		// The mini map camera takes the car's x and z and keeps its own height of 80; the player
		// mark is tilted 90 degrees on x.
		Assert.Equal(new Vector3(7, 80, 9), map.playerCam.position);
		Assert.Equal(90f, map.playerMark.eulerAngles.x, 3);

		// The yaw toward the spot's checkpoint comes from Atan2(x, z) and must match the compass
		// to within about half a degree; the city pointer's z angle mirrors the compass's local
		// yaw.
		Vector3 toCheckpoint = spot.myCheckPoint.transform.position - compass.transform.position;
		float yaw = Mathf.Atan2(toCheckpoint.x, toCheckpoint.z) * Mathf.Rad2Deg;
		Assert.Equal(0f, Mathf.DeltaAngle(yaw, compass.transform.eulerAngles.y), 0);
		Assert.Equal(0f, Mathf.DeltaAngle(-compass.transform.localEulerAngles.y, DetectCity.instance.pointer.localEulerAngles.z), 3);
	}

	[Fact]
	public void ControlSelectStoresTheDriveSideAndResumes()
	{
		BuildLevel(5);
		GameObject panel = Make("ControlSelect", false);
		ControlSelect select = panel.AddComponent<ControlSelect>();
		select.LHC = Child(panel, "LHC").AddComponent<Button>();
		select.RHC = Child(panel, "RHC").AddComponent<Button>();
		panel.SetActive(true);
		// Frames still run at time scale 0; the panel disables the stored side's button, right by
		// default, with the manager's AudioSource enabled.
		Time.timeScale = 0;
		Host.Frame();
		Assert.False(select.RHC.interactable);
		Assert.True(gm.GetComponent<AudioSource>().enabled);
		select.SelectLHC();
		Host.Frame();
		// Left is stored as drive 1 and right as 2; each choice swaps which button is disabled and
		// which controls show.
		Assert.Equal(1, PlayerPrefs.GetInt("drive"));
		Assert.False(select.LHC.interactable);
		Assert.True(select.RHC.interactable);
		Assert.True(ui.leftHandControls.activeSelf);
		select.SelectRHC();
		Host.Frame();
		Assert.Equal(2, PlayerPrefs.GetInt("drive"));
		Assert.True(ui.rightHandControls.activeSelf);
		Assert.False(ui.leftHandControls.activeSelf);
		// Continue restores time scale 1 and hides the panel.
		select.OnContinue();
		Assert.Equal(1f, Time.timeScale);
		Assert.False(panel.activeSelf);
	}
}
