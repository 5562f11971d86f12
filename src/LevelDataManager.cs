/*
 * Keeps one persistent component that loads levels as a backdrop scene plus an additive level
 * scene. Awake keeps the first instance across scene loads and destroys later copies. Start fills
 * the level tables, including levels 5 and 10, at which StartNextLevel returns to scene 0 in
 * mode-select state. LoadNextLevel remembers the level under LastlevelPlayed and loads it after a
 * short delay through StartSceneCo.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class LevelDataManager : MonoBehaviour {
	public static LevelDataManager instance;
	[HideInInspector]
	public int[] levelBGScene;
	[HideInInspector]
	public int[] levelsToRedirectToChapterSelect;
	void Awake() {
		if (instance==null) {
			DontDestroyOnLoad(this.gameObject);
			instance=this;
		}else if(instance!=this) {
			Destroy(this.gameObject);

		}
	}
	void Start () {
		levelBGScene = new int[]{ 0, 3,3,3,3,3,3,3,3,3,3
								,3,3,3,3,3,3,3,3,3,3
								,3,3,3,3,3,3,3,3,3,3
								,3,3,3,3,3,3,3,3,3,3
								,3,3,3,3,3,3,3,3,3,3
								,3,3,3,3,3,3,3,3,3,3};
		//add exact list of levels for redirection to chapter screen
		levelsToRedirectToChapterSelect = new int[]{5,10};

	}
	public void RestartLevel(int levelNum)
	{
		// Random.Range(0, 1) with ints always returns 0, so roadsigns is the backdrop loaded here.
		int randomBackdrop = UnityEngine.Random.Range (0, 1);
		if (randomBackdrop == 0) 
			UnityEngine.SceneManagement.SceneManager.LoadScene ("roadsigns"); 
		else
			UnityEngine.SceneManagement.SceneManager.LoadScene ("roadsigns_dusk");

		// The level is added on top of the backdrop loaded just before; a mode other than NORMAL
		// or CHALLENGE loads only the backdrop.
		if (RALVENIXGameConstants.gameModePF == GameModePF.NORMAL)
			UnityEngine.SceneManagement.SceneManager.LoadScene ("Level_1_" + levelNum, LoadSceneMode.Additive);
		else if (RALVENIXGameConstants.gameModePF == GameModePF.CHALLENGE)
			UnityEngine.SceneManagement.SceneManager.LoadScene ("Level_2_" + levelNum, LoadSceneMode.Additive);
	}
	public void RestartFreeDrive()
	{
		int randomBackdrop = UnityEngine.Random.Range (0, 1);
		if (randomBackdrop == 0) 
			UnityEngine.SceneManagement.SceneManager.LoadScene ("roadsigns"); 
		else
			UnityEngine.SceneManagement.SceneManager.LoadScene ("roadsigns_dusk");
		UnityEngine.SceneManagement.SceneManager.LoadScene("Level_free",LoadSceneMode.Additive);
	}

	IEnumerator StartSceneCo(string levelno){
		int randomBackdrop = UnityEngine.Random.Range (0, 1);
		// The backdrop is loaded in single mode after this 0.1 s wait, replacing the Loading scene
		// that LoadNextLevel added.
		yield return new WaitForSeconds (0.1f);
		if (randomBackdrop == 0) 
						UnityEngine.SceneManagement.SceneManager.LoadScene ("roadsigns"); 
				else
						UnityEngine.SceneManagement.SceneManager.LoadScene ("roadsigns_dusk");
		
		UnityEngine.SceneManagement.SceneManager.LoadScene ("Level_1_" + levelno, LoadSceneMode.Additive);
	}
	public void LoadNextLevel(int levelNum){
		print ("levelNum:" + levelNum);
			// Level 0 means continue: on first use it defaults to 1, otherwise the stored value is
			// used. For example, LoadNextLevel(0) with LastlevelPlayed at 7 loads Level_1_7.
			if(!PlayerPrefs.HasKey("LastlevelPlayed") && levelNum == 0)
			{
			PlayerPrefs.SetInt ("LastlevelPlayed", 1);
			}
			if(levelNum==0)
			{
				levelNum=PlayerPrefs.GetInt ("LastlevelPlayed");
			}

		PlayerPrefs.SetInt ("LastlevelPlayed", levelNum);

		Application.LoadLevelAdditive("Loading");
		// Starting a coroutine by name passes one object argument, which must match StartSceneCo's
		// string parameter.
		StartCoroutine("StartSceneCo",levelNum+"");
		
	}

	/// <summary>
	/// Whether it needs to load the chapter select screen or the next level is checked here
	/// </summary>

	public void StartNextLevel(int level)
	{
		// levelsToRedirectToChapterSelect is assigned in Start, so a call before Start runs would
		// find it null.
		bool needToRedirectToChapterSelect = false;
		//check if next level's number is in the list of levels at which a player needs to reditect to chapter select
		for(int i=0;i<levelsToRedirectToChapterSelect.Length;i++) 
		{
			if(level == levelsToRedirectToChapterSelect[i])
				needToRedirectToChapterSelect = true;

		}

		if (needToRedirectToChapterSelect == true) 
		{
			GameConstants.constants.currentScene=GameConstants.Scenes.MODE_SELECT;
			SceneManager.LoadScene(0);
		} 
		else 
		{
			// Range(0, 2) yields 0 or 1, so either backdrop can be chosen here.
			int randomBackdrop = UnityEngine.Random.Range (0, 2);
			if (randomBackdrop == 0) 
				StartCoroutine (StartLevelDelayed (level, "roadsigns"));
			else
				StartCoroutine (StartLevelDelayed (level, "roadsigns_dusk"));
			
			
		}
	}

	IEnumerator StartLevelDelayed(int level, string  backdropScene)
	{
		yield return new WaitForSeconds (0.01f);
		Application.LoadLevelAsync (backdropScene);
		// The int overload loads by build index, so level is used as a build index here, not as a
		// Level_1_ name suffix.
		Application.LoadLevelAdditive (level);
	}
}
