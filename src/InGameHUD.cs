/*
 * Runs the first-play tutorial pages and the drive-side choice on the in-game HUD. Awake shows
 * only the first page, and hides the object if a first play is already recorded or, when
 * isTutorial is set, if tutorialCompleted is stored. NextPage steps through allPages and, past the
 * last page, finishes through ContinuePressedSelectControlScreen, which logs the drive side, may
 * show banners and records the first play. Update rewrites the challenge text from GameManager's
 * level settings.
 */
using UnityEngine;
using UnityEngine.UI;

public class InGameHUD : MonoBehaviour {


	public GameObject[] allPages;
	int pageCounter;
	public bool isTutorial;
	public GameObject tutorialObj;

	public Button LHC , RHC;
	public GameObject Manual_on,Manual_off;
	public Button okButton;
	public static InGameHUD instance;

	public Text dynamicChallengeText;
	void Awake()
	{

		if (PlayerPrefs.HasKey ("firsttimegameplay")) 
		{
			this.gameObject.SetActive(false);
		}

		for (int i = 0; i < allPages.Length; i++) 
		{
			allPages [i].SetActive (false);
			// Turning page 0 back on inside the loop keeps it visible after index 0 is switched
			// off; with an empty array this never runs.
			allPages[0].SetActive(true);
		}
		if (isTutorial && tutorialCompleted)
			this.gameObject.SetActive (false);
			
		if(okButton!=null)
			okButton.interactable=false;
	}

	void Update ()
	{
		if (dynamicChallengeText != null) {
						if (GameManager.gameManager.isTimetrial)
				dynamicChallengeText.text = "REACH THE PARKING SPOT IN " + GameManager.gameManager.maxTimeInSeconds + " SECONDS!";					
							
						if(GameManager.gameManager.isSpeedLimitLevel)
				dynamicChallengeText.text = "CROSS ALL CHECKPOINTS AT A \nMINIMUM SPEED OF " + GameManager.gameManager.minSpeedLimit + "mph";								
				}
	}

	public void StaticTutEvent()
	{
		GAHelper.LogEvent ("Static Tutorial 1 (1st time game play","Tapped");
	}
	public void NextPage()
	{
		pageCounter++;
		for (int i = 0; i < allPages.Length; i++) 
		{
		
			allPages [i].SetActive (false);
			if(i==pageCounter)
				allPages[i].SetActive(true);

		}

		// pageCounter equals allPages.Length one call after the last page was shown, so by then
		// every page is inactive.
		if (pageCounter == allPages.Length) {
			this.gameObject.SetActive(false);
			ContinuePressedSelectControlScreen();
		}
	
	}

	public void ShowTutorial()
	{
		Camera.main.GetComponent<CarCameras> ().StartCam ();
		allPages[0].SetActive(true);

	}


	public void StartGame()
	{
				tutorialCompleted = true;

			Destroy (this.gameObject);
				this.gameObject.SetActive (false);
	}

	/// <summary>
	/// Stored through PlayerPrefsX under "tutorialCompleted"; the setter saves PlayerPrefs
	/// immediately.
	/// </summary>
	public static bool tutorialCompleted
	{
		get{return PlayerPrefsX.GetBool("tutorialCompleted");}
		set{PlayerPrefsX.SetBool("tutorialCompleted",value);PlayerPrefs.Save();}
	}

	public void SelectControl(int drive)
	{
		PlayerPrefs.SetInt ("drive", drive);
		if (UIManager.ui != null)
						UIManager.ui.UpdateDrive ();

				// Only drive value 2 flips the controls; any other value clears the flag.
				if (drive == 2)
						RALVENIXGameConstants.ControlsFlipped = true; else
						RALVENIXGameConstants.ControlsFlipped = false;
	}


	public void ContinuePressedSelectControlScreen()
	{
		// Drive 1 is logged as RHD and every other value as LHD.
		GAHelper.LogEvent ("First GPlay Controls", "Controls", PlayerPrefs.GetInt ("drive") == 1?"RHD":"LHD", 1);
		gameObject.SetActive (false);

		// Banners are requested only while page 1 is inactive and the banner setting equals 1;
		// allPages needs at least two entries here.
		if (!allPages [1].activeSelf && RALVENIXGameConstants.IsInGameBannerOn == 1) {
				if (DeviceSize.isPhone ()) {
						MoPub.showBanner (RALVENIXGameConstants.mopubBannerPhoneID, true);
						MoPub.showBanner (RALVENIXGameConstants.mopubExitAdPhoneID, false);
				} else {
						MoPub.showBanner (RALVENIXGameConstants.mopubBannerTabID, true);
						MoPub.showBanner (RALVENIXGameConstants.mopubExitAdTabID, false);
				}
		}
	
		PlayerPrefs.SetInt ("firsttimegameplay", 0);
					
	}
}
