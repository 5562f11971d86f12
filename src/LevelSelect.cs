/*
 * Runs the level-select screen, which has five sliding pages covering levels 1–10, 11–20, 21–30,
 * 31–40 and above 40. The current page index lives in the static
 * RALVENIXGameConstants.LevelSelectSlideCount, so other scenes share it. Awake registers the
 * static instance and loads DailyReward additively while rewards remain uncollected. Start unloads
 * a leftover Pause scene, restores time scale and jumps to the page holding the last unlocked
 * level. NextSlide and PreviousSlide change the index and start MoveSlide, which eases the
 * container toward positionsX. StartLevel reads the level number from the button's name, blocks
 * offline play past the grace count, and otherwise loads Loading before StartSceneCo brings in the
 * backdrop and level.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Text.RegularExpressions;
using UnityEngine.SceneManagement;
using System;
using Prime31;

public class LevelSelect : MonoBehaviour	{
	public GameObject nextButton;
	public GameObject previousButton;
	public Text coinBalance;
	public Text creditBalance;
	public GameObject CarUnlockBlip;
	public Image CarOnGarageBtn;
	public GameObject levelCarUnlockedPanel;
	public Image unlockedCarImage;
	public Sprite[] carImages;

	private string lastUnlockedLevelScene;
	public GameObject noInternetPopup;
	public Text noInternetText;
	public RectTransform levelSelectContainer;
	public static LevelSelect instance;
	private int lastUnlockedLevel;
	/// <summary>
	/// Container x for page indices 0–4; the content shifts 800 units left per page.
	/// </summary>
	public float[] positionsX = new float[] {1600, 800, 0, -800, -1600};
	void Awake(){
		instance = this;
		if (!RALVENIXGameConstants.DailyRewardsCollectedAll) {
			GAHelper.LogEvent ("Daily Reward - Shown", "Source", "Level Select");
			SceneManager.LoadScene ("DailyReward", LoadSceneMode.Additive);
		}
	}
	// Use this for initialization
	void Start ()	
	{
		RALVENIXGameConstants.ComingFromTunnel = false;
		coinBalance.text = ScoreManager.GetCoinBalance ().ToString ();
		// Integer Random.Range excludes its upper bound, so this loads one of the resources named
		// "1", "2" or "3".
		CarOnGarageBtn.sprite = GetSpriteFromResources (UnityEngine.Random.Range (1, 4).ToString ());

		noInternetText.text = RALVENIXGameConstants.Grace_plays_message;

		// A Pause scene still loaded alongside this one is unloaded, and time scale is set back to
		// normal speed.
		if (GetLoadedSceneByName ("Pause")) {
			SceneManager.UnloadScene ("Pause");
			Time.timeScale = 1;
		}
		
		Time.timeScale = 1;

		// lastUnlockedLevel is stored as a string, and int.Parse throws if it isn't numeric. For
		// example, "23" selects page 2 at x = 0 and builds the scene name "Level_1_23".
		lastUnlockedLevel = int.Parse(RALVENIXGameConstants.lastUnlockedLevel);
		lastUnlockedLevelScene = "Level_1_" + lastUnlockedLevel;
		// Only the first and last pages set the arrow buttons; on pages 1–3 the buttons keep the
		// active state they have in the scene.
		if(lastUnlockedLevel <= 10)
		{
			RALVENIXGameConstants.LevelSelectSlideCount = 0;
			nextButton.SetActive(true);
			previousButton.SetActive(false);
			levelSelectContainer.anchoredPosition = new Vector2(positionsX[0], levelSelectContainer.anchoredPosition.y);
		}
		else if(lastUnlockedLevel > 10 && lastUnlockedLevel <= 20)
		{
			RALVENIXGameConstants.LevelSelectSlideCount = 1;
			levelSelectContainer.anchoredPosition = new Vector2(positionsX[1], levelSelectContainer.anchoredPosition.y);
		}
		else if(lastUnlockedLevel > 20 && lastUnlockedLevel <= 30)
		{
			RALVENIXGameConstants.LevelSelectSlideCount = 2;
			levelSelectContainer.anchoredPosition = new Vector2(positionsX[2], levelSelectContainer.anchoredPosition.y);
		}
		else if(lastUnlockedLevel > 30 && lastUnlockedLevel <= 40)
		{
			RALVENIXGameConstants.LevelSelectSlideCount = 3;
			levelSelectContainer.anchoredPosition = new Vector2(positionsX[3], levelSelectContainer.anchoredPosition.y);
		}
		else if(lastUnlockedLevel > 40)
		{
			RALVENIXGameConstants.LevelSelectSlideCount = 4;
			previousButton.SetActive(true);
			nextButton.SetActive(false);
			levelSelectContainer.anchoredPosition = new Vector2(positionsX[4], levelSelectContainer.anchoredPosition.y);
		}


		if (RALVENIXGameConstants.CarUnlockBlip) {
			CarUnlockBlip.SetActive (true);
		} else {
			CarUnlockBlip.SetActive (false);
		}
	}

	// on next button pressed.

	public void NextSlide ()
	{
		// Example: from page 3 the count becomes 4, previous is turned on, next is turned off, and
		// the slide moves to x = -1600. A press on page 4 would reach 5, be clamped back to 4 and
		// not animate.
		RALVENIXGameConstants.LevelSelectSlideCount++;
		if (RALVENIXGameConstants.LevelSelectSlideCount > 0) {
			previousButton.SetActive (true);
		}
		if (RALVENIXGameConstants.LevelSelectSlideCount >= (positionsX.Length - 1)) {
			nextButton.SetActive (false);
		}

		if (RALVENIXGameConstants.LevelSelectSlideCount > (positionsX.Length - 1)) {
			RALVENIXGameConstants.LevelSelectSlideCount = (positionsX.Length - 1);
			return;
		} else {
			StartCoroutine(MoveSlide(RALVENIXGameConstants.LevelSelectSlideCount));
		}
	}
	 public void OpenAchievement ()
    {
        if ( Application.internetReachability != NetworkReachability.NotReachable )
        {
            if( !PlayGameServices.isSignedIn() )
            {
                PlayGameServices.authenticate();
            }
            else
            {
                PlayGameServices.showAchievements();
            }
        }
        else
        {
            Prime31.EtceteraAndroid.showAlert("NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK");
        }
    }

	// on previous button pressed.

	public void PreviousSlide ()
	{
		// Works like NextSlide in reverse: an index below 0 is clamped back to 0 with no movement.
		RALVENIXGameConstants.LevelSelectSlideCount--;
		if (RALVENIXGameConstants.LevelSelectSlideCount <= 0) {
			previousButton.SetActive (false);
		}
		if (RALVENIXGameConstants.LevelSelectSlideCount < (positionsX.Length - 1)) {
			nextButton.SetActive (true);
		}
		if (RALVENIXGameConstants.LevelSelectSlideCount < 0) {		
			RALVENIXGameConstants.LevelSelectSlideCount = 0;
			return;
		} else {
			StartCoroutine(MoveSlide(RALVENIXGameConstants.LevelSelectSlideCount));

		}
	}

    /// <summary>
    /// Each frame lerps from the current x rather than the starting x, with progress rising by 2
    /// per second. The motion therefore eases out and lands exactly on the target once progress
    /// reaches 1, after about half a second. Earlier coroutines are not stopped, so rapid presses
    /// leave several of them writing the same position each frame.
    /// </summary>
    IEnumerator MoveSlide(int index)
    {
        float lerpProgress = 0f;
        while(lerpProgress < 1)
		{
			lerpProgress += Time.deltaTime * 2f;
			levelSelectContainer.anchoredPosition = new Vector2(Mathf.Lerp(levelSelectContainer.anchoredPosition.x, positionsX[index], lerpProgress) , levelSelectContainer.anchoredPosition.y);
			yield return null;

		}
		yield return null;
    }

	// Returns true if the scene 'name' is loaded and on the hierarchy.
	public bool GetLoadedSceneByName(string name)
	{
	  // Only scenes that SceneManager reports as loaded are checked, and names must match exactly.
	  for (var i=0; i < SceneManager.sceneCount; i++)
	  {
	    if (SceneManager.GetSceneAt(i).name == name)
	    {
	      return true;
	    }
	  }
	  return false;
	}

	/// <summary>
	/// Two Vector2 values are stored under their own PlayerPrefs keys, defaulting to (0,20) when
	/// absent; each set writes to disk at once through PlayerPrefs.Save.
	/// </summary>
	public static Vector2 LTContainerAnchoredPosition
	{
		get { return PlayerPrefsX.GetVector2("LTContainerAnchoredPosition", new Vector2(0,20)); }
        set { PlayerPrefsX.SetVector2("LTContainerAnchoredPosition", value); PlayerPrefs.Save(); }
	}
	public static Vector2 AContainerAnchoredPosition
	{
		get { return PlayerPrefsX.GetVector2("AContainerAnchoredPosition", new Vector2(0,20)); }
        set { PlayerPrefsX.SetVector2("AContainerAnchoredPosition", value); PlayerPrefs.Save(); }
	}
	private Sprite GetSpriteFromResources (string name)
	{
		// The named resource must exist as a Texture2D; otherwise texture is null and reading its
		// width throws.
		Texture2D texture = Resources.Load (name) as Texture2D;
		return Sprite.Create (texture, new Rect (0, 0, texture.width, texture.height), new Vector2 (0.5f, 0.5f), 100.0f);
	}

	// Update is called once per frame
	void Update ()	
	{
		// The coin text and the unlock blip are refreshed every frame, so changes made while this
		// scene is open show without reloading it.
		coinBalance.text = ScoreManager.GetCoinBalance ().ToString ();

		if (RALVENIXGameConstants.CarUnlockBlip) {
			CarUnlockBlip.SetActive (true);
		} else {
			CarUnlockBlip.SetActive (false);
		}

	}

	public void StartLevel (string levelName)	
	{
		System.GC.Collect ();	
		// Splits a name into letters/underscores, digits, letters/underscores, digits. Example:
		// "Level_1_12" gives Alpha_1 "Level_", Numeric_1 "1", Alpha_2 "_" and Numeric_2 "12", so
		// the level number is the second number. A name without a second number leaves Numeric_2
		// empty, and Convert.ToInt32 then throws.
		Regex pattern = new Regex ("(?<Alpha_1>[a-zA-Z_]*)(?<Numeric_1>[0-9]*)(?<Alpha_2>[a-zA-Z_]*)(?<Numeric_2>[0-9]*)");	
		Match match = pattern.Match (levelName);	
		string Alpha_1 = match.Groups ["Alpha_1"].Value;	
		string Numeric_1 = match.Groups ["Numeric_1"].Value;	
		string Alpha_2 = match.Groups ["Alpha_2"].Value;	
		string Numeric_2 = match.Groups ["Numeric_2"].Value;

		RALVENIXGameConstants.startLevelNo = Convert.ToInt32 (Numeric_2);

		// Only normal mode starts a level here; in other modes the call just stores startLevelNo.
		if (RALVENIXGameConstants.gameModePF == RALVENIXGameConstants.GameMode.NormalMode) {
			// Offline play is allowed up to Grace_plays. Past that level while offline, the popup
			// is shown and GracePlay is set instead of loading.
			if (RALVENIXGameConstants.startLevelNo > RALVENIXGameConstants.Grace_plays 
                && Application.internetReachability == NetworkReachability.NotReachable)
			{
				noInternetPopup.SetActive (true);
                RALVENIXGameConstants.GracePlay = true;
				GAHelper.LogEvent ("Grace Play - Popup Shown", "Tapped");
			} 
			else 
			{
				GAHelper.LogEvent ("SC Start : " + Numeric_2 , "Source", "LevelSelect");
				GAHelper.LogEvent ("SC Start : " + Numeric_2 , "Opening Coin Balance", ScoreManager.GetCoinBalance ().ToString ());               
				// Loading is layered on top first so it covers the screen while StartSceneCo
				// replaces the scenes.
				SceneManager.LoadScene("Loading",LoadSceneMode.Additive);  
				RALVENIXGameConstants.gameState = GameStates.GAME_PLAY;           
				StartCoroutine("StartSceneCo", levelName);   
			}
		}
	}
	
	public void ChapterIntroDriveNow ()
	{
		StartLevel ("Level_1_1");
	}
	
	public void LoadingScene ()
	{
	}

	IEnumerator StartSceneCo (string levelScene)
	{
		int randomBackdrop = UnityEngine.Random.Range (0, 1);
		// The 0.1 s wait gives the Loading scene time to appear before the backdrop load starts.
		yield return new WaitForSeconds (0.1f);
		if (randomBackdrop == 0) {
			SceneManager.LoadSceneAsync ("roadsigns");

		} else {
			SceneManager.LoadSceneAsync ("roadsigns_dusk");

		}

		// The level is loaded additively, so it sits next to the backdrop instead of replacing it.
		SceneManager.LoadScene (levelScene, LoadSceneMode.Additive);
	}
	
	/// <summary>
	/// Maps a level number to one of three license-test city scenes using fixed lists; any unlisted
	/// number, including out-of-range ones, falls to London_License3.
	/// </summary>
	private void ChooseLicenseTestCityScene (int lvlNum)
	{
		if (lvlNum == 1 || lvlNum == 4 || lvlNum == 6 || lvlNum == 16 || lvlNum == 18 ||
		    lvlNum == 22 || lvlNum == 23 || lvlNum == 24 || lvlNum == 25) {
			SceneManager.LoadScene ("London_License1");
		} else if(lvlNum == 2 || lvlNum == 3 || lvlNum == 5 || lvlNum == 8 || lvlNum == 13 || lvlNum == 19 ||
			lvlNum == 20 || lvlNum == 21) {
			SceneManager.LoadScene ("London_License2");
		} else {
			SceneManager.LoadScene ("London_License3");
		}
	}

	/// <summary>
	/// Listed numbers use City1 and every other number uses City2; condition is appended to the
	/// scene name as a suffix.
	/// </summary>
	private void ChooseAcademyCityScene (int lvlNum, string condition)
	{
		if (lvlNum == 1 || lvlNum == 3 || lvlNum == 5 || lvlNum == 9 ||
		    lvlNum == 10 || lvlNum == 11 || lvlNum == 15 || lvlNum == 17 || lvlNum == 19 || lvlNum == 20 ||
		    lvlNum == 22 || lvlNum == 25 || lvlNum == 26 || lvlNum == 27 || lvlNum == 29 || lvlNum == 30 ||
		    lvlNum == 37 || lvlNum == 38 || lvlNum == 39 || lvlNum == 40 || lvlNum == 41 || lvlNum == 42 || lvlNum == 49) {
			SceneManager.LoadScene ("London_City1" + condition);
		} else {
			SceneManager.LoadScene ("London_City2" + condition);
		}
	}

	/// <summary>
	/// Starts the same loading path as StartLevel for the last unlocked level computed in Start,
	/// without the grace-play check.
	/// </summary>
	public void LevelCarUnlockedPanelPopup ()
	{
		SceneManager.LoadScene ("Loading",LoadSceneMode.Additive);
		RALVENIXGameConstants.gameState = GameStates.GAME_PLAY;
		StartCoroutine ("StartSceneCo", lastUnlockedLevelScene);
	}

	public void OpenStore ()
	{
		GAHelper.LogEvent ("Open Store", "Source", "Level Select");
		GAHelper.LogRichEvent("Open Store");
		RALVENIXGameConstants.gameState = GameStates.STORE;
		// Store is loaded additively, so this screen stays loaded underneath it.
		SceneManager.LoadScene ("Store",LoadSceneMode.Additive);
	}

	public void BackButton ()
	{
		RALVENIXGameConstants.gameState = GameStates.CHAPTER_SELECT;
		SceneManager.LoadScene ("ChapterSelect");
	}

	public void GarageBtn ()
	{
		print ("OPEN GARAGE************");
		GAHelper.LogEvent ("Open Garage", "Source", "Level Select Screen");
		// The flag is static and set before the single-mode load, so it is still set once Garage
		// replaces this scene.
		RALVENIXGameConstants.GarageFromLevelSelect = true;

		SceneManager.LoadScene ("Garage");
	}

	public void SettingsBtn ()
	{
		// Swipe input is turned off before Settings opens on top of this screen.
		GetComponent<LeanSwipeDirection4>().enabled = false; // Disabling swipe input.
		SceneManager.LoadScene ("Settings",LoadSceneMode.Additive);
	}
}
