/*
 * Lets the player choose left- or right-hand driving controls, saved under "drive" as 1 for left
 * and 2 for right. The current choice's button is disabled. When a GameManager exists, the choice
 * is also pushed to it and the UI refreshed.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControlSelect : MonoBehaviour
{
    public Button LHC;
    public Button RHC;
    // Use this for initialization
    void Start ()
    {
        // An unsaved preference reads as 2, so right-hand controls start selected.
        if (PlayerPrefs.GetInt("drive", 2) == 1)
            LHC.interactable = false;
        else
            RHC.interactable = false;
        // Reads GameManager.gameManager without a null check, so this panel needs a GameManager at
        // Start.
        GameManager.gameManager.gameObject.GetComponent<AudioSource>().enabled = true;
    }
	
	// Update is called once per frame
	void Update ()
    {
	    
	}

    public void SelectLHC()
    {
        LHC.interactable = false;
        RHC.interactable = true;
        PlayerPrefs.SetInt("drive", 1);
        PlayerPrefs.Save();
        if (GameManager.gameManager != null)
        {
            GameManager.gameManager.currentDrive = GameManager.allDrives.LEFT_HAND;
            UIManager.ui.UpdateDrive();
            print(PlayerPrefs.GetInt("drive"));
        }
    }

    public void SelectRHC()
    {
        RHC.interactable = false;
        LHC.interactable = true;
        PlayerPrefs.SetInt("drive",2);
        PlayerPrefs.Save();
        if (GameManager.gameManager != null)
        {
            GameManager.gameManager.currentDrive = GameManager.allDrives.RIGHT_HAND;
            UIManager.ui.UpdateDrive();
            print(PlayerPrefs.GetInt("drive"));
        }
    }

    public void OnContinue()
    {
        // Restores normal time scale before hiding the panel, resuming a game paused while it was
        // shown.
        Time.timeScale = 1;
        gameObject.SetActive(false);
    }
}
