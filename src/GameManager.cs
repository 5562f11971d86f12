using System.Linq;
using UnityEngine;
using Prime31;

/// <summary>
/// The level's manager, on the object named "Game Manager"; it exists only while a level runs. When the
/// level starts it finds the player's car and the parking spots and sets the damage the car can take.
/// The rules set GAMEWIN or GAMELOSE; the level then ends once: the result is recorded where GameOver
/// reads it, a win stores the stars, pays the coins (the stars' and the car's payoff) and unlocks the next
/// level, and GameOver loads.
/// </summary>
public class GameManager : MonoBehaviour
{
	public static GameManager gameManager;
	public static bool levelEnd;

	public enum AllGameStates { INGAME, GAMEWIN, GAMELOSE, OTHER }
	public enum allDrives { LEFT_HAND, RIGHT_HAND, ACCELEROMETER }

	public AllGameStates currentGameState;
	public allDrives currentDrive;
	public CompanionSelect CompanionSelect = new CompanionSelect();

	public GameObject temp;
	// The level's object that holds the player's car.
	public Transform carsContainer;
	public VehicleControl myCar;
	public Cars curCar;
	public Rigidbody myCarRigidbody;
	public int maxDamage;
	public int currentDamage;

	public MainParker[] allParkings;
	public int currentParkingNumber;
	public GameObject currentParkingspot;

	public int thisLevelNumber;
	public int nextLevelNumber;
	public bool isFreeMode;
	public bool isTimetrial;
	public bool isSpeedLimitLevel;
	public int maxTimeInSeconds;
	public int minSpeedLimit = 50;
	public bool multiParkingLevel;
	public bool Drive;
	public bool camStart;
	public bool ignoredRule;
	public bool gotHitwithAi;
	public float notificationTime;
	// While the level explains itself (the tunnel tutorial), the on-screen controls stay hidden.
	public bool explain;
	public float startTimer;
	public int parkedSpots;
	// The coins the level's broken road rules cost.
	public int totalCreditsDeducted;

	// Coins paid for each star of a won level.
	public int coinsPerStar = 10;

	void Awake()
	{
		gameManager = this;
		levelEnd = false;
		thisLevelNumber = RALVENIXGameConstants.startLevelNo;
		nextLevelNumber = thisLevelNumber + 1;
		currentDrive = PlayerPrefs.GetInt("drive", 2) == 1 ? allDrives.LEFT_HAND : allDrives.RIGHT_HAND;
		RALVENIXGameConstants.gameOverByPedestrian = false;
		RALVENIXGameConstants.levelStartTime = Time.time;
		// Unity keeps the time scale across loads; a level restarted from the pause menu starts at normal time.
		Time.timeScale = 1;
	}

	// Every object of the level has woken by now.
	void Start()
	{
		myCar = FindObjectOfType<VehicleControl>();
		temp = myCar.gameObject;
		curCar = temp.GetComponent<Cars>();
		myCarRigidbody = temp.GetComponent<Rigidbody>();
		maxDamage = curCar.health;
		if (RALVENIXGameConstants.DoubleHealth == 1)
			maxDamage *= 2;
		currentDamage = maxDamage;

		allParkings = FindObjectsOfType(typeof(MainParker)).Cast<MainParker>().OrderBy(p => p.myParkingNumber).ToArray();
		if (allParkings.Length > 0)
			currentParkingspot = allParkings[0].gameObject;
		currentGameState = AllGameStates.INGAME;
	}

	void Update()
	{
		if (!levelEnd && (currentGameState == AllGameStates.GAMEWIN || currentGameState == AllGameStates.GAMELOSE))
			EndLevel(currentGameState == AllGameStates.GAMEWIN);
	}

	void EndLevel(bool won)
	{
		levelEnd = true;
		RALVENIXGameConstants.Level_win_lose = won;
		RALVENIXGameConstants.currentStarCount = 0;
		RALVENIXGameConstants.bonusCoinsEarned = 0;
		RALVENIXGameConstants.carPayoffEarned = won ? CarProperties._instance.Cars.First(car => car._CarName == RALVENIXGameConstants.CurrentCar).CarPayOff : 0;
		if (won)
		{
			// Three stars without a hit, two with at least half the health left, else one.
			RALVENIXGameConstants.currentStarCount = currentDamage >= maxDamage ? 3 : currentDamage * 2 >= maxDamage ? 2 : 1;
			RALVENIXGameConstants.bonusCoinsEarned = RALVENIXGameConstants.currentStarCount * coinsPerStar;
			ScoreManager.SaveLevelWon(thisLevelNumber, RALVENIXGameConstants.currentStarCount);
			P31Prefs.setInt(RALVENIXGameConstants.KEY_COINBALANCE, ScoreManager.GetCoinBalance() + RALVENIXGameConstants.bonusCoinsEarned + RALVENIXGameConstants.rewardedCoinsEarned + RALVENIXGameConstants.carPayoffEarned);
			FindObjectOfType<GamePlay>().GameOverWin();
		}
		else
			FindObjectOfType<GamePlay>().GameOverLose();
	}
}
