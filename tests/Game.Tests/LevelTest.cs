/*
 * Builds by hand, for tests that play a level, the objects a level scene holds after Unity loads
 * it. BuildLevel first loads the roadsigns scene and runs a frame. It then makes each top-level
 * object inactive through Root, adds and links its components, and finally activates all roots
 * together and runs one more frame, so no component starts before the references it reads are set.
 * The protected fields keep the pieces tests act on or check, and Crash hands the car a collision
 * by tag.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The base of the tests that play a level: builds a level scene as Unity loads it (the game manager with
// GamePlay, the player's car, the main camera with CarCameras and its compass, the minimap, the UI with
// its driving buttons, blinkers and panels, the audio, the city guide, a parking spot), inactive, wired as
// the inspector would, then activated.
public abstract class LevelTest : GameTest
{
	protected GameManager gm;
	protected GamePlay gamePlay;
	protected VehicleControl car;
	protected BoxCollider carCollider;
	protected CarCameras cam;
	protected Compass compass;
	protected UIManager ui;
	protected Blinkers leftBlinker, rightBlinker;
	protected MainParker spot;
	protected GameObject maskIcons;
	/// <summary>
	/// Top-level objects made by the current BuildLevel call, in order of creation; only these are
	/// switched on at the end of the build.
	/// </summary>
	readonly List<GameObject> roots = new List<GameObject>();

	protected LevelTest()
	{
		Program.BuildPersistentObjects();
	}

	/// <summary>
	/// Every root is created inactive and recorded, so its components wait for the final activation
	/// in BuildLevel.
	/// </summary>
	GameObject Root(string name)
	{
		GameObject go = Make(name, false);
		roots.Add(go);
		return go;
	}

	/// <summary>
	/// A pedal is either accelerator or brake: isBrake is always set to the opposite of isAcce.
	/// </summary>
	static DrivingButtons Pedal(GameObject parent, string name, bool isAcce)
	{
		GameObject go = Child(parent, name);
		go.AddComponent<Animator>();
		go.AddComponent<Image>();
		DrivingButtons button = go.AddComponent<DrivingButtons>();
		button.isAcce = isAcce;
		button.isBrake = !isAcce;
		return button;
	}

	/// <summary>
	/// The blinker's lit child starts hidden; BuildLevel links the two blinkers to each other once
	/// both exist.
	/// </summary>
	Blinkers Blinker(GameObject parent, string name, Blinkers.BlinkerType type)
	{
		Blinkers blinker = Child(parent, name).AddComponent<Blinkers>();
		blinker.myType = type;
		blinker.myChild = Child(blinker.gameObject, "On", false);
		return blinker;
	}

	protected void BuildLevel(int level)
	{
		// Set before anything is built, so components read the requested level number when they
		// start.
		RALVENIXGameConstants.startLevelNo = level;
		// Cleared so that a second BuildLevel in the same test, as PauseTests does, activates only
		// the objects of the new build.
		roots.Clear();
		SceneManager.LoadScene("roadsigns");
		// The frame lets the roadsigns load finish before any level object is made.
		Host.Frame();
		GameObject manager = Root("Game Manager");
		gm = manager.AddComponent<GameManager>();
		manager.AddComponent<AudioSource>().enabled = false;
		gamePlay = manager.AddComponent<GamePlay>();
		gamePlay.pauseScreenPanel = Child(manager, "PauseScreen", false);

		GameObject carRoot = Root("AstonMartinAMRB");
		// The root and the collider below it both carry the Car tag.
		carRoot.tag = "Car";
		car = carRoot.AddComponent<VehicleControl>();
		Cars cars = carRoot.AddComponent<Cars>();
		cars.carName = "AstonMartinAMRB";
		// Health 3 matches the three life icons given to the UI further down.
		cars.health = 3;
		cars.body = Child(carRoot, "Body").AddComponent<MeshRenderer>();
		cars.interiorPoint = Child(carRoot, "Interior").transform;
		GameObject lights = Child(carRoot, "Blinkers");
		car.leftBlinker = new[] { Child(lights, "Left", false) };
		car.rightBlinker = new[] { Child(lights, "Right", false) };
		carRoot.AddComponent<CustomPlayerController>();
		carRoot.AddComponent<Rigidbody>();
		carCollider = Child(Child(carRoot, "Colliders"), "Collider").AddComponent<BoxCollider>();
		carCollider.tag = "Car";

		GameObject camera = Root("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		cam = camera.AddComponent<CarCameras>();
		compass = Child(camera, "Compass").AddComponent<Compass>();
		compass.distance = Child(camera, "Distance").AddComponent<Text>();
		GameObject minimap = Root("MiniMapCircle");
		Child(minimap, "Mask");
		Child(minimap, "Canvas").AddComponent<Canvas>();
		maskIcons = Root("Mask Icons");

		GameObject audio = Root("Audio");
		AudioManager sounds = audio.AddComponent<AudioManager>();
		sounds.honkAudio = new AudioClip();
		sounds.blipAudio = new AudioClip();
		GameObject guide = Root("Guide");
		guide.AddComponent<DetectCity>().pointer = Child(guide, "Pointer").transform;

		GameObject canvas = Root("UI");
		ui = canvas.AddComponent<UIManager>();
		ui.onScreenUIPanel = Child(canvas, "OnScreenUI");
		ui.lives = new[] { Child(canvas, "Life1"), Child(canvas, "Life2"), Child(canvas, "Life3") };
		ui.leftHandControls = Child(canvas, "LeftHand");
		ui.rightHandControls = Child(canvas, "RightHand");
		ui.accelButton = Pedal(canvas, "Accelerator", true);
		ui.brakeButton = Pedal(canvas, "Brake", false);
		ui.notificationPanel = Child(canvas, "Notification", false);
		ui.notificationText = Child(ui.notificationPanel, "Text").AddComponent<Text>();
		ui.missedPopup = Child(canvas, "Popup", false);
		ui.missedPopupText = Child(ui.missedPopup, "Text").AddComponent<Text>();
		ui.blinkersNotification = Child(canvas, "BlinkersNotification", false);
		ui.onScreenUIPanel = Child(canvas, "OnScreenUI");
		ui.timeTextBG = Child(canvas, "TimeTextBG");
		ui.rewardPenaltyPanel = Child(canvas, "RewardPenalty", false);
		ui.rewardPenaltyText = Child(ui.rewardPenaltyPanel, "Text").AddComponent<Text>();
		leftBlinker = Blinker(canvas, "LeftBlinker", Blinkers.BlinkerType.Left);
		rightBlinker = Blinker(canvas, "RightBlinker", Blinkers.BlinkerType.Right);
		// Each blinker holds the other, set only after both exist.
		leftBlinker.otherBlinker = rightBlinker;
		rightBlinker.otherBlinker = leftBlinker;

		GameObject parking = Root("Parking");
		// The spot sits 100 units ahead on z, and its checkpoint child sits at (50, 0, 50).
		parking.transform.position = new Vector3(0, 0, 100);
		spot = parking.AddComponent<MainParker>();
		parking.AddComponent<bl_MiniMapItem>();
		Child(parking, "CheckPoint").transform.position = new Vector3(50, 0, 50);

		// All roots switch on together, and the next frame runs their Start methods with every
		// reference already set.
		foreach (GameObject root in roots) root.SetActive(true);
		Host.Frame();
	}

	// What Unity's physics would deliver when the car hits a collider with that tag.
	protected void Crash(string tag)
	{
		// The tag is used both as the obstacle's name and as its tag.
		BoxCollider obstacle = Make(tag).AddComponent<BoxCollider>();
		obstacle.tag = tag;
		// SendMessage calls OnCollisionEnter on each component of the car root that has one,
		// passing a Collision built on the obstacle.
		car.SendMessage("OnCollisionEnter", new Collision(obstacle));
	}
}
