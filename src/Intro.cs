/*
 * Drives the title screen. On wake it logs an install-day event and restores a saved int array
 * into RALVENIXGameConstants.passwordList. It also stores the inspector's UnlockEveryCar flag and
 * places the drive-now label by device size. Start logs analytics, asks for Play Games sign-in
 * while HasBeenAskedToLogin is false, and scans Android purchases to set no-ads flags and remove
 * banners. Update opens or closes the exit popup on Escape, and the exit banner is created and
 * destroyed along with the panel. The button handlers either show the intro panel or load
 * ChapterSelect.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Intro : MonoBehaviour
{
	public GameObject exitGamePanel;
	public GameObject CharacterSelectPanel;
	public bool UnlockEveryCar;
	public GameObject gameItroPanel;
	public RectTransform driveNowText;

	void Awake()
	{
		GAHelper.LogEvent("Install Day","Day",DateMaster.instance.returnDays().ToString());

		// PasswordArray is read only if it was saved before; otherwise passwordList keeps whatever
		// value it already holds.
		if(PlayerPrefs.HasKey ("PasswordArray"))
		{
			RALVENIXGameConstants.passwordList = PlayerPrefsX.GetIntArray ("PasswordArray");
		}
		
		// This is written on every wake, so the inspector value replaces whatever was saved
		// before.
		PlayerPrefsX.SetBool ("UnlockEveryCar",UnlockEveryCar);
		// Phones get the label 79 units lower than tablets (y of 37 against 116); x is the same in
		// both cases.
		if(DeviceSize.isPhone())
		{
			driveNowText.anchoredPosition = new Vector2(-140.8f,37f);
		}
		else
		{
			driveNowText.anchoredPosition = new Vector2(-140.8f,116f);
		}
	}

	// Use this for initialization
	void Start ()
	{
		GAHelper.LogEvent("Start Game","Tapped");
		GAHelper.LogRichEvent("Start Game");

		if(Application.internetReachability != NetworkReachability.NotReachable){
			GAHelper.LogEvent("Internet ON","Tapped");
		}else{
			GAHelper.LogEvent("Internet OFF","Tapped");
		}	

		// The flag is set before the online check, so an offline launch still counts as having
		// asked and no later Start retries while the flag stays true.
		if (!Prime31.PlayGameServices.isSignedIn () && !RALVENIXGameConstants.HasBeenAskedToLogin) {
			RALVENIXGameConstants.HasBeenAskedToLogin = true;
			if (Application.internetReachability != NetworkReachability.NotReachable)
				Prime31.PlayGameServices.authenticate ();
		}

		// Only items in the Purchased state count. The combo pack sets both ComboPurchased and
		// NoAdsPurchased. Either product removes both the regular banner and the exit banner for
		// this device size.
		for (int i = 0; i < Prime31.IAP.androidPurchasedItems.Count; i++) {
			print ("The purchased item are as follows.... " + Prime31.IAP.androidPurchasedItems [i].productId);
			if (Prime31.IAP.androidPurchasedItems [i].purchaseState == Prime31.GooglePurchase.GooglePurchaseState.Purchased) {
				if (Prime31.IAP.androidPurchasedItems [i].productId == RALVENIXGameConstants.IAP_NoAds) {
					RALVENIXGameConstants.NoAdsPurchased = true;
					MoPub.destroyBanner (DeviceSize.isPhone () ? RALVENIXGameConstants.mopubBannerPhoneID : RALVENIXGameConstants.mopubBannerTabID);

					MoPub.destroyBanner (DeviceSize.isPhone () ? RALVENIXGameConstants.mopubExitAdPhoneID : RALVENIXGameConstants.mopubExitAdTabID);
				}
				if (Prime31.IAP.androidPurchasedItems [i].productId == RALVENIXGameConstants.IAP_Combo_MegaPack) {
					RALVENIXGameConstants.ComboPurchased = true;
					RALVENIXGameConstants.NoAdsPurchased = true;

					MoPub.destroyBanner (DeviceSize.isPhone () ? RALVENIXGameConstants.mopubBannerPhoneID : RALVENIXGameConstants.mopubBannerTabID);

					MoPub.destroyBanner (DeviceSize.isPhone () ? RALVENIXGameConstants.mopubExitAdPhoneID : RALVENIXGameConstants.mopubExitAdTabID);
				}
			}
		}
	}

	public void GotoLevelSelect ()
	{
		GAHelper.LogEvent("Instructer Screen","Tapped");
		SceneManager.LoadScene ("ChapterSelect");
	}

	// Update is called once per frame
	void Update ()
	{
		// If the exit popup is showing, Escape closes it and destroys its banner. Otherwise Escape
		// opens it, creating the exit banner only for players without no-ads. In both cases an
		// open character-select panel is closed too.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (exitGamePanel.activeInHierarchy) {
				RALVENIXGameConstants.isExitGamePopupActive = false;
				exitGamePanel.SetActive (false);
				MoPub.destroyBanner (DeviceSize.isPhone () ? RALVENIXGameConstants.mopubExitAdPhoneID : RALVENIXGameConstants.mopubExitAdTabID);

			} else {
				if (!RALVENIXGameConstants.NoAdsPurchased) {
					MoPub.createBanner (DeviceSize.isPhone () ? RALVENIXGameConstants.mopubExitAdPhoneID : RALVENIXGameConstants.mopubExitAdTabID, MoPubAdPosition.TopCenter);
				}

				RALVENIXGameConstants.isExitGamePopupActive = true;
				exitGamePanel.SetActive (true);

			}
			if (CharacterSelectPanel.activeInHierarchy) {
				CharacterSelectPanel.gameObject.SetActive (false);
			}
		}
	}

	public void TapToContinue ()
	{
		// The first tap stores the gamefirstupdate key and shows the intro panel instead of
		// leaving; every later tap goes straight to ChapterSelect.
		if (!PlayerPrefs.HasKey ("gamefirstupdate")) {
			PlayerPrefs.SetInt ("gamefirstupdate", 1);
			gameItroPanel.SetActive (true);
		} else {

			RALVENIXGameConstants.gameState = GameStates.CHAPTER_SELECT;
			SceneManager.LoadScene ("ChapterSelect");
		}
	}
		
	/// <summary>
	/// Does the same as the close branch of the Escape handling in Update.
	/// </summary>
	public void ExitGameNo ()
	{
		RALVENIXGameConstants.isExitGamePopupActive = false;
		exitGamePanel.SetActive (false);
		MoPub.destroyBanner (DeviceSize.isPhone () ? RALVENIXGameConstants.mopubExitAdPhoneID : RALVENIXGameConstants.mopubExitAdTabID);
	}

	public void ExitGameYes ()
	{
		Application.Quit();
	}
	public void CharacterSelectContinue(){
			RALVENIXGameConstants.gameState =  GameStates.CHAPTER_SELECT;
		SceneManager.LoadScene ("ChapterSelect");
	}
	//Exit_Ad
	public void StaticExitAd (){
		// Opens the store page only when some network is reachable; otherwise it shows a native
		// alert.
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.drivingacademy&referrer=utm_source%3Dexit_ad");
		} else {
			Prime31.EtceteraAndroid.showAlert ("NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK");
		}
	}
	void AppsFlyerInit ()
	{
	}
}
