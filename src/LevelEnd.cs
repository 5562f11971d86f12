using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
#if UNITY_4_3 || UNITY_5
using UnityEngine.SceneManagement;
#endif

public class LevelEnd : MonoBehaviour {
	public GameObject   winScreen   ;
	public GameObject   loseScreen  ;
	public GameObject   garage;
	public GameObject   rateus;
    public GameObject share;

    public GameObject[] hideText;
	public Text			starCount;

    void Start () {

        if(GameData.levelWon)
        {
            winScreen.SetActive(true);
            rateus.SetActive(true);
        }
        else
        {
            loseScreen.SetActive(true);
            rateus.SetActive(false);
        }

        GameData.ClearLevelData();
        
		if(Application.loadedLevel>= 41 && Application.loadedLevel<= 60  )
		{
			if(garage != null)
				garage.SetActive(false);
		}

		if(GameConstants.constants.currentMode == GameConstants.Modes.City_test ||GameConstants.constants.currentMode == GameConstants.Modes.Snow
            || GameConstants.constants.currentMode == GameConstants.Modes.Rain)
		{
			for(int i = 0 ; i < hideText.Length ; i++)
			{
				hideText[i].SetActive(false);
			}
		}

        share.SetActive(false);
        rateus.GetComponent<RectTransform>().anchoredPosition = new Vector2(-330,  143.3f  );
        rateus.GetComponent<RectTransform> ().sizeDelta = new Vector2  (278.41f,110);

    }


    void OnEnable()
    {
        UIManager.IsEscapePause = true;
    }


    void Update ()
	{


        if (share.gameObject.activeSelf)	        {
            share.gameObject.SetActive(false);
        }
        

        if(Input.GetKeyDown(KeyCode.Escape) && this.gameObject.activeInHierarchy)
		{
			GotoChapterSelect();
		}
	}

	public void Home()
	{
		GameConstants.ShowNewChapterBlip = false;
		GameConstants.fromScreen = "Home";

		if(FindObjectOfType<NewCarUnlocked>() == null)  //direct from lose screen without unlocked screen
		{
			PlayerPrefs.SetInt("DirectToChapter",100);
		}

		GameConstants.homeFromLevelEnd = true;
		
		
		Dictionary<string,string> dictionary = new Dictionary<string, string>();
		
		if(UIManager.ui.bGameWon)
		{
			dictionary.Add("Property", "level win screen");
		}
		else
		{
			dictionary.Add("Property", "level lose screen");
		}

		GameConstants.fromScreen = string.Empty;
		if(Application.loadedLevel>40)
		{
			GameConstants.fromScreen = "city";
		}
		else if(GameConstants.constants.currentMode == GameConstants.Modes.Parking_garage)
		{
			GameConstants.fromScreen = "basement";
		}
		else if(GameConstants.constants.currentMode == GameConstants.Modes.Free_roam)
		{
			GameConstants.fromScreen = "parking";
		}

		if(GameManager.gameManager.isFreeMode)
		{
			GameConstants.fromScreen = "free";
			GameConstants.constants.currentMode = GameConstants.Modes.Free;
		}


        Application.LoadLevel(0);
        Application.LoadLevelAdditive("Garage");


    }

	public void Next()
	{
	}
	
	public void GotoChapterSelect()
	{
		
		
		Dictionary<string,string> dictionary = new Dictionary<string, string>();
		
		if(UIManager.ui.bGameWon)
		{
			dictionary.Add("Property", "level win screen");
		}
		else
		{
			dictionary.Add("Property", "level lose screen");
		}
		
		GameConstants.fromScreen = string.Empty;
		if(Application.loadedLevel>40)
		{
			GameConstants.fromScreen = "city";
		}
		else if(GameConstants.constants.currentMode == GameConstants.Modes.Parking_garage)
		{
			GameConstants.fromScreen = "basement";
		}
		else if(GameConstants.constants.currentMode == GameConstants.Modes.Free_roam)
		{
			GameConstants.fromScreen = "parking";
		}
		
		if(GameManager.gameManager.isFreeMode)
		{
			GameConstants.fromScreen = "free";
			GameConstants.constants.currentMode = GameConstants.Modes.Free;
		}
		

        Application.LoadLevel(0);
        Application.LoadLevelAdditive("Garage");


    }


	public void UpdateStars()
	{
	}
}
