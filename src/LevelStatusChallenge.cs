/*
 * Shows one challenge-level button whose number is set in the inspector. It shows the regular
 * banner, then reads the level's check status and unlock state from ScoreManager. An unlocked
 * level is clickable, shows its number and plays its animation until status 1, when a check mark
 * appears and the animation stops. A locked level shows only the lock.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelStatusChallenge:MonoBehaviour
{
	public GameObject LockImg;
	public GameObject LevelNo;
	public GameObject LevelCheck;
	private int checkStatus;
	public int CurrentLevelNumber;

	// Use this for initialization
	void Start () {

		MoPub.showBanner (DeviceSize.isPhone () ? RALVENIXGameConstants.mopubBannerPhoneID : RALVENIXGameConstants.mopubBannerTabID, false);
		
		checkStatus = ScoreManager.GetCheckStatusFor(CurrentLevelNumber);

		if (ScoreManager.IsLevelUnlocked (CurrentLevelNumber)) {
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
		LockImg.gameObject.SetActive (false);
		LevelNo.gameObject.SetActive (true);
		GetComponent<Animator> ().enabled = true;

		if (checkStatus == 1) {
			LevelCheck.gameObject.SetActive (true);
			GetComponent<Animator> ().enabled = false;
		} else {
			LevelCheck.gameObject.SetActive (false);
		}
	}
	void Lock () {
		LevelCheck.gameObject.SetActive (false);
		LockImg.gameObject.SetActive (true);
		LevelNo.gameObject.SetActive (false);
		GetComponent<Button>().interactable = false;
		GetComponent<Animator> ().enabled = false;
	}
}
