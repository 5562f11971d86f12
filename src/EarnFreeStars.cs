/*
 * Offers screen. Escape unloads the "Offers" scene after 0.5 s. ShowOffers always shows a
 * no-connection alert, and ShowThankYou shows the earned-star count. ShowAd grants stars only in
 * the macOS editor and counts ad views in PlayerPrefs when online.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class EarnFreeStars : MonoBehaviour
{
    public GameObject congratsPopUp;
    public Text starsText;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Invoke("CloseOffers", 0.5f);
        }
    }

    public void CloseOffers()
    {
        SceneManager.UnloadScene("Offers");
    }

    public void ShowOffers()
    {
        string[] btns = new string[1];
        btns[0] = "OK";
        Prime31.EtceteraAndroid.showAlert("NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK");
    }

    public void CloseThankYouPopUp()
    {
        congratsPopUp.SetActive(false);
    }

    public void ShowThankYou(int stars)
    {
        congratsPopUp.SetActive(true);
        starsText.text = "You have earned " + stars + " stars!";
    }

    public int numOfAdsWatched
    {
        // Persisted count of ads watched. It defaults to 0 and is saved on every change.
        get { return PlayerPrefs.GetInt("numOfAdsWatched", 0); }
        set { PlayerPrefs.SetInt("numOfAdsWatched", value); PlayerPrefs.Save(); }
    }

    public void ShowAd()
    {
        if (Application.platform == RuntimePlatform.OSXEditor)
        {
            // Only in the macOS editor: adds 3 stars and refreshes the UI star count when a
            // UIManager exists.
            GameConstants.collectedStars += 3;
            if (UIManager.ui != null)
            {
                UIManager.ui.UpdateStars();
            }
        }
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            Dictionary<string, string> dimensions = new Dictionary<string, string>();
            // The increment reads and writes PlayerPrefs; the new count goes into a dictionary
            // that stays local to this method.
            numOfAdsWatched++;
            dimensions.Add("Property", numOfAdsWatched.ToString());            
        }
        else
        {
            string[] btns = new string[1];
            btns[0] = "OK";
            Prime31.EtceteraAndroid.showAlert("NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK");
        }       
    }

}
