/*
 * Runs the pause screen, which lives in its own additively loaded Pause scene. Awake mutes and
 * deactivates the Game Manager object, and restores the sliders, tilt sensitivity and drive side
 * from prefs; Resume and OpenSettings undo this and unload the scene. Home, LevelSelect and
 * GarageBtn share one confirmation panel, and the flags they leave set decide where Yes goes.
 * Restart uses a second panel, whose Yes restarts by game mode. Escape backs out of either
 * confirmation or, when escape-paused, resumes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;


public class Pause : MonoBehaviour
{
    /// <summary>
    /// Static handle to the latest pause screen, set in Awake.
    /// </summary>
    public static Pause pause = null;
    public GameObject reallyWantToQuitPanel;
    public GameObject reallyWantToRestartPanel;
    /// <summary>
    /// Set in Awake and cleared in Resume.
    /// </summary>
    public static bool inPause;
    private bool OnClickedGarageBtn;
    public Text areYouSureQuitText;
    public GameObject pausePanel;
    public GameObject pausePanelFreeDrive;
    public bool OnClickedLevelHome;
    public Slider sensitivitySlider;
    public string[] quitTextOptions = new string[] { string.Empty, string.Empty };

    [Header("Gameobjects")]
    public GameObject lhcSelectBtn;
    public GameObject lhcSelectedBtn;
    public GameObject rhcSelectBtn;
    public GameObject rhcSelectedBtn;
    public GameObject carUnlockBlip;

    [Header("UI")]

    public Slider sfxSlider;
    public Slider musicSlider;

    public Text sfxValueText;
    public Text musicValueText;

    public Button musicButton;
    public Button sfxButton;

    public Image carOnGarageBtn;

    public GameObject gameManagerObject;



    void Awake()
    {
        pause = this;
        sfxSlider.value = RALVENIXGameConstants.sfx;
        musicSlider.value = RALVENIXGameConstants.music;
        // Gameplay audio is disabled for the pause and re-enabled by Resume.
        GameManager.gameManager.GetComponent<AudioSource>().enabled = false;
        inPause = true;
        if (GameManager.gameManager.isFreeMode)
            pausePanelFreeDrive.SetActive(true);
        else
            pausePanel.SetActive(true);
        // Kept in a field because Resume, OpenSettings and Update reactivate this same object, and
        // GameObject.Find cannot locate it once it is inactive.
        gameManagerObject = GameObject.Find("Game Manager");

        if (gameManagerObject != null)
        {
            gameManagerObject.SetActive(false);
        }
        // Sensitivity is stored per car under "sensitivity" plus the current car name, and is
        // truncated to an int, so a stored 1.7 reads back as 1.
        RALVENIXGameConstants.tiltSensitivity = (int)PlayerPrefs.GetFloat("sensitivity" + PlayerPrefs.GetString("CurrentCar"), 1);
        sensitivitySlider.GetComponent<Slider>().value = RALVENIXGameConstants.tiltSensitivity;


        // A drive value of 1 shows the right-hand option as selected and any other value the
        // left-hand one, matching SelectControl.
        if (PlayerPrefs.GetInt("drive") == 1)
        {
            lhcSelectBtn.SetActive(true);
            lhcSelectedBtn.SetActive(false);
            rhcSelectBtn.SetActive(false);
            rhcSelectedBtn.SetActive(true);
        }
        else
        {
            lhcSelectBtn.SetActive(false);
            lhcSelectedBtn.SetActive(true);
            rhcSelectBtn.SetActive(true);
            rhcSelectedBtn.SetActive(false);
        }

        // Integer Random.Range excludes the upper bound, so the sprite comes from resource "1",
        // "2" or "3".
        carOnGarageBtn.sprite = GetSpriteFromResources(UnityEngine.Random.Range(1, 4).ToString());
    }

    /// <summary>
    /// Saves at once under the same per-car key that Awake reads.
    /// </summary>
    public void ChangeSensitivity()
    {
        RALVENIXGameConstants.tiltSensitivity = (int)sensitivitySlider
            .GetComponent<Slider>().value;
        PlayerPrefs.SetFloat("sensitivity" + PlayerPrefs.GetString("CurrentCar"), RALVENIXGameConstants.tiltSensitivity);
        PlayerPrefs.Save();

    }

    /// <summary>
    /// Expects 1 or 2. Only 1 is logged as LHD; only 2 flips the controls; every other value takes
    /// the else button layout.
    /// </summary>
    public void SelectControl(int drive)
    {
        if (drive == 1)
        {
            lhcSelectBtn.SetActive(true);
            lhcSelectedBtn.SetActive(false);
            rhcSelectBtn.SetActive(false);
            rhcSelectedBtn.SetActive(true);
        }
        else
        {
            lhcSelectBtn.SetActive(false);
            lhcSelectedBtn.SetActive(true);
            rhcSelectBtn.SetActive(true);
            rhcSelectedBtn.SetActive(false);
        }


        GAHelper.LogEvent("Select GPlay Controls", "Pause Screen", (drive == 1) ? "LHD" : "RHD", 1);
        // Stored in prefs so Awake can restore the choice next time.
        PlayerPrefs.SetInt("drive", drive);

        if (UIManager.ui != null)
        {
            UIManager.ui.UpdateDrive();
        }
        if (drive == 2)
        {
            RALVENIXGameConstants.ControlsFlipped = true;
        }
        else
        {
            RALVENIXGameConstants.ControlsFlipped = false;
        }
    }

    void OnDestroy()
    {
    }

    /// <summary>
    /// Restores normal time, copies the slider values to the shared audio settings, and brings back
    /// the Game Manager object and its audio before unloading the Pause scene.
    /// </summary>
    public void Resume()
    {
        UIManager.IsEscapePause = false;
        Time.timeScale = 1;

        RALVENIXGameConstants.music = musicSlider.value;
        RALVENIXGameConstants.sfx = sfxSlider.value;

       gameManagerObject.SetActive(true);
        GameManager.gameManager.GetComponent<AudioSource>().enabled = true;
        UIManager.ui.onScreenUIPanel.SetActive(true);
        // In level 1, while the explanation is running, the on-screen controls stay hidden.
        if (GameManager.gameManager.thisLevelNumber == 1 && GameManager.gameManager.explain)
        {
            UIManager.ui.onScreenUIPanel.SetActive(false);
        }
        GAHelper.LogEvent("Game Resume", "Tapped");
        SceneManager.UnloadScene("Pause");
        inPause = false;
    }

    /// <summary>
    /// Home, LevelSelect and GarageBtn open the same quit panel; only the flag left set tells Yes
    /// which scene to load.
    /// </summary>
    public void Home()
    {
        pausePanel.SetActive(false);
        reallyWantToQuitPanel.SetActive(true);
        OnClickedLevelHome = true;

    }
    public void LevelSelect()
    {
        pausePanel.SetActive(false);
        reallyWantToQuitPanel.SetActive(true);

    }

    public void Yes()
    {
        Dictionary<string, string> flurryParams = new Dictionary<string, string>();

        // ChapterName is written from the current mode before the Home branch resets the mode to
        // none.
        if (RALVENIXGameConstants.gameModePF == GameModePF.CITY_DRIVING)
        {
            PlayerPrefs.SetString("ChapterName", "Secret Code");
        }
        if (RALVENIXGameConstants.gameModePF == GameModePF.BLUEPRINTS_DRIVING)
        {
            PlayerPrefs.SetString("ChapterName", "Into The Future");
        }
        if (RALVENIXGameConstants.gameModePF == GameModePF.FREE_DRIVE)
        {
            PlayerPrefs.SetString("ChapterName", "Twin Cities");
        }
        flurryParams.Add("Property", "Pause Screen");

        Time.timeScale = 1;

        // Checked in order: the Home flag, then the garage flag, otherwise level select, which
        // also forces city-driving mode.
        if (OnClickedLevelHome)
        {
            GAHelper.LogEvent("Select Home", "Source", "Pause Screen", 1);
            OnClickedLevelHome = false;
            RALVENIXGameConstants.gameState = GameStates.CHAPTER_SELECT;
            RALVENIXGameConstants.gameModePF = GameModePF.GAME_MODE_NONE;

            // An interstitial check runs before leaving for chapter or level select, but not for
            // the garage.
            RALVENIXAdHelper.CheckForInterstitial();
            SceneManager.LoadScene("ChapterSelect");

        }
        else if (OnClickedGarageBtn)
        {
            OnClickedGarageBtn = false;
            SceneManager.LoadScene("Garage");
        }
        else
        {
            GAHelper.LogEvent("Select Levels", "Source", "Pause Screen", 1);
            RALVENIXGameConstants.gameModePF = GameModePF.CITY_DRIVING;
            RALVENIXGameConstants.gameState = GameStates.LEVEL_SELECT;

            RALVENIXAdHelper.CheckForInterstitial();
            SceneManager.LoadScene("LevelSelect");
        }

    }

    /// <summary>
    /// Clears both destination flags so a later Yes cannot use a stale choice, then shows the panel
    /// that matches the mode.
    /// </summary>
    public void No()
    {


        pausePanel.SetActive(true);
        reallyWantToQuitPanel.SetActive(false);

        OnClickedLevelHome = false;
        OnClickedGarageBtn = false;
        // pausePanel is enabled above and then corrected here for free mode.
        if (GameManager.gameManager.isFreeMode)
        {
            pausePanelFreeDrive.SetActive(true);
            pausePanel.SetActive(false);
        }
        else
        {
            pausePanelFreeDrive.SetActive(false);
            pausePanel.SetActive(true);

        }
    }

    public void Restart()
    {
        pausePanel.SetActive(false);
        reallyWantToRestartPanel.SetActive(true);

    }

    public void RestartYes()
    {

        if (RALVENIXGameConstants.gameModePF == GameModePF.CITY_DRIVING)
        {
            PlayerPrefs.SetString("ChapterName", "Secret Code");
        }
        if (RALVENIXGameConstants.gameModePF == GameModePF.BLUEPRINTS_DRIVING)
        {
            PlayerPrefs.SetString("ChapterName", "Into The Future");
        }
        if (RALVENIXGameConstants.gameModePF == GameModePF.FREE_DRIVE)
        {
            PlayerPrefs.SetString("ChapterName", "Twin Cities");
        }
        // Each mode logs a replay event followed by a start event; city driving adds the level
        // number.
        if (RALVENIXGameConstants.gameModePF == GameModePF.CITY_DRIVING)
        {
            GAHelper.LogEvent("SC Replay : " + GameManager.gameManager.thisLevelNumber.ToString(), "Source", "Pause Screen", 1);
			GAHelper.LogEvent("SC Start : " + GameManager.gameManager.thisLevelNumber.ToString(), "Source", "Pause Screen", 1);
        }
        if (RALVENIXGameConstants.gameModePF == GameModePF.BLUEPRINTS_DRIVING)
        {
            GAHelper.LogEvent("ITF Replay", "Source", "Pause Screen", 1);
              GAHelper.LogEvent("ITF Start", "Source", "Pause Screen", 1);
        }
        if (RALVENIXGameConstants.gameModePF == GameModePF.FREE_DRIVE)
        {
            GAHelper.LogEvent("TC Replay", "Source", "Pause Screen", 1);
			 GAHelper.LogEvent("TC Start", "Source", "Pause Screen", 1);
        }
        RALVENIXGameConstants.ComingFromTunnel = false;

        // Blueprint and free-drive modes reload whole scene sets; other modes hand the restart to
        // LevelDataManager, chosen by the free-mode flag.
        if (RALVENIXGameConstants.gameModePF == GameModePF.BLUEPRINTS_DRIVING)
        {
            OpenBluePrintsDriving();
        }
        else if (RALVENIXGameConstants.gameModePF == GameModePF.FREE_DRIVE)
        {
            OpenFreeRoam();
        }
        else if (!GameManager.gameManager.isFreeMode)
        {
            LevelDataManager.instance.RestartLevel(GameManager.gameManager.thisLevelNumber);
        }
        else
        {
            LevelDataManager.instance.RestartFreeDrive();
        }


    }

    public void OpenFreeRoam()
    {


        // The Loading scene is added first so it shows while the coroutine waits 0.1 s. The
        // coroutine is started by its name as a string, so renaming it breaks this call.
        SceneManager.LoadScene("Loading", LoadSceneMode.Additive);

        RALVENIXGameConstants.gameModePF = GameModePF.FREE_DRIVE;
        RALVENIXGameConstants.gameState = GameStates.GAME_PLAY;
        StartCoroutine("StartSceneCoFreeRoam", "FreeDriveCity2");


    }

    public void OpenBluePrintsDriving()
    {

        SceneManager.LoadScene("Loading", LoadSceneMode.Additive);

        RALVENIXGameConstants.gameModePF = GameModePF.BLUEPRINTS_DRIVING;
        RALVENIXGameConstants.gameState = GameStates.GAME_PLAY;
        StartCoroutine("StartSceneCo", "FreeDriveCity1");
    }

    /// <summary>
    /// The first, single-mode load replaces every loaded scene, Pause and Loading included, before
    /// the level and HUD are added on top.
    /// </summary>
    IEnumerator StartSceneCo(string levelScene)
    {
        int tempRandomLevel = UnityEngine.Random.Range(0, 1);
        yield return new WaitForSeconds(0.1f);
        SceneManager.LoadScene("roadsigns_New");
        SceneManager.LoadScene(levelScene, LoadSceneMode.Additive);
        SceneManager.LoadScene("HUD", LoadSceneMode.Additive);
    }

    IEnumerator StartSceneCoFreeRoam(string levelScene)
    {
        yield return new WaitForSeconds(0.1f);
        // If LastRoamCity is neither "old" nor "new", no base scene replaces the current ones, and
        // the two scenes are only added to them.
        if (RALVENIXGameConstants.LastRoamCity == "old")
        {
            SceneManager.LoadScene("roadsigns");
        }
        else if (RALVENIXGameConstants.LastRoamCity == "new")
        {
            SceneManager.LoadScene("roadsigns_New");
        }
        SceneManager.LoadScene(levelScene, LoadSceneMode.Additive);
        SceneManager.LoadScene("HUD", LoadSceneMode.Additive);

    }


    /// <summary>
    /// Same panel restore as No, for the restart confirmation.
    /// </summary>
    public void RestartNo()
    {
        pausePanel.SetActive(true);
        reallyWantToRestartPanel.SetActive(false);
        if (GameManager.gameManager.isFreeMode)
        {
            pausePanelFreeDrive.SetActive(true);
            pausePanel.SetActive(false);
        }
        else
        {
            pausePanelFreeDrive.SetActive(false);
            pausePanel.SetActive(true);

        }
    }

    /// <summary>
    /// Hands over to the additive Settings scene. It hides the on-screen controls, reactivates the
    /// Game Manager object and marks escape-pause so Escape later resumes. It also unloads this
    /// scene if loaded, with time restored.
    /// </summary>
    public void OpenSettings()
    {
        GAHelper.LogEvent("Select Settings", "Source", "Pause Screen", 1);

        RALVENIXGameConstants.inGameSettings = true;

        SceneManager.LoadScene("Settings", LoadSceneMode.Additive);

        UIManager.ui.onScreenUIPanel.SetActive(false);
        gameManagerObject.SetActive(true);
        UIManager.IsEscapePause = true;
        if (GetLoadedSceneByName("Pause"))
        {
            SceneManager.UnloadScene("Pause");
            Time.timeScale = 1;
        }

    }

    private void DisablePause()
    {
        SceneManager.UnloadScene("Pause");
        Time.timeScale = 1;
    }
    /// <summary>
    /// Linear scan of the loaded scenes by exact name.
    /// </summary>
    public bool GetLoadedSceneByName(string name)
    {
        for (int i = 0; i < SceneManager.sceneCount; i++)
        {
            if (SceneManager.GetSceneAt(i).name == name)
                return true;
        }
        return false;
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape first closes an open confirmation and returns to the mode's pause panel; only
            // with none open does it resume, and then only when IsEscapePause is set.
            if (reallyWantToQuitPanel.activeSelf
                || reallyWantToRestartPanel.activeSelf)
            {
                reallyWantToQuitPanel.SetActive(false);
                reallyWantToRestartPanel.SetActive(false);


                if (GameManager.gameManager.isFreeMode)
                {
                    pausePanelFreeDrive.SetActive(true);
                    pausePanel.SetActive(false);
                }
                else
                {
                    pausePanelFreeDrive.SetActive(false);
                    pausePanel.SetActive(true);

                }
            }
            else if (UIManager.IsEscapePause == true)
            {
                UIManager.IsEscapePause = false;
                Resume();
                gameManagerObject.SetActive(true);
            }
        }
    }

    public void GarageBtn()
    {
        pausePanel.SetActive(false);
        reallyWantToQuitPanel.SetActive(true);
        OnClickedGarageBtn = true;
        GAHelper.LogEvent("Open Garage", "Source", "Pause Screen", 1);
    }

    /// <summary>
    /// Builds a sprite covering the whole texture at 100 pixels per unit.
    /// </summary>
    private Sprite GetSpriteFromResources(string name)
    {
        Texture2D texture = Resources.Load(name) as Texture2D;
        return Sprite.Create(texture, new Rect(0, 0,
                           texture.width, texture.height),
                           new Vector2(texture.width / 2, texture.height / 2),
                           100);
    }
    /// <summary>
    /// Stores the slider value, then tells every ControlSFX in the scene to apply it.
    /// </summary>
    public void UpdateSFX()
    {
        RALVENIXGameConstants.sfx = sfxSlider.value;
        ControlSFX[] sfxControls = GameObject.FindObjectsOfType(typeof(ControlSFX)) as ControlSFX[];
        if (sfxControls.Length > 0)
        {
            for (int i = 0; i < sfxControls.Length; i++)
            {
                sfxControls[i].UpdateVolume();
            }
        }

    }
    /// <summary>
    /// Same pattern, for music and ControlMusic components.
    /// </summary>
    public void UpdateMusic()
    {
        RALVENIXGameConstants.music = musicSlider.value;
        {
            ControlMusic[] musicControls = GameObject.FindObjectsOfType(typeof(ControlMusic)) as ControlMusic[];
            if (musicControls.Length > 0)
            {
                for (int i = 0; i < musicControls.Length; i++)
                {
                    musicControls[i].UpdateVolume();
                }
            }
        }
    }

}
