/*
 * Exercises the garage and its helper components inside a test host. Tests seed prefs or game
 * flags, build a scene or bare objects, press handlers directly and advance frames with Host.Frame
 * before they assert on the shown car, button states, texts and stored prefs. OpenGarage relies on
 * the constructor's persistent objects, which supply the car catalogue it walks. It also equips
 * every catalogue prefab with a Cars component so the one spawned car can be found through
 * ShownCars. The later tests build GarageManager, GarageButtons, DragMouseOrbit and RandomizeCars
 * from inactive objects, so their fields are set before their start code runs.
 */
using System.Linq;
using Prime31;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The garage: opening it on the current car, browsing, unlocking with coins or in the store, selecting a car
// and its colours; GarageManager's garage, the garage button, the car-select orbit and the first launch's car.
public class GarageTests : GameTest
{
	/// <summary>
	/// Set by OpenGarage. A test that reopens the garage gets the new screen here, so earlier
	/// references are not reused.
	/// </summary>
	BaseGarage garage;

	/// <summary>
	/// xUnit makes a new instance for each test, so the persistent objects are built, and given one
	/// frame, before every test body.
	/// </summary>
	public GarageTests()
	{
		Program.BuildPersistentObjects();
		Host.Frame();
	}

	// What the real car prefab holds and the placeholder (an empty object of the car's name) cannot: its
	// Cars component with the car's name, five paints and the body they go on.
	static GameObject Prefab(string car)
	{
		// The prefab asset is shared across calls. The ?? reuses a Cars component already on it
		// instead of adding a second, while the five paints are replaced on every call.
		GameObject prefab = Resources.Load<GameObject>("CarsPrefab/" + car);
		Cars cars = prefab.GetComponent<Cars>() ?? prefab.AddComponent<Cars>();
		cars.carName = car;
		cars.myMaterials = Enumerable.Range(0, 5).Select(i => new Material()).ToArray();
		// A body is added only when none is set, with one material slot, which the colour test
		// reads as body.materials[0].
		if (cars.body == null) (cars.body = prefab.AddComponent<MeshRenderer>()).materials = new Material[1];
		return prefab;
	}

	/// <summary>
	/// The tag lets Camera.main find this camera.
	/// </summary>
	static void MainCamera() { Make("Main Camera").AddComponent<Camera>().tag = "MainCamera"; }

	// The Garage scene as the game loads it: the main camera and the garage screen, wired as the inspector
	// would, its colour slider panels and not-enough-coins popup hidden and its Drive button labelled.
	void OpenGarage()
	{
		// The frame after LoadScene lets the scene finish loading, so Screen can find its
		// BaseGarage before the patching below.
		SceneManager.LoadScene("Garage");
		Host.Frame();
		MainCamera();
		// Prefabs are prepared before the garage's own startup frames, which spawn the current car
		// from them.
		foreach (_CarProperties car in CarProperties._instance.Cars) Prefab(car._CarName);
		garage = Screen<BaseGarage>();
		foreach (GameObject hidden in new[] { garage.ColorSliderParent, garage.ColorSliderPurchase, garage.NotEnoughCoinsSlider }) hidden.SetActive(false);
		Child(garage.SelectCurrentCar.gameObject, "Label").AddComponent<Text>();
		// The first test checks that the shown car stands at exactly this point.
		garage.carSpawnPoint.position = new Vector3(1, 0, 2);
		// Two frames let the garage start and spawn its car before any test reads it.
		Host.Frame();
		Host.Frame();
	}

	/// <summary>
	/// Tests call Single() on this, asserting that exactly one car is in the scene.
	/// </summary>
	static Cars[] ShownCars() { return (Cars[])Object.FindObjectsOfType(typeof(Cars)); }
	/// <summary>
	/// The true argument finds the Label's Text even while the button is inactive.
	/// </summary>
	string Drive { get { return garage.SelectCurrentCar.GetComponentInChildren<Text>(true).text; } }
	static int Coins { get { return ScoreManager.GetCoinBalance(); } }
	/// <summary>
	/// Order is coins, store, drive. For example {true, true, false} is a locked car that can be
	/// bought with coins or in the store, and {false, false, true} is an owned car.
	/// </summary>
	bool[] Buttons() { return new[] { garage.CoinsButton, garage.IAPButton, garage.SelectCurrentCar }.Select(b => b.gameObject.activeSelf).ToArray(); }

	/// <summary>
	/// Positive steps press Next and negative ones press Previous, running a frame after each press
	/// so the garage swaps the car. Move(-2) presses Previous twice.
	/// </summary>
	void Move(int steps)
	{
		for (int i = 0; i < System.Math.Abs(steps); i++)
		{
			if (steps > 0) garage._Next(); else garage._Previous();
			Host.Frame();
		}
	}

	[Fact]
	public void GarageOpensOnTheCurrentCarWithItsRouteAndStatsAndBrowsesToTheEnds()
	{
		PlayerPrefs.SetString("CurrentCar", "Ferrari512SM");
		OpenGarage();
		// The current car's catalogue index is 4, and the later moves are counted from it.
		Assert.Equal(4, RALVENIXGameConstants.Last_Current_Index);
		Assert.Equal("Ferrari512SM", ShownCars().Single().carName);
		Assert.Equal(new Vector3(1, 0, 2), garage.CurrentVisibleCar.transform.position);
		Assert.Equal(new[] { true, true, false }, Buttons());
		Assert.Equal(new[] { "5000", "$ 3.99", "140mph", "30 Coins", "5", "DRIVE" },
			new[] { garage.CoinButtonText.text, garage.IAPButtonText.text, garage.CarSpeed.text, garage.CarPayOff.text, garage.CarNumber.text, Drive });
		// The first three of six health bars show the barON sprite.
		Assert.Equal(new[] { true, true, true, false, false, false }, garage.healthBars.Take(6).Select(bar => bar.GetComponent<Image>().sprite == garage.barON));
		Assert.True(garage.ColorButtonParent.activeSelf && garage.ComboButton.activeSelf);
		Assert.False(garage.ColorSliderParent.activeSelf);
		Assert.Equal(new[] { "500", "$ 9.99" }, new[] { garage.ColorSliderDynamic.text, garage.ComboPrice.text });

		// Two steps back from index 4 is index 2, a blueprint car with no coin price, so only the
		// store button shows.
		Move(-2);
		Assert.Equal("BMW_i8", ShownCars().Single().carName);
		Assert.Equal(new[] { false, true, false }, Buttons());
		Assert.True(garage.bluePrintsObject.activeSelf);
		Assert.Equal("7 BLUEPRINTS TO UNLOCK, FIND IN BOTH CITIES", garage.bluePrintsDisplayText.text);
		// Index 0 is owned, so only Drive shows, and Previous turns off at the first car.
		Move(-2);
		Assert.Equal(new[] { false, false, true }, Buttons());
		Assert.False(garage.PreviousButton.interactable);
		Assert.True(garage.NextButton.interactable);
		// Thirteen Next presses from index 0 reach ToyotaFcv, the last catalogue car in the next
		// test, so Next turns off there.
		Move(13);
		Assert.Equal("ToyotaFcv", ShownCars().Single().carName);
		Assert.Equal(new[] { true, false, false }, Buttons());
		Assert.Equal("14000", garage.CoinButtonText.text);
		Assert.False(garage.NextButton.interactable);
		Assert.True(garage.PreviousButton.interactable);
	}

	[Fact]
	public void JumpingToTheLastCarTurnsNextOff()
	{
		OpenGarage();
		// OpenCar takes an index directly, so the Next and Previous states are checked without
		// stepping.
		garage.OpenCar(CarProperties._instance.Cars.Length - 1);
		Host.Frame();
		Assert.Equal("ToyotaFcv", ShownCars().Single().carName);
		Assert.False(garage.NextButton.interactable);
		Assert.True(garage.PreviousButton.interactable);
	}

	[Fact]
	public void CoinsUnlockTheCarOnlyWhenTheyCoverItAndTheStoreOnlyWhenPaid()
	{
		P31Prefs.setInt(RALVENIXGameConstants.KEY_COINBALANCE, 1500);
		PlayerPrefs.SetString("CurrentCar", "AstonMartinDP100");
		OpenGarage();
		garage.CoinPurchaseButton();
		Assert.True(garage.CarLockedPopUp.activeSelf);
		// The car costs more than the 1500 held, and the message gives the 500 shortfall. The
		// later purchase at 2500 leaves 500 and records 2000 used.
		Assert.Equal("UH-OH!\nYOU NEED 500 COINS MORE TO UNLOCK THIS CAR.", garage.carCost.text);
		garage.LaterCar();
		Assert.False(garage.CarLockedPopUp.activeSelf);
		// IAP.paymentApproved is not set yet, so neither the car's store purchase nor the combo
		// unlocks anything or takes coins.
		garage.IAPPurchaseButton();
		garage.IAP_Combo();
		Host.Frame();
		Assert.Equal(1500, Coins);
		Assert.Equal(new[] { "AstonMartinAMRB" }, CarProperties._instance.Cars.Where(car => car._IsCarUnlocked).Select(car => car._CarName));
		Assert.False(RALVENIXGameConstants.ComboPurchased || P31Prefs.getBool("CarIsUnlock_AstonMartinDP100"));
		Assert.True(garage.ComboButton.activeSelf);

		P31Prefs.setInt(RALVENIXGameConstants.KEY_COINBALANCE, 2500);
		garage.CoinPurchaseButton();
		Host.Frame();
		Assert.Equal(500, Coins);
		Assert.Equal("500", garage.coinBalance.text);
		// Index 1 of the catalogue is this car. Owning it makes the drive button the only one
		// shown.
		Assert.True(P31Prefs.getBool("CarIsUnlock_AstonMartinDP100") && CarProperties._instance.Cars[1]._IsCarUnlocked);
		Assert.Equal(new[] { false, false, true }, Buttons());
		Assert.Equal(2000, RALVENIXGameConstants.TotalCreditsUsed);
		Assert.Equal(2, Profile.CarsOwned);

		// One step from index 1 reaches BMW_i8 at index 2. With payment approved, the store
		// purchase unlocks it and makes it the current car.
		Move(1);
		IAP.paymentApproved = true;
		garage.IAPPurchaseButton();
		Host.Frame();
		Assert.True(P31Prefs.getBool("CarIsUnlock_BMW_i8") && CarProperties._instance.Cars[2]._IsCarUnlocked);
		Assert.Equal("BMW_i8", RALVENIXGameConstants.CurrentCar);
		Assert.Equal(new[] { false, false, true }, Buttons());
	}

	[Fact]
	public void SelectingAnOwnedCarStoresItAndGoesBackWhereTheGarageWasOpenedFrom()
	{
		P31Prefs.setBool("CarIsUnlock_Chevrolet_FNR", true);
		PlayerPrefs.SetString("CurrentCar", "AstonMartinAMRB");
		RALVENIXGameConstants.GarageFromLevelSelect = true;
		OpenGarage();
		// The current car shows DRIVING, and a different owned car shows DRIVE.
		Assert.Equal("DRIVING", Drive);
		Move(3);
		Assert.Equal("DRIVE", Drive);
		Assert.Equal(new[] { false, false, true }, Buttons());
		// GarageFromLevelSelect sends the selection back to LevelSelect and is cleared, so the
		// second selection below goes to ChapterSelect.
		garage.SelectCar();
		Host.Frame();
		Assert.Equal("Chevrolet_FNR", RALVENIXGameConstants.CurrentCar);
		Assert.Equal("LevelSelect", ActiveScene);
		Assert.False(RALVENIXGameConstants.GarageFromLevelSelect);

		OpenGarage();
		// The stored current car, Chevrolet_FNR at index 3, is where the reopened garage starts.
		Assert.Equal(3, RALVENIXGameConstants.Last_Current_Index);
		garage.SelectCar();
		Host.Frame();
		Assert.Equal("ChapterSelect", ActiveScene);
		Assert.Equal(GameStates.CHAPTER_SELECT, RALVENIXGameConstants.gameState);
	}

	[Fact]
	public void ColourChoiceIsStoredAndTheSliderBoughtWithCoinsOrOfferedInTheStorePaintsTheCar()
	{
		P31Prefs.setInt(RALVENIXGameConstants.KEY_COINBALANCE, 300);
		OpenGarage();
		// A colour index both paints the body with that entry of myMaterials and is stored per
		// car.
		garage.ColorButton_MultipleColor_func(2);
		Assert.Equal(2, PlayerPrefs.GetInt("CurrentColorOf_AstonMartinAMRB"));
		Cars shown = ShownCars().Single();
		Assert.Same(shown.myMaterials[2], shown.body.materials[0]);
		Assert.Equal(2, shown.currentColor);
		// Index 4, the fifth paint, needs the colour slider. Choosing it before the slider is
		// bought swaps the colour buttons for the slider purchase panel.
		garage.ColorButton_MultipleColor_func(4);
		Assert.True(garage.ColorSliderPurchase.activeSelf);
		Assert.False(garage.ColorButtonParent.activeSelf);
		// 300 coins do not cover the slider price of 500 that the first test reads, so only the
		// not-enough popup shows.
		garage.ColorSliderPurchaseButton();
		Assert.True(garage.NotEnoughCoinsSlider.activeSelf);
		Assert.False(RALVENIXGameConstants.IsColorPickerPurchased);
		garage.ColorSliderStore();
		Host.Frame();
		Assert.True(Loaded("Store"));
		Assert.False(garage.NotEnoughCoinsSlider.activeSelf);
		Assert.Equal(300, Coins);

		// 800 covers the price and leaves 800 - 500 = 300.
		P31Prefs.setInt(RALVENIXGameConstants.KEY_COINBALANCE, 800);
		garage.ColorSliderPurchaseButton();
		Assert.True(RALVENIXGameConstants.IsColorPickerPurchased && garage.ColorSliderParent.activeSelf);
		Assert.False(garage.ColorSliderPurchase.activeSelf);
		Assert.Equal(300, Coins);
		// The slider value and the resulting blue component are stored under per-car keys. The mix
		// of the fifth paint follows from the value.
		garage.ColorSlider.value = 1.5f;
		garage.ColorSliderValueChange();
		Color paint = ShownCars().Single().myMaterials[4].color;
		Assert.Equal(new[] { 0f, 0.5f, 0.5f }, new[] { paint.r, paint.g, paint.b });
		Assert.Equal(4, PlayerPrefs.GetInt("CurrentColorOf_AstonMartinAMRB"));
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("ColorCodeOf5thMat_blue_AstonMartinAMRB"));
		Assert.Equal(1.5f, PlayerPrefs.GetFloat("AstonMartinAMRBColoSliderVal"));
	}

	[Fact]
	public void PaidComboFromTheStoreOverTheGarageUnlocksTheShownCar()
	{
		PlayerPrefs.SetString("CurrentCar", "AstonMartinDP100");
		OpenGarage();
		Store store = null;
		// The handler builds the Store screen as its scene loads. It is subscribed before
		// OpenStore so the store exists by the next frame.
		SceneManager.sceneLoaded += (scene, mode) => { if (scene.name == "Store") store = StoreTests.BuildStore(); };
		garage.OpenStore();
		Host.Frame();
		IAP.paymentApproved = true;
		store.IAP_Combo();
		// Two frames let the paid combo reach the garage before the buttons are read; the shown
		// car then counts as owned.
		Host.Frame();
		Host.Frame();
		Assert.Equal(new[] { false, false, true }, Buttons());
	}

	[Fact]
	public void BackKeyClosesTheGaragePopupsAndLeavesByModeAndOrigin()
	{
		OpenGarage();
		// One Escape both closes the open popup and leaves the garage. Where it goes depends on
		// gameModePF.
		garage.CarLockedPopUp.SetActive(true);
		RALVENIXGameConstants.gameModePF = GameModePF.CHALLENGE;
		Host.PressKey(KeyCode.Escape);
		Host.Frame();
		Assert.False(garage.CarLockedPopUp.activeSelf);
		Assert.Equal("LevelSelect_Challenge", ActiveScene);

		RALVENIXGameConstants.gameModePF = GameModePF.NORMAL;
		OpenGarage();
		Host.PressKey(KeyCode.Escape);
		Host.Frame();
		Assert.Equal("ChapterSelect", ActiveScene);
	}

	[Fact]
	public void GarageManagerShowsOneCarAtATimeAndStopsAtTheEnds()
	{
		MainCamera();
		// The object is made inactive so allCars is assigned before GarageManager's start code
		// runs on SetActive.
		GameObject spot = Make("Garage", false);
		GarageManager manager = spot.AddComponent<GarageManager>();
		manager.allCars = new[] { "AstonMartinAMRB", "BMW_i8", "ToyotaFcv" }.Select(Prefab).ToArray();
		spot.SetActive(true);
		Host.Frame();
		// shown[i] is checked before presses[i]. Previous at the first car and Next at the last
		// car leave the shown car unchanged.
		string[] shown = { "AstonMartinAMRB", "AstonMartinAMRB", "BMW_i8", "ToyotaFcv", "ToyotaFcv", "BMW_i8" };
		System.Action[] presses = { manager.PreviousCar, manager.NextCar, manager.NextCar, manager.NextCar, manager.PreviousCar };
		for (int i = 0; i < shown.Length; i++)
		{
			Assert.Equal(shown[i], ShownCars().Single().carName);
			if (i < presses.Length) presses[i]();
			Host.Frame();
		}
	}

	[Fact]
	public void GarageButtonShowsARandomCarAndTheNewCarBadgeWhileItsFlagIsSet()
	{
		GameConstants.ShowNewxCarBlip = true;
		// Made inactive so the button and its image exist before GarageButtons starts.
		GameObject parent = Make("Menu", false);
		parent.AddComponent<Button>();
		GameObject button = Child(parent, "Garage");
		button.AddComponent<Button>();
		GarageButtons garageButton = button.AddComponent<GarageButtons>();
		garageButton.carImage = Child(button, "Car").AddComponent<Image>();
		parent.SetActive(true);
		Host.Frame();
		// The car sprite comes from a texture named 1 to 5, and the test accepts any of them.
		Assert.Contains(garageButton.carImage.sprite.texture.name, new[] { "1", "2", "3", "4", "5" });
		Assert.Equal(Color.white, parent.GetComponent<Button>().colors.pressedColor);
		Assert.Equal("exclamationMark", garageButton.SpawnerBlip.GetComponent<RawImage>().texture.name);
		Assert.Same(button.transform, garageButton.SpawnerBlip.transform.parent);

		GameConstants.ShowNewxCarBlip = false;
		// Turning the button off and on re-runs its enable code, which hides the badge once the
		// flag is cleared.
		button.SetActive(false);
		button.SetActive(true);
		Assert.False(garageButton.SpawnerBlip.activeSelf);
	}

	[Fact]
	public void DraggingTurnsTheCarOnlyInCarSelectAndResetGoesBackToSceneOne()
	{
		DragMouseOrbit orbit = Make("Car").AddComponent<DragMouseOrbit>();
		orbit._sensitivity = 1;
		void Drag(Vector3 by)
		{
			Host.MouseButton(0, true);
			Host.Frame();
			Host.MoveMouse(Input.mousePosition + by);
			Host.Frame();
			Host.MouseButton(0, false);
			Host.Frame();
		}
		// The same 30-pixel horizontal drag is made in MODE_SELECT and then CAR_SELECT. Only the
		// CAR_SELECT drag turns the car, ending at a yaw of 10 degrees with sensitivity 1.
		foreach (GameConstants.Scenes scene in new[] { GameConstants.Scenes.MODE_SELECT, GameConstants.Scenes.CAR_SELECT })
		{
			GameConstants.constants.currentScene = scene;
			Drag(new Vector3(30, 0, 0));
		}
		Assert.Equal(10f, orbit.transform.eulerAngles.y, 3);
		orbit.transform.eulerAngles = new Vector3(-1, 10, 0); // pitched just below level: the drag stops at 0
		Drag(new Vector3(0, 3, 0));
		Assert.InRange(Mathf.DeltaAngle(0, orbit.transform.eulerAngles.x), -1f, 0f);
		// ResetCam loads Intro within a second and Level_1_1 about 0.2 seconds later.
		orbit.ResetCam();
		Host.Run(1f);
		Assert.Equal("Intro", ActiveScene);
		Host.Run(0.2f);
		Assert.Equal("Level_1_1", ActiveScene);
		// GameConstants.constants is static, so the scene is put back to MODE_SELECT for tests
		// that run after this one.
		GameConstants.constants.currentScene = GameConstants.Scenes.MODE_SELECT;
	}

	[Fact]
	public void FirstLaunchShowsTheFirstCarOnceThenARandomOne()
	{
		// Tablet screen: 2048 by 1536 at 264 dpi. The first launch's camera position below is
		// checked on this screen.
		Host.SetScreen(2048, 1536, 264);
		string[] cars = CarProperties._instance.Cars.Select(car => car._CarName + "(Clone)").ToArray();
		for (int launch = 0; launch < 2; launch++)
		{
			// A fresh inactive spawner each launch gets its camera before RandomizeCars starts.
			// Its x is the launch number, so each spawned car's position shows which spawner made
			// it.
			GameObject spawner = Make("Spawner", false);
			spawner.transform.position = new Vector3(launch, 0, 5);
			RandomizeCars randomize = spawner.AddComponent<RandomizeCars>();
			randomize.camPos = Make("Camera").transform;
			spawner.SetActive(true);
			Host.Frame();
			// The last Transform whose name ends in (Clone) is taken as this launch's spawned car.
			Transform car = ((Transform[])Object.FindObjectsOfType(typeof(Transform))).Last(t => t.name.EndsWith("(Clone)"));
			Assert.Equal(new Vector3(launch, 0, 5), car.position);
			// The first launch may only spawn the first catalogue car and clears startedFirstTime.
			// The second launch then accepts any car.
			Assert.Contains(car.name, launch == 0 ? cars.Take(1) : cars);
			Assert.False(RALVENIXGameConstants.startedFirstTime);
			if (launch == 0) Assert.Equal(new Vector3(-8.53f, 2.76f, -13.18f), randomize.camPos.localPosition);
		}
	}
}
