using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Survives scene loads and starts an async load of the scene name stored by the static LoadLevel.
/// </summary>
public class Loading : MonoBehaviour 
{
	public static Loading load;
	
	static string levelName;
	public Text loadingPercent;

	bool isLoaded;

	AsyncOperation async;

	/// <summary>
	/// Stores the target in a static so the Loading scene's Start can read it; showLoading is not
	/// used.
	/// </summary>
	public static void LoadLevel(string name,bool showLoading = true)
	{
		levelName = name;
		SceneManager.LoadScene("Loading");
	}

	void Awake()
	{
		if(!load)
		{
			// The first instance persists across loads; any later copy hands the new target to it and
			// destroys itself so only one loader runs.
			DontDestroyOnLoad(gameObject);
			load = this;
		}
		else if (load != this)
		{
			load.LoadLevelWithPercentage(levelName);
			Destroy(gameObject);
		}
	}

	// Use this for initialization
	void Start ()
	{
		LoadLevelWithPercentage(levelName);
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	public void LoadLevelWithPercentage(string level)
	{
		StartCoroutine("LoadLevelWithPercentageInternal", level);
		foreach (Transform child in transform)
		{
			child.gameObject.SetActive(true);
		}
	}

	IEnumerator  LoadLevelWithPercentageInternal(string levelName)
	{
        
        // Scene activation is left on, so the load may finish and switch scenes without waiting at
        // 90%.
        async = SceneManager.LoadSceneAsync(levelName);
        async.allowSceneActivation = true;
        isLoaded = false;
		while (!async.isDone)
		{
			loadingPercent.text = (async.progress * 100).ToString();
            

            Debug.Log(async.progress*100);


            yield return null;
			// Progress stalls at 0.9 until activation; at that point the text is forced to 100 and the
			// menu is added once.
			if (Mathf.Approximately(async.progress, 0.9f))
			{
				loadingPercent.text = "100";

                Debug.Log("Ready");

                if (!isLoaded)
                    SceneManager.LoadScene ("Level_1_1",LoadSceneMode.Additive); //Make Welcome Menu Visible
                isLoaded = true;
            }
		}
		// Children are hidden only after the async load reports done.
		foreach (Transform child in transform)
		{
			child.gameObject.SetActive(false);
		}
        
    }
}
