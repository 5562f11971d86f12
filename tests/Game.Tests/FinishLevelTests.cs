/*
 * Builds a level through LevelTest, sends the car's trigger messages to pickups, rule zones and
 * gates, runs the host clock and checks the saved progress, coins, game state and scene loads that
 * follow. Every scene load is recorded in loads, with additive ones marked, so tests can check
 * which scenes loaded and how often. A second class checks the car catalogue that the persistent
 * objects build, with the unlock flags set before the build.
 */
using System.Collections.Generic;
using System.Linq;
using Prime31;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Finishing a level: letters, blueprints and coins picked up, the AI race, the road rules (double line,
// speed check, stop sign) and the city gates.
public class FinishLevelTests : LevelTest
{
	/// <summary>
	/// Scene loads in order, such as "InfoScreen +" for an additive load and "GameOver" for a
	/// single one.
	/// </summary>
	readonly List<string> loads = new List<string>();

	public FinishLevelTests()
	{
		// Subscribed in the constructor, before the test body runs, so every load the test makes
		// is recorded.
		SceneManager.sceneLoaded += (scene, mode) => loads.Add(scene.name + (mode == LoadSceneMode.Additive ? " +" : ""));
	}

	// A pickup's trigger zone, under the pickup (or spot) that it hides.
	static ParkCheck Zone(GameObject pickup) { return Child(pickup, "Zone").AddComponent<ParkCheck>(); }

	// The car driving into a trigger, as the physics reports it.
	void Enter(Component trigger, int times = 1)
	{
		// Each message is one entry; sending two checks that a zone counts only once.
		for (int i = 0; i < times; i++) trigger.SendMessage("OnTriggerEnter", carCollider);
	}

	[Fact]
	public void CityLetterAndBlueprintSpotsCountOnceAndWinTheLevel()
	{
		BuildLevel(3);
		ParkCheck letter = Zone(spot.gameObject);
		Host.Frame();
		Enter(letter, 2);
		// Entering twice still counts the letter once: the 30-slot password array holds 1 only in
		// slot 3 (index 2), and both counts are 1.
		Assert.Equal(Enumerable.Range(1, 30).Select(letter => letter == 3 ? 1 : 0), PlayerPrefsX.GetIntArray("PasswordArray"));
		Assert.Equal(1, RALVENIXGameConstants.CollectedPasswordCount);
		Assert.Equal(1, RALVENIXGameConstants.CollectedPasswordCountTemp);
		Assert.False(ui.timeTextBG.activeSelf);
		// One frame after the pickup GameOver is active, with three stars, level 4 unlocked and a
		// balance of 40.
		Host.Frame();
		Assert.Equal("GameOver", ActiveScene);
		Assert.True(RALVENIXGameConstants.Level_win_lose);
		Assert.Equal(3, ScoreManager.GetStarsFor(3));
		Assert.True(ScoreManager.IsLevelUnlocked(4));
		Assert.Equal(40, ScoreManager.GetCoinBalance());

		// Level 10's spot is a blueprint; two entries add one BMW i8 blueprint and also win the
		// level.
		BuildLevel(10);
		ParkCheck blueprint = Zone(spot.gameObject);
		Host.Frame();
		Enter(blueprint, 2);
		Assert.Equal(1, RALVENIXGameConstants.Collected_BMW_i8_bluePrints);
		Host.Frame();
		Assert.Equal("GameOver", ActiveScene);
		Assert.True(ScoreManager.IsLevelUnlocked(11));
	}

	[Fact]
	public void BlueprintPickupsUnlockTheCarAtItsCountAndFireAchievementsOnlyWhenSignedIn()
	{
		RALVENIXGameConstants.gameModePF = GameModePF.BLUEPRINTS_DRIVING;
		// Starting from 4 collected, each pickup adds one: the first makes 5 and hides the pickup,
		// and with no one signed in no achievement is printed.
		RALVENIXGameConstants.Collected_BMW_i8_bluePrints = 4;
		BuildLevel(5);
		ParkCheck[] pickups = { Zone(Make("BMWi8_BluePrint 1")), Zone(Make("BMWi8_BluePrint 2")), Zone(Make("BMWi8_BluePrint 3")) };
		Host.Frame();
		Enter(pickups[0]);
		Assert.False(pickups[0].transform.parent.gameObject.activeSelf);
		Assert.Equal(5, RALVENIXGameConstants.TotalBluePrints);
		Assert.False(Printed("unlockAchievement"));

		RALVENIXGameConstants.Collected_Renault_Alpine_Vision_Gran_Turismo_bluePrints = 8;
		// Signed in from here on; the second pickup makes 6, still short, and the third makes 7,
		// the catalogue's blueprint count for the BMW i8, which unlocks it.
		PlayGameServices.signIn("player");
		Enter(pickups[1]);
		Assert.False(P31Prefs.getBool("CarIsUnlock_BMW_i8"));
		Enter(pickups[2]);
		Assert.True(P31Prefs.getBool("CarIsUnlock_BMW_i8"));
		Assert.True(PlayerPrefsX.GetBool("BMW_i8POPUPSHOWN"));
		Assert.Equal("BMW_i8", RALVENIXGameConstants.blipCarName);
		Assert.Equal(2, RALVENIXGameConstants.CarUnlockPopUpNumber);
		Assert.Equal(3, RALVENIXGameConstants.BluePrintsCountChapter2);
		// The unlock stores the popup flag and car name, sets popup 2 and moves the state to
		// OTHER.
		Assert.Equal(GameManager.AllGameStates.OTHER, gm.currentGameState);
		Assert.True(Printed("unlockAchievement " + RALVENIXGameConstants.ACH_The_Master_Collector));
		Host.Frame();
		// After the first recorded load, the first two pickups each loaded InfoScreen and the
		// third loaded CarUnlocked, all additively.
		Assert.Equal(new[] { "InfoScreen +", "InfoScreen +", "CarUnlocked +" }, loads.Skip(1));
	}

	[Fact]
	public void FreeDriveCoinHidesItselfAndShowsTheNextPointOfTheRoute()
	{
		RALVENIXGameConstants.gameModePF = GameModePF.FREE_DRIVE;
		BuildLevel(5);
		CoinsManager coins = Make("Coins").AddComponent<CoinsManager>();
		coins.coinsText = Make("CoinsText", false);
		GameObject point = Make("coin 1"), next = Make("coin 2", false);
		ParkCheck zone = Zone(point);
		// The point gets three plain parts and a running timer that points at the hidden next
		// point.
		for (int i = 1; i < 4; i++) Child(point, "Part " + i);
		CoinTimer timer = Child(point, "Timer").AddComponent<CoinTimer>();
		timer.nextPoint = next;
		timer.istimerStart = true;
		Host.Run(1f);
		Assert.True(timer.timer > 0.9f);
		Enter(zone);
		// Reaching the point hides it, shows the next one and makes it the current spot, stops and
		// zeroes the timer, and shows the coins text for less than 2.1 s.
		Assert.False(point.activeSelf);
		Assert.True(next.activeSelf);
		Assert.Same(next, gm.currentParkingspot);
		Assert.False(timer.istimerStart);
		Assert.Equal(0f, timer.timer);
		Assert.True(coins.coinsText.activeSelf);
		Host.Run(2.1f);
		Assert.False(coins.coinsText.activeSelf);
	}

	[Fact]
	public void AiCarReachingTheRaceSpotLosesTheLevelOnceAfterADelay()
	{
		BuildLevel(5);
		ParkCheck zone = Zone(spot.gameObject);
		zone.checkForAi = true;
		Host.Frame();
		BoxCollider ai = Make("AiCar").AddComponent<BoxCollider>();
		// The AI car is a collider tagged Obstacles; entering twice still makes only one loss.
		ai.tag = "Obstacles";
		zone.SendMessage("OnTriggerEnter", ai);
		zone.SendMessage("OnTriggerEnter", ai);
		// The loss lands between 1.7 s and 2 s after the entry, with a single GameOver load.
		Host.Run(1.7f);
		Assert.Equal(GameManager.AllGameStates.INGAME, gm.currentGameState);
		Host.Run(0.3f);
		Assert.Equal("GameOver", ActiveScene);
		Assert.False(RALVENIXGameConstants.Level_win_lose);
		Assert.Single(loads, "GameOver");
	}

	[Fact]
	public void DoubleLineTakesThePenaltyOnceOutsideFreeMode()
	{
		P31Prefs.setInt(RALVENIXGameConstants.KEY_COINBALANCE, 10);
		BuildLevel(5);
		DoubleLine line = Make("DoubleLine").AddComponent<DoubleLine>();
		Host.Frame();
		// The fine is taken once for two entries: 10 coins leave a balance of 0, not a negative
		// one, while the full 25 is counted as deducted.
		Enter(line, 2);
		Assert.Equal(0, ScoreManager.GetCoinBalance());
		Assert.Equal(25, gm.totalCreditsDeducted);
		Assert.True(gm.ignoredRule);
		Assert.Equal(1, GameConstants.signaldemage);
		Assert.Equal("Double line crossed!\n-25 COINS", ui.rewardPenaltyText.text);
		Host.Run(3.1f);
		Assert.False(ui.rewardPenaltyPanel.activeSelf);

		// In free mode the two entries cost nothing, but signaldemage still rises from 1 to 3.
		gm.isFreeMode = true;
		P31Prefs.setInt(RALVENIXGameConstants.KEY_COINBALANCE, 100);
		DoubleLine free = Make("DoubleLine").AddComponent<DoubleLine>();
		Enter(free, 2);
		Assert.Equal(100, ScoreManager.GetCoinBalance());
		Assert.Equal(3, GameConstants.signaldemage);
	}

	[Fact]
	public void SpeedCheckTakesOneLifeBelowHalfTheLimitAndTheLastLosesUnlessRevived()
	{
		BuildLevel(5);
		MinSpeedLimit check = Make("SpeedCheck").AddComponent<MinSpeedLimit>();
		ui.accelButton.isDown();
		Host.Run(3f);
		// After 3 s of throttle the car is fast enough, and no life is lost.
		check.SendMessage("OnTriggerStay", carCollider);
		Assert.Equal(3, gm.currentDamage);
		ui.accelButton.isUp();
		car.CarHandBrake(true);
		Host.Run(1f);
		// Stopped, two stays take only one life, 3 to 2; the check hides itself and shows the
		// penalty panel.
		check.SendMessage("OnTriggerStay", carCollider);
		check.SendMessage("OnTriggerStay", carCollider);
		Assert.Equal(2, gm.currentDamage);
		Assert.False(check.gameObject.activeSelf);
		Assert.True(ui.rewardPenaltyPanel.activeSelf);

		// At one life, a new check with revive on keeps the game going; with revive off, the next
		// check loses.
		gm.currentDamage = 1;
		GameConstants.isReviveOn = true;
		MinSpeedLimit revived = Make("SpeedCheck").AddComponent<MinSpeedLimit>();
		Host.Frame();
		revived.SendMessage("OnTriggerStay", carCollider);
		Assert.Equal(GameManager.AllGameStates.INGAME, gm.currentGameState);
		GameConstants.isReviveOn = false;
		MinSpeedLimit last = Make("SpeedCheck").AddComponent<MinSpeedLimit>();
		Host.Frame();
		last.SendMessage("OnTriggerStay", carCollider);
		Assert.Equal(GameManager.AllGameStates.GAMELOSE, gm.currentGameState);
	}

	[Fact]
	public void StopSignPassedAfterAWrongSideEntryIgnoresTheRule()
	{
		BuildLevel(5);
		StopSign sign = Make("StopSign").AddComponent<StopSign>();
		CorrectEntryForStop wrongSide = Make("WrongSide").AddComponent<CorrectEntryForStop>();
		wrongSide.myStop = sign;
		// Passing the sign alone breaks no rule; after the wrong-side trigger marks the sign,
		// passing it does.
		Enter(sign);
		Assert.False(gm.ignoredRule);
		Enter(wrongSide);
		Assert.True(sign.collidedWithWrongSide);
		Enter(sign);
		Assert.True(gm.ignoredRule);
	}

	[Fact]
	public void CityGateSwapsTheAreasBehindTheLoaderAndLeavingClearsItsFlag()
	{
		SceneManager.LoadScene("FreeDriveCity1", LoadSceneMode.Additive);
		GameObject gateObject = Make("Gate");
		CityGate gate = gateObject.AddComponent<CityGate>();
		gate.levelToLoad = "FreeDriveCity2";
		gate.levelToUnload = "FreeDriveCity1";
		CityGate inner = Child(gateObject, "Inner").AddComponent<CityGate>();
		inner.isTrigger = true;
		BoxCollider car = Make("Car").AddComponent<BoxCollider>();
		car.tag = "Car";
		Host.Frame();
		// After the car enters: by 0.4 s the Loader is up and City1 is still loaded, by 1.1 s
		// City1 is gone and City2 loaded, and by 1.9 s the Loader is unloaded.
		gate.SendMessage("OnTriggerEnter", car);
		Host.Run(0.4f);
		Assert.True(Loaded("Loader"));
		Assert.True(Loaded("FreeDriveCity1"));
		Host.Run(0.7f);
		Assert.False(Loaded("FreeDriveCity1"));
		Assert.True(Loaded("FreeDriveCity2"));
		Assert.True(Loaded("Loader"));
		Host.Run(0.8f);
		Assert.False(Loaded("Loader"));

		// Leaving either the outer gate or its inner trigger clears the outer gate's flag.
		gate.isTriggered = true;
		inner.SendMessage("OnTriggerExit", car);
		Assert.False(gate.isTriggered);
		gate.isTriggered = true;
		gate.SendMessage("OnTriggerExit", car);
		Assert.False(gate.isTriggered);
	}
}

// The cars catalogue as the first scene loads it.
public class CarCatalogueTests : GameTest
{
	[Theory]
	[InlineData(false, false, 2)]
	[InlineData(true, false, 14)]
	[InlineData(false, true, 14)]
	public void CatalogueTakesTheConstantsAndUnlocksOwnedCarsEveryCarOrTheCombo(bool everyCar, bool combo, int unlocked)
	{
		// One car is owned in the saved prefs; with neither option two cars are unlocked, cars[0]
		// and cars[4], and either option alone unlocks 14.
		P31Prefs.setBool("CarIsUnlock_Ferrari512SM", true);
		PlayerPrefsX.SetBool("UnlockEveryCar", everyCar);
		if (combo)
			IAP.androidPurchasedItems.Add(new GooglePurchase { productId = RALVENIXGameConstants.IAP_Combo_MegaPack, purchaseState = GooglePurchase.GooglePurchaseState.Purchased });
		// The flags and the purchase are set before the build, which reads them.
		Program.BuildPersistentObjects();
		Host.Frame();
		_CarProperties[] cars = CarProperties._instance.Cars;
		Assert.Equal(RALVENIXGameConstants.BMW_i8_coins, cars[2].CoinValue);
		Assert.Equal(RALVENIXGameConstants.BMW_i8_Payoff, cars[2].CarPayOff);
		Assert.Equal(7, cars[2].CarBluePrints);
		Assert.Equal(RALVENIXGameConstants.BMW_i8_IAP, cars[2].carPrice);
		Assert.Equal(unlocked, cars.Count(c => c._IsCarUnlocked));
		Assert.True(cars[0]._IsCarUnlocked && cars[4]._IsCarUnlocked);
		// The combo pack also counts as no-ads, unlocks the BMW i8 and fills all 30 letters.
		Assert.Equal(combo, RALVENIXGameConstants.ComboPurchased);
		Assert.Equal(combo, RALVENIXGameConstants.NoAdsPurchased);
		Assert.Equal(combo, P31Prefs.getBool("CarIsUnlock_BMW_i8"));
		Assert.Equal(combo ? 30 : 0, RALVENIXGameConstants.CollectedPasswordCount);
	}
}
