using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The level's on-screen interface: it shows what the game tells it (the lives left, the controls for
/// the drive side, notifications for a time) and hands the driving buttons on to the player's car. Its
/// pause button opens the Pause screen.
/// </summary>
public class UIManager : MonoBehaviour
{
	public static UIManager ui;
	// The back key resumes the open Pause screen only while this is set.
	public static bool IsEscapePause;

	public GameObject onScreenUIPanel;
	public GameObject levelEndPanel;
	public GameObject[] lives;
	public GameObject leftHandControls;
	public GameObject rightHandControls;
	public DrivingButtons accelButton;
	public DrivingButtons brakeButton;
	public GameObject notificationPanel;
	public Text notificationText;
	public GameObject missedPopup;
	public Text missedPopupText;
	public GameObject blinkersNotification;
	public Text distanceText;
	public Button camButton2;
	public Text starsText;
	bool driveChanged;
	// The level timer's background, the coins won or lost with their reason, and the blueprint pickups'
	// texts.
	public GameObject timeTextBG;
	public GameObject rewardPenaltyPanel;
	public Text rewardPenaltyText;
	public string[] bluePrintsTexts = { };
	// Whether the level was won, as GameManager recorded it for the end screens.
	public bool bGameWon { get { return RALVENIXGameConstants.Level_win_lose; } }

	void Awake()
	{
		ui = this;
	}

	void Start()
	{
		if (GameManager.gameManager != null)
		{
			UpdateDamage();
			UpdateDrive();
		}
	}

	void Update()
	{
		if (GameManager.gameManager == null)
			return;
		Accelerator(accelButton.isPressed ? 1 : brakeButton.isPressed ? -1 : 0);
	}

	public void UpdateStars()
	{
		starsText.text = GameConstants.collectedStars.ToString();
	}

	public void HideOnScreenUI()
	{
		onScreenUIPanel.SetActive(false);
	}

	public void Accelerator(float value)
	{
		GameManager.gameManager.myCar.CarAccelForward(value);
	}

	// One life shows for each hit the car can still take.
	public void UpdateDamage()
	{
		for (int i = 0; i < lives.Length; i++)
			lives[i].SetActive(i < GameManager.gameManager.currentDamage);
	}

	// The controls follow the stored drive side (1 left hand, else right hand) at the end of the frame,
	// as the callers store it before or after asking.
	public void UpdateDrive()
	{
		driveChanged = true;
	}

	void LateUpdate()
	{
		if (!driveChanged)
			return;
		driveChanged = false;
		leftHandControls.SetActive(PlayerPrefs.GetInt("drive", 2) == 1);
		rightHandControls.SetActive(PlayerPrefs.GetInt("drive", 2) != 1);
	}

	// Shows the text for the game manager's notificationTime seconds, or until replaced when keepOpen.
	public void ShowNotificationPanel(string message, bool keepOpen)
	{
		notificationText.text = message;
		StopCoroutine("HideNotification");
		notificationPanel.SetActive(true);
		if (!keepOpen)
			StartCoroutine("HideNotification");
	}

	IEnumerator HideNotification()
	{
		yield return new WaitForSeconds(GameManager.gameManager.notificationTime);
		notificationPanel.SetActive(false);
	}

	public IEnumerator ShowMissedPopup(string message, int delay = 0)
	{
		yield return new WaitForSeconds(delay);
		missedPopupText.text = message;
		missedPopup.SetActive(true);
		yield return new WaitForSeconds(3);
		missedPopup.SetActive(false);
	}

	public void ShowBlinkersNotification()
	{
		blinkersNotification.SetActive(true);
		Invoke("HideBlinkersNotification", 5);
	}

	void HideBlinkersNotification()
	{
		blinkersNotification.SetActive(false);
	}

	// Shows the reason with the coins won or lost (none when 0) for three seconds.
	public void ShowRewardPenaltyNotification(int coins, string reason)
	{
		rewardPenaltyText.text = coins == 0 ? reason : reason + "\n" + coins.ToString("+0;-0") + " COINS";
		rewardPenaltyPanel.SetActive(true);
		CancelInvoke("HideRewardPenaltyNotification");
		Invoke("HideRewardPenaltyNotification", 3);
	}

	void HideRewardPenaltyNotification()
	{
		rewardPenaltyPanel.SetActive(false);
	}

	// The button that sends the player on to the tunnel into the next city; the screens that leave the
	// level clear the flag.
	public void GotoTunnelButton()
	{
		RALVENIXGameConstants.ComingFromTunnel = true;
	}

	// The pause button: freezes the game, hides the controls and opens the Pause screen over the level.
	public void PauseGame()
	{
		Time.timeScale = 0;
		IsEscapePause = true;
		onScreenUIPanel.SetActive(false);
		SceneManager.LoadScene("Pause", LoadSceneMode.Additive);
	}
}
