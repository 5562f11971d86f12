/*
 * Shows one city-driving level button whose number is set in the inspector. It shows the regular
 * banner and reads stored stars and unlock state from ScoreManager. An unlocked button is enabled
 * with full-white number text and 0–3 lit stars. A locked one is disabled, its number's alpha
 * drops to 136 and all stars are hidden.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelStatusCityDriving:MonoBehaviour
{
	protected int stars;
	public GameObject[] star;	// assuming 3 stars
	public GameObject LevelNo;
	public Sprite StarON;
	public Sprite StarOff;
	public int CurrentLevelNumber;
	
	// Use this for initialization
	void Start () {

		MoPub.showBanner (DeviceSize.isPhone () ? RALVENIXGameConstants.mopubBannerPhoneID : RALVENIXGameConstants.mopubBannerTabID, false);

		stars = ScoreManager.GetStarsFor(CurrentLevelNumber);

		if (ScoreManager.IsLevelUnlocked(CurrentLevelNumber)) {
			Unlock ();
		} else {
			Lock ();
		}
	}
	
	// Update is called once per frame
	void Update () {
	}

	void Unlock () {
		GetComponent<Button>().interactable = true;
		// The only change to the number text between states is alpha, 255 here against 136 in
		// Lock.
		LevelNo.GetComponent<Text>().color = new Color32(255, 255, 255, 255);
		star[0].SetActive (true);
		star[1].SetActive (true);
		star[2].SetActive (true);
		
		// Zero stars still shows three unlit stars here, and values outside 0–3 leave the stars
		// active with their previous sprites.
		switch(stars) {
		case 0:
			star[0].GetComponent<Image>().sprite = StarOff;
			star[1].GetComponent<Image>().sprite = StarOff;
			star[2].GetComponent<Image>().sprite = StarOff;
			break;
			
		case 1:
			star[0].GetComponent<Image>().sprite = StarON;
			star[1].GetComponent<Image>().sprite = StarOff;
			star[2].GetComponent<Image>().sprite = StarOff;
			break;
			
		case 2:
			star[0].GetComponent<Image>().sprite = StarON;
			star[1].GetComponent<Image>().sprite = StarON;
			star[2].GetComponent<Image>().sprite = StarOff;
			break;
			
		case 3:
			star[0].GetComponent<Image>().sprite = StarON;
			star[1].GetComponent<Image>().sprite = StarON;
			star[2].GetComponent<Image>().sprite = StarON;
			break;
		}
	}

	void Lock () {
		GetComponent<Button>().interactable = false;
		LevelNo.GetComponent<Text>().color = new Color32(255, 255, 255, 136);
		star[0].SetActive (false);
		star[1].SetActive (false);
		star[2].SetActive (false);
	}
}
