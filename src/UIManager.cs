using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level's on-screen interface: it shows what the game tells it (the lives left, the controls for
/// the drive side, notifications for a time) and hands the driving buttons on to the player's car.
/// </summary>
public class UIManager : MonoBehaviour
{
	public static UIManager ui;

	public GameObject onScreenUIPanel;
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
	bool driveChanged;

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
}
