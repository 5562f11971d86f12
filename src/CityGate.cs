/*
 * Swaps streamed city scenes when the car drives through a gate trigger. Entering schedules
 * LoadCity after one second. LoadCity unloads levelToUnload and additively loads levelToLoad, each
 * only when named and needed. If the target is not loaded yet, a Loader scene shows from 0.3 s to
 * 1.8 s after entry. Scene presence is checked by scanning every loaded scene's name, and exiting
 * clears isTriggered on this gate or, for a child trigger, on its parent gate.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CityGate : MonoBehaviour
{

    public bool isTriggered;
    public bool isTrigger;
    public bool instantGameOver;


    public string levelToLoad;
    public string levelToUnload;
    bool tunnelLoaded;

    public string msg1;
    public string msg2;
    string[] texts = new string[] { "Careful! You’ll ruin the car.", "Ouch! We could’ve gotten hurt." };

    Image loader;

    public bool used;
    public string commonSceneName;

    // Use this for initialization
    void Start()
    {
        if(GameManager.gameManager != null)
        {
            // Picks the warning texts by companion; the non-justin case draws msg1 at random from
            // texts.
            if (GameManager.gameManager.CompanionSelect.justin)
            {
                msg1 = "Watch it! You’ll lose a life if you don’t follow the road sign.";
                msg2 = "Careful! You’re down to last life.";
            }
            else
            {
                msg1 = texts[Random.Range(0, texts.Length)];
                msg2 = "Careful! You’re down to last life.";
            }
        }

    }
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.H))
        {
            SceneManager.UnloadScene("roadsignsnight");
            SceneManager.SetActiveScene(SceneManager.GetSceneByName(levelToLoad));
        }
        // A four-finger touch loads the city once; tunnelLoaded blocks repeats on later frames.
        if (!tunnelLoaded && Input.touchCount == 4)
        {
            LoadCity();
            tunnelLoaded = true;
        }
    }
    public bool GetLoadedSceneByName(string name)
    {
        for (int i = 0; i < SceneManager.sceneCount; i++)
        {
            if (SceneManager.GetSceneAt(i).name == name)
                return true;
        }
        return false;
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Car")
        {
            Invoke("LoadCity", 1f);
            // Checked at entry, before LoadCity runs, so the loader appears only while the target
            // scene is still missing.
            if (!GetLoadedSceneByName(levelToLoad) && levelToLoad != string.Empty)
            {
                Invoke("StartAnime", 0.3f);
            }
        }
    }


    void StartAnime()
    {
        if (!GetLoadedSceneByName("Loader"))
        {
            Application.LoadLevelAdditive("Loader");
        }

        // Unloads the loader 1.5 s later, which is 1.8 s after entry and after LoadCity has
        // started at 1 s.
        Invoke("StopAnime", 1.5f);
    }

    void StopAnime()
    {
        if (GetLoadedSceneByName("Loader"))
        {
            SceneManager.UnloadScene("Loader");
        }

    }

    void LoadCity()
    {
        if (GetLoadedSceneByName(levelToUnload) && levelToUnload != string.Empty)
        {
            SceneManager.UnloadScene(levelToUnload);
        }

        if (!GetLoadedSceneByName(levelToLoad) && levelToLoad != string.Empty)
        {
            Application.LoadLevelAdditive(levelToLoad);
        }


    }

    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Car" && isTrigger)
        {

            transform.parent.GetComponent<CityGate>().isTriggered = false;
        }
        if (col.gameObject.tag == "Car" && !isTrigger)
        {

            isTriggered = false;
        }
    }
}
