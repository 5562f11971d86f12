/*
 * Runs the settings screen, which lives in a scene named Settings and unloads that scene when it
 * closes. Start copies static game constants and stored preferences into the sliders, toggles and
 * buttons. The UI handlers then write changes back to RALVENIXGameConstants and PlayerPrefs, and
 * also to GameManager and UIManager when a race is loaded. The control choice is kept in two
 * values that the handlers keep in step: the "drive" preference (1 or 2) and
 * RALVENIXGameConstants.CurrentControl, which the analytics labels tie to touch (0), buttons (1)
 * and tilt (2). GoBack restores whatever screen Start hid before unloading the scene. The
 * remaining handlers open web pages, platform services or purchase restoration, and each first
 * checks connectivity.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Prime31;
using System.Text;
using System.Collections.Generic;

public class Settings : MonoBehaviour
{

    /// <summary>
    /// Set in Awake to the instance that awoke most recently, so other scripts can reach the open
    /// settings screen without searching for it.
    /// </summary>
    public static Settings settings;

    /// <summary>
    /// Shows RALVENIXGameConstants.sfx; Start copies the constant in and UpdateSFX copies the
    /// slider value back out.
    /// </summary>
    public Slider sfxSlider;
    /// <summary>
    /// Shows RALVENIXGameConstants.music; Start fills it and UpdateMusic writes it back.
    /// </summary>
    public Slider musicSlider;
    public GameObject controlsPanel;
    public GameObject tutorialsPanel;
    public GameObject audioPanel;
    public Slider volumeController;
    /// <summary>
    /// Start, FlipControls and the Select handlers set these flags. The button for the option
    /// currently in use is made non-interactable so it reads as selected, while the other options
    /// stay tappable.
    /// </summary>
    public Button LHC, RHC, LeftHandButtonSelect, RightHandButtonSelect, RHCTilt, LHCTilt;
    public Sprite audioMuteButton, audioOnButton;

    /// <summary>
    /// Its value is truncated to an int before use and is stored once per car, under a key built
    /// from the CurrentCar preference.
    /// </summary>
    public Slider tiltSensitivitySlider;

    /// <summary>
    /// Green while GameConstants.isReviveOn is true and red otherwise; Start and SwitchRevive keep
    /// the colour in step with the flag.
    /// </summary>
    public Button switchButton;
    public Text reviveCountText;

    public GameObject privacyPolicy;
    /***************** For Parking new panel*****/
    public GameObject selectInstructorPanel;
    /// <summary>
    /// Exactly one of this pair is active, matching RALVENIXGameConstants.IsManualTransmission;
    /// Start and MaultransmissionBtn swap them together.
    /// </summary>
    public GameObject Manual_on, Manual_off;
    public Button ControlPanelButton;
    public Button TutorialPanelButton;
    public Sprite Control_yellow;
    public Sprite Control_white;
    public Sprite Tutorial_yellow;
    public Sprite Tutorial_white;
	public Text SelectInstructor_p1, SelectInstructor_p2;

    public GameObject icloudText;
    //FLip control
    public GameObject leftHandPanel, rightHandPanel, tiltPanel;
    /// <summary>
    /// On means the left layout and "drive" = 1; off means the right layout and "drive" = 2.
    /// FlipControls reads this toggle as the deciding value.
    /// </summary>
    public Toggle flipControlsToggle;

    /// <summary>
    /// externalLinkclicked is set before an external page or composer opens and while the app is
    /// out of focus. OnEnable and regaining focus clear it again.
    /// </summary>
    private bool externalLinkclicked = false, isShowingSharePanel;

    /// <summary>
    /// Moves between "control" and "help". Start sets "control", ShowControlsPanel moves "control"
    /// to "help", and ShowTutorials moves "help" back to "control".
    /// </summary>
    private string currentPanel = string.Empty;

    // Flip Control V 023
    public Image buttonControlsImage;
    public Image steeringCongrolImage;
    public Image tiltCongrolImage;
    /// <summary>
    /// FlipControls puts the left set of sprites on the three images when the flip toggle is on,
    /// and the right set when it is off.
    /// </summary>
    public Sprite leftButton, rightButton, leftSteering, rightSteering, leftTilt, rightTilt;




    // Use this for initialization
    void Awake()
    {
        // Awake runs before any Start in the same scene load, so other objects' Start methods can
        // already use Settings.settings.
        settings = this;
    }

    void Start()
    {
        // Gives the panel tracker its starting value, which the delayed ShowControlsPanel call
        // then moves on to "help".
        currentPanel = "control";
        // The sliders take their values from the in-memory constants, not from PlayerPrefs.
        sfxSlider.value = RALVENIXGameConstants.sfx;
        musicSlider.value = RALVENIXGameConstants.music;

        // Colours the revive switch for the flag's current value before the user touches it.
        if (GameConstants.isReviveOn)
            switchButton.image.color = Color.green;
        else
            switchButton.image.color = Color.red;

        // ShowControlsPanel ends with CancelInvoke, so a tap on the controls tab within 0.7 s
        // drops this delayed call. Because of the delay, the call also runs after the Pause block
        // below has set inPause, and so after Pause.Resume.
        Invoke("ShowControlsPanel", 0.7f);

        //It will be pause initial condition
        if (Pause.pause != null)
        {
            // Resume is called, then the GameManager's AudioSource is disabled and inPause is
            // forced back to true. This makes ShowControlsPanel take its paused branch and set
            // Time.timeScale to 0.
            Pause.pause.Resume();
            GameManager.gameManager.GetComponent<AudioSource>().enabled = false;
            Pause.inPause = true;
        }

        if (GameManager.gameManager != null)
        {
            // In state OTHER the level-end panel is hidden while settings are open; GoBack shows
            // it again.
            if (GameManager.gameManager.currentGameState == GameManager.AllGameStates.OTHER)
            {
                UIManager.ui.levelEndPanel.SetActive(false);
            }
            // Hides the race's on-screen UI for as long as the settings screen covers it.
            UIManager.ui.HideOnScreenUI();
        }
        else
        {
            switch(GameConstants.fromScreen)
            {
            case "levels":
                break;
            case "modes":
                break;
            }
        }
        //Drive Settings
        if(PlayerPrefs.GetInt("drive", 2) == 1)
        {
            // Stored drive 1, left side. CurrentControl 0 disables LHC, 1 disables
            // LeftHandButtonSelect, and 2 leaves all four enabled, so only the option in use is
            // greyed out.
            if (RALVENIXGameConstants.CurrentControl == 0)
            {
                LHC.interactable = false;
                RHC.interactable = true;
                LeftHandButtonSelect.interactable = true;
                RightHandButtonSelect.interactable = true;
            }
            else if (RALVENIXGameConstants.CurrentControl == 1)
            {
                LHC.interactable = true;
                RHC.interactable = true;
                LeftHandButtonSelect.interactable = false;
                RightHandButtonSelect.interactable = true;
            }
            else if (RALVENIXGameConstants.CurrentControl == 2)
            {
                LHC.interactable = true;
                RHC.interactable = true;
                LeftHandButtonSelect.interactable = true;
                RightHandButtonSelect.interactable = true;
            }

            // Assigning isOn here sets the value that FlipControls reads below. Unity also
            // notifies the toggle's listeners when the value actually changes.
            flipControlsToggle.isOn = true;
        }
        else if (PlayerPrefs.GetInt("drive", 2) == 2)
        {
            // Stored drive 2 is also what this read returns when the key was never saved, because
            // the default is 2. The pattern mirrors the block above: RHC or RightHandButtonSelect
            // is the one disabled.
            if (RALVENIXGameConstants.CurrentControl == 0)
            {
                RHC.interactable = false;
                LHC.interactable = true;
                LeftHandButtonSelect.interactable = true;
                RightHandButtonSelect.interactable = true;
            }
            else if (RALVENIXGameConstants.CurrentControl == 1)
            {
                RHC.interactable = true;
                LHC.interactable = true;
                LeftHandButtonSelect.interactable = true;
                RightHandButtonSelect.interactable = false;
            }
            else if (RALVENIXGameConstants.CurrentControl == 2)
            {
                LHC.interactable = true;
                RHC.interactable = true;
                LeftHandButtonSelect.interactable = true;
                RightHandButtonSelect.interactable = true;
            }
            // The toggle is off for the right-hand layout, so FlipControls keeps "drive" at 2.
            flipControlsToggle.isOn = false;
        }
        else if (PlayerPrefs.GetInt("drive", 1) == 3) // To fix onscreen lhd and rhd controls and accelerometer for missions rush

        {
            // Values 3 and 4 only re-enable both touch choices and leave the toggle as the scene
            // set it. The default of 1 in these reads never takes effect, because a missing key
            // has already matched the branch for 2.
            RHC.interactable = true;
            LHC.interactable = true;
        }
        else if (PlayerPrefs.GetInt("drive", 1) == 4) // To fix onscreen lhd and rhd controls and accelerometer for missions rush
        {
            RHC.interactable = true;
            LHC.interactable = true;
        }

        // FlipControls rewrites "drive" to 1 or 2 from the toggle. A stored 3 or 4 is therefore
        // replaced: for example, 4 with the toggle left off becomes 2.
        FlipControls();
        // The key is "sensitivity" followed by the CurrentCar preference, with 3 as the default.
        // The int cast truncates, so a stored 3.9 gives 3.
        RALVENIXGameConstants.tiltSensitivity = (int)PlayerPrefs.GetFloat("sensitivity"+PlayerPrefs.GetString("CurrentCar"), 3f);
        tiltSensitivitySlider.GetComponent<Slider>().value = RALVENIXGameConstants.tiltSensitivity;
        isShowingSharePanel = false;
		// Shows the manual or the automatic indicator to match the stored transmission mode.
		if (RALVENIXGameConstants.IsManualTransmission == false) {
			Manual_on.SetActive (false);
			Manual_off.SetActive (true);
		} else {
			Manual_on.SetActive (true);
			Manual_off.SetActive (false);
		}

        // The banner ID is picked by device class, phone or tablet. This call passes false as the
        // second argument, and OnDisable passes true.
        MoPub.showBanner(DeviceSize.isPhone() ? RALVENIXGameConstants.mopubBannerPhoneID : RALVENIXGameConstants.mopubBannerTabID, false);
        // SettingsOpen stays true until GoBack clears it, which happens only on the path that
        // reloads the Pause scene.
        RALVENIXGameConstants.SettingsOpen = true;
        // Phone and tablet both scale the controls panel to 0.8.
        if (DeviceSize.isPhone())
        {
            controlsPanel.transform.localScale = new Vector3(.8f, .8f, .8f);
        }
        else
        {
            controlsPanel.transform.localScale = new Vector3(.8f, .8f, .8f);
        }
    }

    public void UpdateSFX()
    {
        // The constant is updated before the loop, so it already holds the new level when each
        // ControlSFX.UpdateVolume runs. FindObjectsOfType returns only active objects, so sources
        // on inactive objects are not updated here.
        RALVENIXGameConstants.sfx = sfxSlider.value;
        ControlSFX[] sfx = (ControlSFX[])FindObjectsOfType(typeof(ControlSFX));
        if (sfx.Length > 0)
        {
            for (int i = 0; i < sfx.Length; i++)
            {
                sfx[i].UpdateVolume();
            }
        }
        // Logged on every slider change event, so a single drag can send many events.
        GAHelper.LogEvent("SFX - Volume", "Tapped");

    }

    public void UpdateMusic()
    {
        print("musicSlider.value::::" + musicSlider.value);
        // Same order as UpdateSFX: the constant is set first, then every active ControlMusic is
        // told to refresh.
        RALVENIXGameConstants.music = musicSlider.value;
        ControlMusic[] music = (ControlMusic[])FindObjectsOfType(typeof(ControlMusic));

        
        if (music.Length > 0)
        {
            for (int i = 0; i < music.Length; i++)
            {
                music[i].UpdateVolume();
            }
        }
        GAHelper.LogEvent("Music - Volume", "Tapped");
    }

    void OnDisable()
    {
        // Runs whenever this object is disabled, including when GoBack unloads the Settings scene.
        // The banner call is repeated with true only if the active scene is named GameOver.
        if (SceneManager.GetActiveScene().name == "GameOver")
            MoPub.showBanner(DeviceSize.isPhone() ? RALVENIXGameConstants.mopubBannerPhoneID : RALVENIXGameConstants.mopubBannerTabID, true);
    }



	/// <summary>
	/// Flips IsManualTransmission and swaps the two indicators to match. The analytics event is
	/// sent on every tap, in either direction.
	/// </summary>
	public void MaultransmissionBtn()
	{
		GAHelper.LogEvent("Controls Selected - Touch - MD (Settings menu)", "Tapped");
		if (RALVENIXGameConstants.IsManualTransmission == false) {
			RALVENIXGameConstants.IsManualTransmission = true;
            Manual_on.SetActive (true);
            Manual_off.SetActive (false);
		} else {
			RALVENIXGameConstants.IsManualTransmission = false;
            Manual_on.SetActive(false);
            Manual_off.SetActive(true);

        }

		// The race UI is refreshed only when a GameManager exists; from the menus only the
		// constant changes.
		if (GameManager.gameManager != null){
        UIManager.ui.UpdateDrive();
			}
	}
    void Update()
    {

        // Unity reports the Android back button as Escape, so the hardware back key closes
        // settings the same way the on-screen back button does.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            GoBack();
        }
    }

    /// <summary>
    /// Undoes what Start hid, puts back the screen the player came from, and unloads the Settings
    /// scene as its last step.
    /// </summary>
    public void GoBack()
    {
        if (GameManager.gameManager != null)
        {
            // Shows the level-end panel that Start hid for state OTHER.
            if (GameManager.gameManager.currentGameState == GameManager.AllGameStates.OTHER)
            {
                UIManager.ui.levelEndPanel.SetActive(true);
            }
        }
        else
        {
            switch(GameConstants.fromScreen)
            {
            case "levels":
                break;
            case "modes":
                break;
            }
        }
        // Re-enables the LeanSwipeDirection4 component on the LevelSelect instance, when one is
        // loaded.
        if (LevelSelect.instance != null)
            LevelSelect.instance.GetComponent<LeanSwipeDirection4>().enabled = true;
        // In any race state other than OTHER, the Pause scene is loaded additively and
        // SettingsOpen is cleared. On every other path SettingsOpen is left true.
        if (GameManager.gameManager != null && GameManager.gameManager.currentGameState != GameManager.AllGameStates.OTHER)
        {
            SceneManager.LoadScene("Pause", LoadSceneMode.Additive);
            RALVENIXGameConstants.SettingsOpen = false;
        }
        if (ChapterSelect._inst != null)
        {
            // Calls ChapterSelect's OnEnable directly, without disabling and re-enabling its
            // object.
            ChapterSelect._inst.OnEnable();
        }

        // Unloading this scene destroys this component and triggers OnDisable.
        SceneManager.UnloadScene("Settings");
    }

    /// <summary>
    /// Offline, only an alert is shown. Online, a player who is not signed in is only sent to
    /// authenticate, and the achievements list opens on a later tap once isSignedIn returns true.
    /// </summary>
    public void OpenAchievement()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            string[] buttons = { "OK" };
            EtceteraAndroid.showAlert("NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK");
        }
        else
        {


            if (!PlayGameServices.isSignedIn())
            {
                PlayGameServices.authenticate();
            }
            else
            {
                PlayGameServices.showAchievements();
            }
        }
    }

    /// <summary>
    /// Shows the controls tab and hides the tutorials, audio and instructor panels. It runs both
    /// from the delayed Invoke in Start and from the tab button.
    /// </summary>
    public void ShowControlsPanel()
    {
        GAHelper.LogEvent("Open Control", "Tapped");
        ShowInstructorSelect(false);
        Dictionary<string, string> eventProperties = new Dictionary<string, string>();
        if (GameManager.gameManager != null)
        {
            // Pause.inPause is forced true in Start whenever a Pause instance exists, so opening
            // settings from the pause menu stops the game clock here. ShowTutorials later relies
            // on this by testing Time.timeScale.
            if (Pause.inPause)
            {
                eventProperties.Add("Property", "pause screen");
                Debug.Log("pause mein aaya");
                Time.timeScale = 0;
            }
            else if (UIManager.ui.bGameWon)
            {
                eventProperties.Add("Property", "level win");
            }
            else
            {
                eventProperties.Add("Property", "level Lose");
            }
        }
        else
        {
            eventProperties.Add("Property", "level select");
        }
        // Moves the tracker to "help" only from "control"; a second call leaves it at "help".
        if (currentPanel == "control")
        {
            currentPanel = "help";
            Debug.Log("open control");
        }
        controlsPanel.SetActive(true);
        tutorialsPanel.SetActive(false);
        audioPanel.SetActive(false);
        showads();
        // Drops any pending delayed call from Start, so the panel setup does not run a second
        // time.
        CancelInvoke("ShowControlsPanel");
    }

    void showads()
    {
    }

    void Hideads()
    {
    }

    /// <summary>
    /// Shows the tutorials tab and hides the others. Its paused test is Time.timeScale at or below
    /// 0.1, which holds after ShowControlsPanel set the scale to 0. Every branch applies the same
    /// "help" to "control" change to currentPanel.
    /// </summary>
    public void ShowTutorials()
    {
        isShowingSharePanel = false;
        ShowInstructorSelect(false);
        GAHelper.LogEvent("Open How to Play", "Tapped");
        if (GameManager.gameManager != null)
        {
            if (Time.timeScale <= 0.1f)
            {
                Dictionary<string, string> eventProperties = new Dictionary<string, string>();
                eventProperties.Add("Property", "Pause screen");
                if (currentPanel == "help")
                {
                    currentPanel = "control";
                    Debug.Log("static tutorial");
                }

            }
            else if (UIManager.ui.bGameWon)
            {
                Dictionary<string, string> eventProperties = new Dictionary<string, string>();
                eventProperties.Add("Property", "Win Screen");
                if (currentPanel == "help")
                {
                    currentPanel = "control";
                    Debug.Log("static tutorial");
                }
            }
            else
            {
                Dictionary<string, string> eventProperties = new Dictionary<string, string>();
                eventProperties.Add("Property", "Lose Screen");
                if (currentPanel == "help")
                {
                    currentPanel = "control";
                    Debug.Log("static tutorial");
                }
            }
        }
        else
        {
            Dictionary<string, string> eventProperties = new Dictionary<string, string>();
            eventProperties.Add("Property", "Settings");
            if (currentPanel == "help")
            {
                currentPanel = "control";
                Debug.Log("static tutorial");
            }
        }
        // Tutorials replace the controls, audio and instructor panels, so
        // ShowInstructorSelect(false) and these three calls leave only the tutorials showing.
        Hideads();
        controlsPanel.SetActive(false);
        tutorialsPanel.SetActive(true);
        audioPanel.SetActive(false);
    }

    /// <summary>
    /// Toggles mute rather than showing a panel. A volume of exactly 0 becomes 1, and any other
    /// value, for example 0.4 from the volume slider, becomes 0. The new value is saved as an int
    /// and read back to set AudioListener.volume.
    /// </summary>
    public void ShowAudioPanel()
    {
        if (AudioListener.volume == 0)
        {
			GAHelper.LogEvent ("Sound ON", "Tapped");
            PlayerPrefs.SetInt("Volume" , 1);
            PlayerPrefs.Save();
            AudioListener.volume = PlayerPrefs.GetInt("Volume");
        }
        else
        {
			GAHelper.LogEvent ("Sound OFF", "Tapped");
            PlayerPrefs.SetInt("Volume" , 0);
            PlayerPrefs.Save();
            AudioListener.volume = PlayerPrefs.GetInt("Volume");
        }
    }

    /// <summary>
    /// Hides all three tab panels and activates none of them.
    /// </summary>
    public void ShowSharePanel()
    {
        controlsPanel.SetActive(false);
        tutorialsPanel.SetActive(false);
        audioPanel.SetActive(false);
    }

    public void ChangeAudioVolume()
    {
        // The slider value is applied directly to the global listener volume, so it affects every
        // AudioSource at once.
        AudioListener.volume = volumeController.GetComponent<Slider>().value;
        PlayerPrefs.SetFloat("Volume" , volumeController.GetComponent<Slider>().value);
        print("volume");
        PlayerPrefs.Save();
    }

    //-----------------//control panel new//-------------------//

    public void ShowInstructorSelect(bool show)
    {

        // With true, the tutorials and controls panels are hidden and the instructor panel is
        // shown. With false, only the instructor panel is hidden, so callers activate their own
        // panel afterwards.
        if (show)
        {
            tutorialsPanel.SetActive(false);
            controlsPanel.SetActive(false);
            selectInstructorPanel.SetActive(true);
            
        }
        else
        {
            selectInstructorPanel.SetActive(false);
            
        }
    }




    /// <summary>
    /// Chooses touch steering on the left: saves "drive" as 1, sets CurrentControl to 0 and
    /// disables LHC to mark it as the one in use.
    /// </summary>
    public void SelectLHC()
    {
        LHC.interactable = false;
        RHC.interactable = true;
        LeftHandButtonSelect.interactable = true;
        RightHandButtonSelect.interactable = true;

        PlayerPrefs.SetInt("drive", 1);
        PlayerPrefs.Save();
        RALVENIXGameConstants.CurrentControl = 0;
        GAHelper.LogEvent("Controls Selected - Touch - LHD (Settings menu)", "Tapped");
        // currentDrive is assigned before UpdateDrive runs. Outside a race only the preference and
        // the constant change.
        if (GameManager.gameManager != null)
        {
            GameManager.gameManager.currentDrive = GameManager.allDrives.LEFT_HAND;

            UIManager.ui.UpdateDrive();
        }
    }

    /// <summary>
    /// Chooses tilt (CurrentControl 2) and disables RHCTilt to mark it. "drive" is not written, so
    /// the side chosen by the flip toggle stays as it was.
    /// </summary>
    public void SelectAccelerometer()
    {
        LHC.interactable = true;
        RHC.interactable = true;
        LeftHandButtonSelect.interactable = true;
        RightHandButtonSelect.interactable = true;
        RHCTilt.interactable = false;


        // No key is set in this method, so this Save only flushes writes left pending by earlier
        // calls such as FlipControls.
        PlayerPrefs.Save();
        RALVENIXGameConstants.CurrentControl = 2;
        if (GameManager.gameManager != null)
        {
            UIManager.ui.UpdateDrive();
            GameManager.gameManager.currentDrive = GameManager.allDrives.ACCELEROMETER;
        }
        GAHelper.LogEvent("Controls Selected - Tilt (Settings menu)", "Tapped");
    }

    /// <summary>
    /// Right-hand steering: sets "drive" to 2 and CurrentControl to 0, like SelectLHC for the
    /// other hand.
    /// </summary>
    public void SelectRHC()
    {
        // RHCTilt is re-enabled so tilt can be picked again after it was the active choice.
        RHC.interactable = false;
        LHC.interactable = true;
        LeftHandButtonSelect.interactable = true;
        RightHandButtonSelect.interactable = true;
        RHCTilt.interactable = true;

        PlayerPrefs.SetInt("drive", 2);
        PlayerPrefs.Save();
        RALVENIXGameConstants.CurrentControl = 0;
        GAHelper.LogEvent("Controls Selected - Touch - RHD (Settings menu)", "Tapped");
        if (GameManager.gameManager != null)
        {
            GameManager.gameManager.currentDrive = GameManager.allDrives.RIGHT_HAND;
            UIManager.ui.UpdateDrive();
        }

    }

    /// <summary>
    /// Offline, shows the alert. Online, sets externalLinkclicked and hands the more-games page to
    /// the system browser.
    /// </summary>
    public void MoreGames()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            string[] buttons = { "OK" };
            EtceteraAndroid.showAlert("NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK");
        }
        else
        {
            // The flag only ever goes from false to true here; OnEnable and OnApplicationFocus are
            // what clear it.
            if (!externalLinkclicked)
            {
                externalLinkclicked = true;
            }
            Application.OpenURL("http://www.gamestudio.example/?utm_source=game&utm_medium=concept_cars_android&utm_campaign=android_more_games");

        }

    }

    /// <summary>
    /// Same flow as OpenAchievement: offline alert, otherwise sign in first and show achievements
    /// only when already signed in.
    /// </summary>
    public void OnGameCenter()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            string[] buttons = { "OK" };
            EtceteraAndroid.showAlert("NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK");
        }
        else
        {


            if (!PlayGameServices.isSignedIn())
            {
                PlayGameServices.authenticate();
            }
            else
            {
                PlayGameServices.showAchievements();
            }
        }
    }

    /// <summary>
    /// Every time the settings object is enabled it starts with the link flag cleared.
    /// </summary>
    void OnEnable()
    {
        externalLinkclicked = false;
    }


    //callback when app is focused again  
    void OnApplicationFocus(bool focus)
    {
        // Losing focus, for example because a browser opened, sets the flag; regaining focus
        // clears it. After returning from any external link the flag is therefore false again.
        if (!focus)
        {//application interrupted  
            externalLinkclicked = true;
        }
        else
        {//application resume  
            externalLinkclicked = false;
        }

    }
    /// <summary>
    /// Truncates the slider value, so 4.6 becomes 4, and stores it as a float under "sensitivity"
    /// plus the CurrentCar preference. A car whose CurrentCar value is "A" uses the key
    /// "sensitivityA", so each car keeps its own setting.
    /// </summary>
    public void ChangeSensitivity()
    {
        RALVENIXGameConstants.tiltSensitivity = (int)tiltSensitivitySlider.GetComponent<Slider>().value;
        PlayerPrefs.SetFloat("sensitivity"+PlayerPrefs.GetString("CurrentCar"), RALVENIXGameConstants.tiltSensitivity);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Buttons layout (CurrentControl 1) on the left hand, sending the "LHD" analytics label. The
    /// "drive" key is left unchanged.
    /// </summary>
    public void SelectButtons()
    {
        // LeftHandButtonSelect is disabled as the active choice, and a race is switched to
        // LEFT_HAND before the UI refresh.
        LHC.interactable = true;
        RHC.interactable = true;
        LeftHandButtonSelect.interactable = false;
        RightHandButtonSelect.interactable = true;
        RHCTilt.interactable = true;

        GAHelper.LogEvent("Controls Selected - Buttons - LHD (Settings menu)", "Tapped");
        PlayerPrefs.Save();
        RALVENIXGameConstants.CurrentControl = 1;
        if (GameManager.gameManager != null)
        {
            GameManager.gameManager.currentDrive = GameManager.allDrives.LEFT_HAND;
            UIManager.ui.UpdateDrive();
        }
    }
    
    /// <summary>
    /// Mirrors SelectButtons for the right hand: RightHandButtonSelect is disabled, CurrentControl
    /// is 1 and a race gets RIGHT_HAND. No analytics event is logged and "drive" is not written.
    /// </summary>
    public void SelectButtonsRight()
    {
        LHC.interactable = true;
        RHC.interactable = true;
        LeftHandButtonSelect.interactable = true;
        RightHandButtonSelect.interactable = false;
        RHCTilt.interactable = true;
        PlayerPrefs.Save();
        RALVENIXGameConstants.CurrentControl = 1;
        if (GameManager.gameManager != null)
        {
            GameManager.gameManager.currentDrive = GameManager.allDrives.RIGHT_HAND;
            UIManager.ui.UpdateDrive();
        }
    }

    /// <summary>
    /// Flips the static revive flag and recolours the switch. Nothing is written to PlayerPrefs
    /// here.
    /// </summary>
    public void SwitchRevive()
    {
        GameConstants.isReviveOn = !GameConstants.isReviveOn;
        if (GameConstants.isReviveOn)
            switchButton.image.color = Color.green;
        else
            switchButton.image.color = Color.red;
        print(" is revive on " + GameConstants.isReviveOn);
    }

    /// <summary>
    /// Online, asks the store to restore completed purchases, and the callback handles one product
    /// ID. Each check below is tested on its own, so an ID that matches none of them changes
    /// nothing. Offline, only the alert is shown.
    /// </summary>
    public void InAppPurchases()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            IAP.restoreCompletedTransactions((productId) =>
            {
                // For a car product, every Cars entry with the matching _CarName is unlocked. The
                // flag "CarIsUnlock_" plus the name is stored through P31Prefs, and the in-memory
                // entry is marked unlocked with all three unlock-by flags cleared. For example, a
                // car named X gets the key "CarIsUnlock_X".
                if (productId == RALVENIXGameConstants.IAP_Nissan_2020)
                {
                    for (int i = 0; i < CarProperties._instance.Cars.Length; i++)
                    {
                        if (CarProperties._instance.Cars[i]._CarName == "Nissan_2020")
                        {
                            P31Prefs.setBool("CarIsUnlock_" + CarProperties._instance.Cars[i]._CarName, true);
                            PlayerPrefs.Save();
                            CarProperties._instance.Cars[i]._IsCarUnlocked = true;
                            CarProperties._instance.Cars[i]._UnlockByCoin = false;
                            CarProperties._instance.Cars[i]._UnlockByIAP = false;
                            CarProperties._instance.Cars[i]._UnlockByBluePrints = false;
                        }
                    }
                }
                // Same unlock steps as the block above, applied to a different product ID and car
                // name.
                if (productId == RALVENIXGameConstants.IAP_Infinity_Turismo)
                {
                    for (int i = 0; i < CarProperties._instance.Cars.Length; i++)
                    {
                        if (CarProperties._instance.Cars[i]._CarName == "Infinity_gran_turismo")
                        {
                            P31Prefs.setBool("CarIsUnlock_" + CarProperties._instance.Cars[i]._CarName, true);
                            PlayerPrefs.Save();
                            CarProperties._instance.Cars[i]._IsCarUnlocked = true;
                            CarProperties._instance.Cars[i]._UnlockByCoin = false;
                            CarProperties._instance.Cars[i]._UnlockByIAP = false;
                            CarProperties._instance.Cars[i]._UnlockByBluePrints = false;
                        }
                    }
                }
                if (productId == RALVENIXGameConstants.IAP_Chevrolet)
                {
                    for (int i = 0; i < CarProperties._instance.Cars.Length; i++)
                    {
                        if (CarProperties._instance.Cars[i]._CarName == "Chevrolet_FNR")
                        {
                            P31Prefs.setBool("CarIsUnlock_" + CarProperties._instance.Cars[i]._CarName, true);
                            PlayerPrefs.Save();
                            CarProperties._instance.Cars[i]._IsCarUnlocked = true;
                            CarProperties._instance.Cars[i]._UnlockByCoin = false;
                            CarProperties._instance.Cars[i]._UnlockByIAP = false;
                            CarProperties._instance.Cars[i]._UnlockByBluePrints = false;
                        }
                    }
                }
                if (productId == RALVENIXGameConstants.IAP_Vision_Tokyo)
                {
                    for (int i = 0; i < CarProperties._instance.Cars.Length; i++)
                    {
                        if (CarProperties._instance.Cars[i]._CarName == "MercedesBenzVisionTokyo")
                        {
                            P31Prefs.setBool("CarIsUnlock_" + CarProperties._instance.Cars[i]._CarName, true);
                            PlayerPrefs.Save();
                            CarProperties._instance.Cars[i]._IsCarUnlocked = true;
                            CarProperties._instance.Cars[i]._UnlockByCoin = false;
                            CarProperties._instance.Cars[i]._UnlockByIAP = false;
                            CarProperties._instance.Cars[i]._UnlockByBluePrints = false;
                        }
                    }
                }
                if (productId == RALVENIXGameConstants.IAP_Mersedes_Ben)
                {
                    for (int i = 0; i < CarProperties._instance.Cars.Length; i++)
                    {
                        if (CarProperties._instance.Cars[i]._CarName == "Mersedes_biome")
                        {
                            P31Prefs.setBool("CarIsUnlock_" + CarProperties._instance.Cars[i]._CarName, true);
                            PlayerPrefs.Save();
                            CarProperties._instance.Cars[i]._IsCarUnlocked = true;
                            CarProperties._instance.Cars[i]._UnlockByCoin = false;
                            CarProperties._instance.Cars[i]._UnlockByIAP = false;
                            CarProperties._instance.Cars[i]._UnlockByBluePrints = false;
                        }
                    }
                }
                if (productId == RALVENIXGameConstants.IAP_Egoista_Lamborghini)
                {
                    for (int i = 0; i < CarProperties._instance.Cars.Length; i++)
                    {
                        if (CarProperties._instance.Cars[i]._CarName == "Lamborghini_egoista")
                        {
                            P31Prefs.setBool("CarIsUnlock_" + CarProperties._instance.Cars[i]._CarName, true);
                            PlayerPrefs.Save();
                            CarProperties._instance.Cars[i]._IsCarUnlocked = true;
                            CarProperties._instance.Cars[i]._UnlockByCoin = false;
                            CarProperties._instance.Cars[i]._UnlockByIAP = false;
                            CarProperties._instance.Cars[i]._UnlockByBluePrints = false;
                        }
                    }
                }

                if (productId == RALVENIXGameConstants.IAP_Renault_Coupe_C)
                {
                    for (int i = 0; i < CarProperties._instance.Cars.Length; i++)
                    {
                        if (CarProperties._instance.Cars[i]._CarName == "RenaultCoupeC")
                        {
                            P31Prefs.setBool("CarIsUnlock_" + CarProperties._instance.Cars[i]._CarName, true);
                            PlayerPrefs.Save();
                            CarProperties._instance.Cars[i]._IsCarUnlocked = true;
                            CarProperties._instance.Cars[i]._UnlockByCoin = false;
                            CarProperties._instance.Cars[i]._UnlockByIAP = false;
                            CarProperties._instance.Cars[i]._UnlockByBluePrints = false;
                        }
                    }
                }

                if (productId == RALVENIXGameConstants.IAP_Renault_Gran_Turismo)
                {
                    for (int i = 0; i < CarProperties._instance.Cars.Length; i++)
                    {
                        if (CarProperties._instance.Cars[i]._CarName == "Renault_Alpine_Vision_Gran_Turismo")
                        {
                            P31Prefs.setBool("CarIsUnlock_" + CarProperties._instance.Cars[i]._CarName, true);
                            PlayerPrefs.Save();
                            CarProperties._instance.Cars[i]._IsCarUnlocked = true;
                            CarProperties._instance.Cars[i]._UnlockByCoin = false;
                            CarProperties._instance.Cars[i]._UnlockByIAP = false;
                            CarProperties._instance.Cars[i]._UnlockByBluePrints = false;
                        }
                    }
                }
                if (productId == RALVENIXGameConstants.IAP_BMWi8)
                {
                    for (int i = 0; i < CarProperties._instance.Cars.Length; i++)
                    {
                        if (CarProperties._instance.Cars[i]._CarName == "BMW_i8")
                        {
                            P31Prefs.setBool("CarIsUnlock_" + CarProperties._instance.Cars[i]._CarName, true);
                            PlayerPrefs.Save();
                            CarProperties._instance.Cars[i]._IsCarUnlocked = true;
                            CarProperties._instance.Cars[i]._UnlockByCoin = false;
                            CarProperties._instance.Cars[i]._UnlockByIAP = false;
                            CarProperties._instance.Cars[i]._UnlockByBluePrints = false;
                        }
                    }
                }

                // Same per-car unlock as the blocks above; each of these blocks differs only in
                // the product ID and car name.
                if(productId == RALVENIXGameConstants.IAP_Aston_Martin_DP100){
                    for (int i = 0; i < CarProperties._instance.Cars.Length; i++) {
                        if (CarProperties._instance.Cars[i]._CarName == "AstonMartinDP100") {
                            P31Prefs.setBool ("CarIsUnlock_" + CarProperties._instance.Cars [i]._CarName, true);
                            PlayerPrefs.Save ();
                            CarProperties._instance.Cars[i]._IsCarUnlocked = true;
                            CarProperties._instance.Cars[i]._UnlockByCoin = false;
                            CarProperties._instance.Cars[i]._UnlockByIAP = false;
                            CarProperties._instance.Cars[i]._UnlockByBluePrints = false;
                        }
                    }
                }

                if(productId == RALVENIXGameConstants.IAP_AstonMartinAMRB){
                    for (int i = 0; i < CarProperties._instance.Cars.Length; i++) {
                        if (CarProperties._instance.Cars[i]._CarName == "AstonMartinAMRB") {
                            P31Prefs.setBool ("CarIsUnlock_" + CarProperties._instance.Cars [i]._CarName, true);
                            PlayerPrefs.Save ();
                            CarProperties._instance.Cars[i]._IsCarUnlocked = true;
                            CarProperties._instance.Cars[i]._UnlockByCoin = false;
                            CarProperties._instance.Cars[i]._UnlockByIAP = false;
                            CarProperties._instance.Cars[i]._UnlockByBluePrints = false;
                        }
                    }
                }
                if(productId == RALVENIXGameConstants.IAP_Ferrari512SM){
                    for (int i = 0; i < CarProperties._instance.Cars.Length; i++) {
                        if (CarProperties._instance.Cars[i]._CarName == "Ferrari512SM") {
                            P31Prefs.setBool ("CarIsUnlock_" + CarProperties._instance.Cars [i]._CarName, true);
                            PlayerPrefs.Save ();
                            CarProperties._instance.Cars[i]._IsCarUnlocked = true;
                            CarProperties._instance.Cars[i]._UnlockByCoin = false;
                            CarProperties._instance.Cars[i]._UnlockByIAP = false;
                            CarProperties._instance.Cars[i]._UnlockByBluePrints = false;
                        }
                    }
                }
                if(productId == RALVENIXGameConstants.IAP_HondaFCEV){
                    for (int i = 0; i < CarProperties._instance.Cars.Length; i++) {
                        if (CarProperties._instance.Cars[i]._CarName == "HondaFCEV") {
                            P31Prefs.setBool ("CarIsUnlock_" + CarProperties._instance.Cars [i]._CarName, true);
                            PlayerPrefs.Save ();
                            CarProperties._instance.Cars[i]._IsCarUnlocked = true;
                            CarProperties._instance.Cars[i]._UnlockByCoin = false;
                            CarProperties._instance.Cars[i]._UnlockByIAP = false;
                            CarProperties._instance.Cars[i]._UnlockByBluePrints = false;
                        }
                    }
                }
                // A restored no-ads product sets NoAdsPurchased and destroys both the banner and
                // the exit ad for the current device class.
                if (productId == RALVENIXGameConstants.IAP_NoAds)
                {
                    RALVENIXGameConstants.NoAdsPurchased = true;
                    MoPub.destroyBanner(DeviceSize.isPhone() ? RALVENIXGameConstants.mopubBannerPhoneID : RALVENIXGameConstants.mopubBannerTabID);
                    MoPub.destroyBanner(DeviceSize.isPhone() ? RALVENIXGameConstants.mopubExitAdPhoneID : RALVENIXGameConstants.mopubExitAdTabID);
                }
                // The combo product unlocks every car in the list rather than one name. It also
                // sets ComboPurchased and applies the same no-ads changes as the block above.
                if (productId == RALVENIXGameConstants.IAP_Combo_MegaPack)
                {
                    for (int k = 0; k < CarProperties._instance.Cars.Length; k++)
                    {

                        // PlayerPrefs.Save runs once per car inside this loop, so every unlock
                        // flag is flushed as it is written.
                        P31Prefs.setBool("CarIsUnlock_" + CarProperties._instance.Cars[k]._CarName, true);
                        PlayerPrefs.Save();
                        CarProperties._instance.Cars[k]._IsCarUnlocked = true;
                        CarProperties._instance.Cars[k]._UnlockByCoin = false;
                        CarProperties._instance.Cars[k]._UnlockByIAP = false;
                        CarProperties._instance.Cars[k]._UnlockByBluePrints = false;
                    }
                    RALVENIXGameConstants.ComboPurchased = true;
                    RALVENIXGameConstants.NoAdsPurchased = true;
                    MoPub.destroyBanner(DeviceSize.isPhone() ? RALVENIXGameConstants.mopubBannerPhoneID : RALVENIXGameConstants.mopubBannerTabID);
                    MoPub.destroyBanner(DeviceSize.isPhone() ? RALVENIXGameConstants.mopubExitAdPhoneID : RALVENIXGameConstants.mopubExitAdTabID);
                }
            });
        }
        else
        {
            string[] buttons = { "OK" };
            EtceteraAndroid.showAlert("NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK");
        }

    }
    void OnRestorePurchasesFailed(string errMessage)
    {
    }

    void OnRestorePurchasesComplete()
    {
        Debug.Log("Store Kit : Restoring complete1");
    }

    /// <summary>
    /// Offline, shows the alert. Online, marks the external link and opens the share page with the
    /// FB feed parameter.
    /// </summary>
    public void OnFacebook()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            string[] buttons = { "OK" };
            EtceteraAndroid.showAlert("NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK");
        }
        else
        {

            if (!externalLinkclicked)
            {
                externalLinkclicked = true;
            }
            Application.OpenURL("http://share.gamestudio.example/appsharer/index.php?appID=com.gamestudio.drivingapp&feed=FB&source=android");

        }
    }

    /// <summary>
    /// Same as OnFacebook, except that the share page is opened with the Tweet feed parameter.
    /// </summary>
    public void OnTwitter()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            string[] buttons = { "OK" };
            EtceteraAndroid.showAlert("NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK");
        }
        else
        {

            if (!externalLinkclicked)
            {
                externalLinkclicked = true;
            }
            Application.OpenURL("http://share.gamestudio.example/appsharer/index.php?appID=com.gamestudio.drivingapp&feed=Tweet&source=android");

        }
    }

    /// <summary>
    /// The analytics event is logged before the connectivity check, so taps are counted even
    /// offline. This handler does not change externalLinkclicked.
    /// </summary>
    public void PrivacyPolicy()
    {
        GAHelper.LogEvent("Privacy Policy", "Tapped");
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            string[] buttons = { "OK" };
            EtceteraAndroid.showAlert("NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK");
        }
        else
        {

            Application.OpenURL("http://www.gamestudio.example/corporate/privacy-policy-mobile.asp");
        }
    }

    /// <summary>
    /// Offline, shows the alert. Online, builds the body text and opens the Android email composer
    /// with a fixed subject; the fourth argument is false.
    /// </summary>
    public void ShowEmailComposer()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            string[] buttons = { "OK" };
            EtceteraAndroid.showAlert("NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK");
        }
        else
        {


            if (!externalLinkclicked)
            {
                externalLinkclicked = true;
            }
            StringBuilder sb = new StringBuilder();
            sb.Append("Hey!\n\nYou are now talking to an official license holder! No, really. I’ve learnt all the techniques and I’m a pro with the city roads.\n\nSo whether it’s driving around with my BFF or dashing for concerts last minute, I can do it all!\n\nI’m so loving this freedom!\n\nWhy don’t you hit the city roads and experience the fun yourself! Get Car Driving and Parking School @GameStudio from the play store NOW!\n\nhttp://link.gamestudio.example/driving_school\n\n");
            EtceteraAndroid.showEmailComposer("", "Prove that you’re ready for the road!", sb.ToString(), false);
        }
    }

    /// <summary>
    /// Unlike PrivacyPolicy, the Share event is logged only when online. The text is passed through
    /// an app URL scheme, so it opens in whichever app handles that scheme.
    /// </summary>
    public void WhatsappShare()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            string[] buttons = { "OK" };
            EtceteraAndroid.showAlert("NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK");
        }
        else
        {

            GAHelper.LogEvent("Share", "Tapped");
            if (!externalLinkclicked)
            {
                externalLinkclicked = true;
            }
            Application.OpenURL("whatsapp://send?text=Hey! It’s time to rev up the engine and take a wild ride to a near future world. Explore an extraordinary world, discover fascinating technology, and drive in the most innovative inventions. Are you ready to take on an incredible quest? Download Concept Cars from the play store here http://link.gamestudio.example/concept_cars\n");
        }
    }

    //Control Panel New Functions

    public void SelectRightHandControls()
    {
        // Each of these three methods leaves exactly one of the right-hand, left-hand and tilt
        // panels active.
        rightHandPanel.SetActive(true);
        leftHandPanel.SetActive(false);
        tiltPanel.SetActive(false);
    }

    public void SelectLeftHandControls()
    {
        rightHandPanel.SetActive(false);
        leftHandPanel.SetActive(true);
        tiltPanel.SetActive(false);
    }

    public void SelectTiltControls()
    {
        rightHandPanel.SetActive(false);
        leftHandPanel.SetActive(false);
        tiltPanel.SetActive(true);
    }
    /// <summary>
    /// Analytics only: it logs a flip event plus the current control type, and only when the toggle
    /// and the stored drive agree (on with 1, off with 2). For example, toggle on with drive 2 logs
    /// nothing. A missing key reads as 1.
    /// </summary>
    public void GAFlip()
    {
        if (flipControlsToggle.isOn)
        {
            if (PlayerPrefs.GetInt("drive" , 1) == 1)
            {
                GAHelper.LogEvent("Flip Controls", "LHD");
                if (RALVENIXGameConstants.CurrentControl == 0)
                {
                    GAHelper.LogEvent("Controls Selected - Touch - LHD (Settings menu)", "Tapped");
                }
                else if (RALVENIXGameConstants.CurrentControl == 1)
                {
                    GAHelper.LogEvent("Controls Selected - Buttons - LHD (Settings menu)", "Tapped");
                }
                else if (RALVENIXGameConstants.CurrentControl == 2)
                {
                    GAHelper.LogEvent("Controls Selected - Tilt LHD(Settings menu)", "Tapped");
                }
            }
        }
        else
        {
            if (PlayerPrefs.GetInt("drive" , 1) == 2)
            {
                GAHelper.LogEvent("Flip Controls", "RHD");
                if (RALVENIXGameConstants.CurrentControl == 0)
                {
                    GAHelper.LogEvent("Controls Selected - Touch - RHD (Settings menu)", "Tapped");
                }
                else if (RALVENIXGameConstants.CurrentControl == 1)
                {
                    GAHelper.LogEvent("Controls Selected - Buttons - RHD (Settings menu)", "Tapped");
                }
                else if (RALVENIXGameConstants.CurrentControl == 2)
                {
                    GAHelper.LogEvent("Controls Selected - Tilt RHD(Settings menu)", "Tapped");
                }
            }
        }
    }

    /// <summary>
    /// The toggle decides the result. On selects the left sprites, "drive" 1 and ControlsFlipped
    /// true; off selects the right sprites, "drive" 2 and false. There is no Save here, so the
    /// write waits for a later PlayerPrefs.Save, such as the one in the Select handlers, or for
    /// Unity's save on quit.
    /// </summary>
    public void FlipControls()
    {
        if (flipControlsToggle.isOn)
        {
            buttonControlsImage.sprite = leftButton;
            steeringCongrolImage.sprite = leftSteering;
            tiltCongrolImage.sprite = leftTilt;
            PlayerPrefs.SetInt("drive" , 1);
            RALVENIXGameConstants.ControlsFlipped = true;
            // GetInt returns the 1 set just above, so this branch always runs. Only RHC,
            // RightHandButtonSelect and RHCTilt are updated, and the one matching CurrentControl
            // 0, 1 or 2 is disabled.
            if (PlayerPrefs.GetInt("drive" , 1) == 1)
            {
                if (RALVENIXGameConstants.CurrentControl == 0)
                {
                    RHC.interactable = false;
                    RightHandButtonSelect.interactable = true;
                    RHCTilt.interactable = true;
                }
                else if (RALVENIXGameConstants.CurrentControl == 1)
                {
                    RHC.interactable = true;
                    RightHandButtonSelect.interactable = false;
                    RHCTilt.interactable = true;
                }
                else if (RALVENIXGameConstants.CurrentControl == 2)
                {
                    RHC.interactable = true;
                    RightHandButtonSelect.interactable = true;
                    RHCTilt.interactable = false;
                }
            }
        }
        else
        {
            buttonControlsImage.sprite = rightButton;
            steeringCongrolImage.sprite = rightSteering;
            tiltCongrolImage.sprite = rightTilt;
            PlayerPrefs.SetInt("drive" , 2);
            RALVENIXGameConstants.ControlsFlipped = false;
            // GetInt returns the 2 just set, so this branch always runs. The "Flip Controls"/"RHD"
            // event is logged on every call with the toggle off, including the one from Start.
            if (PlayerPrefs.GetInt("drive" , 1) == 2)
            {
                GAHelper.LogEvent("Flip Controls", "RHD");
                if (RALVENIXGameConstants.CurrentControl == 0)
                {
                    RHC.interactable = false;
                    RightHandButtonSelect.interactable = true;
                    RHCTilt.interactable = true;
                }
                else if (RALVENIXGameConstants.CurrentControl == 1)
                {
                    RHC.interactable = true;
                    RightHandButtonSelect.interactable = false;
                    RHCTilt.interactable = true;
                }
                else if (RALVENIXGameConstants.CurrentControl == 2)
                {
                    RHC.interactable = true;
                    RightHandButtonSelect.interactable = true;
                    RHCTilt.interactable = false;
                }
            }
        }
        // Guarded by UIManager.ui, not GameManager, so it is skipped on menus where no UIManager
        // exists.
        if (UIManager.ui != null){
            UIManager.ui.UpdateDrive ();
		}
    }
}
