/*
 * Shows the post-level info screen: it either jumps to the car-unlocked scene or shows a letter,
 * chapter-unlock or blueprint-progress panel. Start does all the work in one pass, reading and
 * writing shared progress in RALVENIXGameConstants, P31Prefs and PlayerPrefs, and the game mode
 * decides which branch runs. Newly collected blueprint slots are animated by BluePrintOnAnim,
 * which pauses the game with Time.timeScale = 0. GotoInterimScreen restores the time scale, then
 * either loads the interim scene or returns the player to driving. DriveButton also returns the
 * player to driving and then unloads the InfoScreen scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Prime31;

public class InfoScreenManager : MonoBehaviour {
	/// <summary>
	/// Per-car copy of RALVENIXGameConstants.isCarUnlockPopUpShown, filled in Start with one entry
	/// per car in car order; it is never read here.
	/// </summary>
	public List<bool> _CarPopUpshown=new List<bool>();


	/// <summary>
	/// Both panels are hidden at the start of Start, and at most the branches below turn them back
	/// on.
	/// </summary>
	public GameObject lettersPanel, bluePtintsPanel;
	/// <summary>
	/// Blueprint slot images, indexed by blueprint number, so the array needs at least as many
	/// entries as any car's collected blueprint count.
	/// </summary>
	public Image[] bluePrints;
	public Sprite bluePrintOn, bluePrintOff;
	public GameObject chapterUnlockPanel;
	public Image carImage;
	public Text letterDisplayText;
	public Text bluePrintsDisplayText;
	/// <summary>
	/// Set in Start rather than Awake, so it stays unset until this object's first frame.
	/// </summary>
	public static InfoScreenManager instance;
	/// <summary>
	/// Letter message prefixes, indexed by InfoTextCount, which cycles through 0..2, so at least
	/// three entries are needed.
	/// </summary>
	public string[] infotexts;
	/// <summary>
	/// Objects hidden only on Renault blueprint levels; the other cars leave them as they are.
	/// </summary>
	public  GameObject[] disableBluePrints;
	void Start () {
		instance=this;
		lettersPanel.SetActive(false);
		bluePtintsPanel.SetActive(false);
 
		// isCarUnlockPopUpShown must have at least as many entries as there are cars. With the
		// combo purchase, every car's popup is marked shown in the shared array before it is
		// copied.
		if (!RALVENIXGameConstants.ComboPurchased) {
			for (int i = 0; i < CarProperties._instance.Cars.Length; i++) {
				_CarPopUpshown.Add(RALVENIXGameConstants.isCarUnlockPopUpShown [i]);
			}

		} else {
			for (int i = 0; i < CarProperties._instance.Cars.Length; i++) {
				RALVENIXGameConstants.isCarUnlockPopUpShown [i]=true;
				_CarPopUpshown.Add(RALVENIXGameConstants.isCarUnlockPopUpShown [i]);
			}
		}
		// Resets every slot to off, so slots not lit below show as not collected, including when
		// the collected count is zero.
		foreach (Image one in bluePrints) {
			one.sprite=bluePrintOff;
		}
		// ORIGINAL mode picks its content from the level number; BLUEPRINTS_DRIVING mode picks it
		// from the name of the last blueprint collected.
		if(RALVENIXGameConstants.gameModePF==GameModePF.ORIGINAL){

		for (int i = 0; i < CarProperties._instance.Cars.Length; i++) {



			// A car qualifies only if blueprints unlock it, it isn't yet unlocked, and it isn't
			// the car currently in use. The per-name branches below then also require that its
			// popup hasn't been flagged.
			if (CarProperties._instance.Cars [i]._UnlockByBluePrints && !P31Prefs.getBool ("CarIsUnlock_"+CarProperties._instance.Cars [i]._CarName)&& PlayerPrefs.GetString("CurrentCar")!=CarProperties._instance.Cars [i]._CarName) {
					Debug.Log ("Please show a popUp : car number : " + i);
					if (string.Equals (CarProperties._instance.Cars [i]._CarName, "BMW_i8") && !PlayerPrefsX.GetBool(CarProperties._instance.Cars [i]._CarName+"POPUPSHOWN")) {
						// The threshold comes from the car's CarBluePrints in CarProperties, not
						// from the RALVENIXGameConstants totals used for the progress text later
						// on.
						if (RALVENIXGameConstants.Collected_BMW_i8_bluePrints >= CarProperties._instance.Cars [i].CarBluePrints) {
							// The unlock flag and the popup flag are both saved before the scene
							// changes, so this car never qualifies again on a later visit.
							P31Prefs.setBool ("CarIsUnlock_" + CarProperties._instance.Cars [i]._CarName, true);
							PlayerPrefsX.SetBool(CarProperties._instance.Cars [i]._CarName+"POPUPSHOWN",true);
							RALVENIXGameConstants.blipCarName=CarProperties._instance.Cars [i]._CarName;
							PlayerPrefs.Save ();
							// Tells the CarUnlocked scene which car to present, by its index into
							// CarProperties Cars.
							RALVENIXGameConstants.CarUnlockPopUpNumber = i;
							RALVENIXGameConstants.isBluePrintCar = true;
							RALVENIXGameConstants.UnlockedCarsCount++;
							// Analytics include the level number only in the "Secret Code"
							// chapter. In "Into The Future" only the chapter name is logged, and
							// any other chapter logs nothing.
							if(RALVENIXGameConstants.ChapterName() == "Secret Code"){
								GAHelper.LogEvent(RALVENIXGameConstants.ChapterName() + " : " + GameManager.gameManager.thisLevelNumber.ToString(), "Blueprint Car Unlock", "BMW_i8 : 7", 1);
							}else if(RALVENIXGameConstants.ChapterName() == "Into The Future"){
								GAHelper.LogEvent(RALVENIXGameConstants.ChapterName(), "Blueprint Car Unlock", "BMW_i8 : 7", 1);
							}
							// Adds the unlock scene on top. The return stops the loop, so at most
							// one car unlocks per visit, and none of the panels below are shown.
							SceneManager.LoadScene ("CarUnlocked", LoadSceneMode.Additive);
							return;
						}
					} else if (string.Equals (CarProperties._instance.Cars [i]._CarName, "Lamborghini_egoista") && !PlayerPrefsX.GetBool(CarProperties._instance.Cars [i]._CarName+"POPUPSHOWN")) {
						if (RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints >= CarProperties._instance.Cars [i].CarBluePrints) {
							P31Prefs.setBool ("CarIsUnlock_" + CarProperties._instance.Cars [i]._CarName, true);
							PlayerPrefsX.SetBool(CarProperties._instance.Cars [i]._CarName+"POPUPSHOWN",true);
							PlayerPrefs.Save ();
							RALVENIXGameConstants.blipCarName=CarProperties._instance.Cars [i]._CarName;
							RALVENIXGameConstants.CarUnlockPopUpNumber = i;
							RALVENIXGameConstants.isBluePrintCar = true;
							RALVENIXGameConstants.UnlockedCarsCount++;
							if(RALVENIXGameConstants.ChapterName() == "Secret Code"){
								GAHelper.LogEvent(RALVENIXGameConstants.ChapterName() + " : " + GameManager.gameManager.thisLevelNumber.ToString(), "Blueprint Car Unlock", "Lamborghini_egoista : 14", 1);
							}else if(RALVENIXGameConstants.ChapterName() == "Into The Future"){
								GAHelper.LogEvent(RALVENIXGameConstants.ChapterName(), "Blueprint Car Unlock", "Lamborghini_egoista : 14", 1);
							}
							SceneManager.LoadScene ("CarUnlocked", LoadSceneMode.Additive);
							return;
						}
					} else if (string.Equals (CarProperties._instance.Cars [i]._CarName, "Mersedes_biome") && !PlayerPrefsX.GetBool(CarProperties._instance.Cars [i]._CarName+"POPUPSHOWN")) {
						// Same unlock steps as the BMW_i8 branch, plus the ACH_Garage_Owned
						// achievement.
						if (RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints >= CarProperties._instance.Cars [i].CarBluePrints) {
							P31Prefs.setBool ("CarIsUnlock_" + CarProperties._instance.Cars [i]._CarName, true);
							PlayerPrefsX.SetBool(CarProperties._instance.Cars [i]._CarName+"POPUPSHOWN",true);
							GameServicesHelper.UnlockAchievements (RALVENIXGameConstants.ACH_Garage_Owned);
							PlayerPrefs.Save ();
							RALVENIXGameConstants.blipCarName=CarProperties._instance.Cars [i]._CarName;
							RALVENIXGameConstants.CarUnlockPopUpNumber = i;
							RALVENIXGameConstants.isBluePrintCar = true;
							RALVENIXGameConstants.UnlockedCarsCount++;
							if(RALVENIXGameConstants.ChapterName() == "Secret Code"){
								GAHelper.LogEvent(RALVENIXGameConstants.ChapterName() + " : " + GameManager.gameManager.thisLevelNumber.ToString(), "Blueprint Car Unlock", "Mersedes_biome : 12", 1);
							}else if(RALVENIXGameConstants.ChapterName() == "Into The Future"){
								GAHelper.LogEvent(RALVENIXGameConstants.ChapterName(), "Blueprint Car Unlock", "Mersedes_biome : 12", 1);
							}
							SceneManager.LoadScene ("CarUnlocked", LoadSceneMode.Additive);
							return;
						}
					} else if (string.Equals (CarProperties._instance.Cars [i]._CarName, "Renault_Alpine_Vision_Gran_Turismo") && !PlayerPrefsX.GetBool(CarProperties._instance.Cars [i]._CarName+"POPUPSHOWN")) {
						// Same unlock steps as the BMW_i8 branch, plus the ACH_The_Car_Gatherer
						// achievement.
						if (RALVENIXGameConstants.Collected_Renault_Alpine_Vision_Gran_Turismo_bluePrints >= CarProperties._instance.Cars [i].CarBluePrints) {
							P31Prefs.setBool ("CarIsUnlock_" + CarProperties._instance.Cars [i]._CarName, true);
							PlayerPrefsX.SetBool(CarProperties._instance.Cars [i]._CarName+"POPUPSHOWN",true);
							GameServicesHelper.UnlockAchievements (RALVENIXGameConstants.ACH_The_Car_Gatherer);
							PlayerPrefs.Save ();
							RALVENIXGameConstants.blipCarName=CarProperties._instance.Cars [i]._CarName;
							RALVENIXGameConstants.CarUnlockPopUpNumber = i;
							RALVENIXGameConstants.isBluePrintCar = true;
							RALVENIXGameConstants.UnlockedCarsCount++;
							if(RALVENIXGameConstants.ChapterName() == "Secret Code"){
								GAHelper.LogEvent(RALVENIXGameConstants.ChapterName() + " : " + GameManager.gameManager.thisLevelNumber.ToString(), "Blueprint Car Unlock", "Renault_Alpine_Vision_Gran_Turismo : 4", 1);
							}else if(RALVENIXGameConstants.ChapterName() == "Into The Future"){
								GAHelper.LogEvent(RALVENIXGameConstants.ChapterName(), "Blueprint Car Unlock", "Renault_Alpine_Vision_Gran_Turismo : 4", 1);
							}
							SceneManager.LoadScene ("CarUnlocked", LoadSceneMode.Additive);
							return;
						}
					}
				}
			}
			// Level 34 shows only the chapter-unlock panel, with no letter or blueprint display.
			if(GameManager.gameManager.thisLevelNumber == 34){
				GAHelper.LogEvent("Into The Future - UnLocked", "Tapped");
				chapterUnlockPanel.SetActive(true);
			}else{
				// Letter levels take priority over blueprint levels, so a level in both lists
				// shows only the letter.
				if (RALVENIXGameConstants.lettersLevels.Contains (GameManager.gameManager.thisLevelNumber)) {
				// currentLetterNumber is 1-based, so it must be at least 1 to index lettersArray.
				print (RALVENIXGameConstants.lettersArray [RALVENIXGameConstants.currentLetterNumber - 1]);
				letterDisplayText.text = letterDisplayText.text + (RALVENIXGameConstants.lettersArray [RALVENIXGameConstants.currentLetterNumber - 1]);
				lettersPanel.SetActive (true);
				// Rotates the message prefix so each letter level uses the next one. For example,
				// a count of 2 becomes 3, which wraps to 0, so the order runs 1, 2, 0, 1 and so
				// on.
				RALVENIXGameConstants.InfoTextCount++;
				if(RALVENIXGameConstants.InfoTextCount > 2){
					RALVENIXGameConstants.InfoTextCount = 0;
				}
				
				// Replaces the whole label text: the chosen prefix followed by the current letter.
				letterDisplayText.text = infotexts[RALVENIXGameConstants.InfoTextCount] + (RALVENIXGameConstants.lettersArray [RALVENIXGameConstants.currentLetterNumber - 1]);
				// Level 1 overrides the rotating prefix with a fixed first-letter message.
				if(GameManager.gameManager.thisLevelNumber == 1){
					letterDisplayText.text = "Congrats! We have found the first alphabet! - " + (RALVENIXGameConstants.lettersArray [RALVENIXGameConstants.currentLetterNumber - 1]);
				}
				} else if (RALVENIXGameConstants.blurPrintLevels.Contains (GameManager.gameManager.thisLevelNumber)) {
					bluePtintsPanel.SetActive (true);
					// The four car checks are separate ifs. If a level appears in more than one
					// list, the later check overwrites the sprite, the text and the slots.
					if (RALVENIXGameConstants.renaultLevels.Contains (GameManager.gameManager.thisLevelNumber)) {
						// The car picture is loaded by name from Resources/CarSprites, cloned, and
						// sized to its native size.
						carImage.sprite = Instantiate (Resources.Load<Sprite> ("CarSprites/Renault_Alpine_Vision_Gran_Turismo"));
						carImage.SetNativeSize ();
						foreach (GameObject one in disableBluePrints) {
							one.SetActive (false);
						}
						// With zero collected, the label text and all the slots stay as they are.
						if (RALVENIXGameConstants.Collected_Renault_Alpine_Vision_Gran_Turismo_bluePrints > 0) {
							// Prepends the remaining count to the label's existing text. For
							// example, a total of 4 with 1 collected puts "3" in front of it.
							bluePrintsDisplayText.text = (RALVENIXGameConstants.Renault_Alpine_Vision_Gran_Turismo_bluePrints - RALVENIXGameConstants.Collected_Renault_Alpine_Vision_Gran_Turismo_bluePrints).ToString () + bluePrintsDisplayText.text;
							if (RALVENIXGameConstants.Renault_Alpine_Vision_Gran_Turismo_bluePrints - RALVENIXGameConstants.Collected_Renault_Alpine_Vision_Gran_Turismo_bluePrints == 1) {
								bluePrintsDisplayText.text = "1 MORE BLUEPRINT REQUIRED TO UNLOCK THIS CAR";
							}
							// Once the car is unlocked, the requirement text becomes a "find N"
							// count. If nothing remains, a completion message replaces it.
							if (P31Prefs.getBool ("CarIsUnlock_Renault_Alpine_Vision_Gran_Turismo")) {
								bluePrintsDisplayText.text = "FIND " + (RALVENIXGameConstants.Renault_Alpine_Vision_Gran_Turismo_bluePrints - RALVENIXGameConstants.Collected_Renault_Alpine_Vision_Gran_Turismo_bluePrints).ToString () + " BLUEPRINTS";
								if (RALVENIXGameConstants.Renault_Alpine_Vision_Gran_Turismo_bluePrints - RALVENIXGameConstants.Collected_Renault_Alpine_Vision_Gran_Turismo_bluePrints == 1) {
									bluePrintsDisplayText.text = "FIND 1 BLUEPRINT";
								}
								if (RALVENIXGameConstants.Renault_Alpine_Vision_Gran_Turismo_bluePrints - RALVENIXGameConstants.Collected_Renault_Alpine_Vision_Gran_Turismo_bluePrints < 1) {
									bluePrintsDisplayText.text = "YOU HAVE COLLECTED ALL THE BLUEPRINTS FOR THIS CAR";
								}
							}
							// The "Renault"+i keys record which slots were already shown. With 3
							// collected and only Renault0 and Renault1 saved, slots 0 and 1 light
							// at once, and slot 2 is animated and then saved.
							for (int i = 0; i < RALVENIXGameConstants.Collected_Renault_Alpine_Vision_Gran_Turismo_bluePrints; i++) {
								if (PlayerPrefs.HasKey ("Renault" + i.ToString ())) {
									bluePrints [i].sprite = bluePrintOn;
									PlayerPrefs.SetString ("Renault" + i.ToString (), "yes");
								} else {
									StartCoroutine (BluePrintOnAnim (i));
									PlayerPrefs.SetString ("Renault" + i.ToString (), "yes");
								}
							}
						}
					}
					// BMW_i8 progress uses the same steps as the Renault block, with "BMW" slot
					// keys, and doesn't touch disableBluePrints.
					if (RALVENIXGameConstants.bmwlevels.Contains (GameManager.gameManager.thisLevelNumber)) {
						carImage.sprite = Instantiate (Resources.Load<Sprite> ("CarSprites/BMW_i8"));
						carImage.SetNativeSize ();
						if (RALVENIXGameConstants.Collected_BMW_i8_bluePrints > 0) {
							bluePrintsDisplayText.text = (RALVENIXGameConstants.BMW_i8_bluePrints - RALVENIXGameConstants.Collected_BMW_i8_bluePrints).ToString () + bluePrintsDisplayText.text;
							if (RALVENIXGameConstants.BMW_i8_bluePrints - RALVENIXGameConstants.Collected_BMW_i8_bluePrints == 1) {
								bluePrintsDisplayText.text = "1 MORE BLUEPRINT REQUIRED TO UNLOCK THIS CAR";
							}
							if (P31Prefs.getBool ("CarIsUnlock_BMW_i8")) {
								bluePrintsDisplayText.text = "FIND " + (RALVENIXGameConstants.BMW_i8_bluePrints - RALVENIXGameConstants.Collected_BMW_i8_bluePrints).ToString () + " BLUEPRINTS";
								if (RALVENIXGameConstants.BMW_i8_bluePrints - RALVENIXGameConstants.Collected_BMW_i8_bluePrints == 1) {
									bluePrintsDisplayText.text = "FIND 1 BLUEPRINT";
								}
								if (RALVENIXGameConstants.BMW_i8_bluePrints - RALVENIXGameConstants.Collected_BMW_i8_bluePrints < 1) {
									bluePrintsDisplayText.text = "YOU HAVE COLLECTED ALL THE BLUEPRINTS FOR THIS CAR";
								}
							}
							for (int i = 0; i < RALVENIXGameConstants.Collected_BMW_i8_bluePrints; i++) {
								if (PlayerPrefs.HasKey ("BMW" + i.ToString ())) {
									bluePrints [i].sprite = bluePrintOn;
									PlayerPrefs.SetString ("BMW" + i.ToString (), "yes");
								} else {
									StartCoroutine (BluePrintOnAnim (i));
									PlayerPrefs.SetString ("BMW" + i.ToString (), "yes");
								}
							}
						}
					}

						// Mersedes_biome progress uses the same steps, with "Mersedes" slot keys.
						if (RALVENIXGameConstants.biomeLevels.Contains (GameManager.gameManager.thisLevelNumber)) {
							carImage.sprite = Instantiate (Resources.Load<Sprite> ("CarSprites/Mersedes_biome"));
							carImage.SetNativeSize ();
							if (RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints > 0) {
								bluePrintsDisplayText.text = (RALVENIXGameConstants.Mersedes_biome_bluePrints - RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints).ToString () + bluePrintsDisplayText.text;
								if (RALVENIXGameConstants.Mersedes_biome_bluePrints - RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints == 1) {
									bluePrintsDisplayText.text = "1 MORE BLUEPRINT REQUIRED TO UNLOCK THIS CAR";
								}
								if (P31Prefs.getBool ("CarIsUnlock_Mersedes_biome")) {
									bluePrintsDisplayText.text = "FIND " + (RALVENIXGameConstants.Mersedes_biome_bluePrints - RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints).ToString () + " BLUEPRINTS";
									if (RALVENIXGameConstants.Mersedes_biome_bluePrints - RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints == 1) {
										bluePrintsDisplayText.text = "FIND 1 BLUEPRINT";
									}
									if (RALVENIXGameConstants.Mersedes_biome_bluePrints - RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints < 1) {
										bluePrintsDisplayText.text = "YOU HAVE COLLECTED ALL THE BLUEPRINTS FOR THIS CAR";
									}
								}
								for (int i = 0; i < RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints; i++) {
									if (PlayerPrefs.HasKey ("Mersedes" + i.ToString ())) {
										bluePrints [i].sprite = bluePrintOn;
										PlayerPrefs.SetString ("Mersedes" + i.ToString (), "yes");
									} else {
										StartCoroutine (BluePrintOnAnim (i));
										PlayerPrefs.SetString ("Mersedes" + i.ToString (), "yes");
									}
								}
							}
						}

						// Lamborghini_egoista progress uses the same steps, with "Lamborghini"
						// slot keys, plus the analytics below.
						if (RALVENIXGameConstants.lamboLevels.Contains (GameManager.gameManager.thisLevelNumber)) {
							carImage.sprite = Instantiate (Resources.Load<Sprite> ("CarSprites/Lamborghini_egoista"));
							carImage.SetNativeSize ();
							if (RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints > 0) {
								bluePrintsDisplayText.text = (RALVENIXGameConstants.Lamborghini_egoista_bluePrints - RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints).ToString () + bluePrintsDisplayText.text;
								if (RALVENIXGameConstants.Lamborghini_egoista_bluePrints - RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints == 1) {
									bluePrintsDisplayText.text = "1 MORE BLUEPRINT REQUIRED TO UNLOCK THIS CAR";
								}
								if (P31Prefs.getBool ("CarIsUnlock_Lamborghini_egoista")) {
									bluePrintsDisplayText.text = "FIND " + (RALVENIXGameConstants.Lamborghini_egoista_bluePrints - RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints).ToString () + " BLUEPRINTS";
									if (RALVENIXGameConstants.Lamborghini_egoista_bluePrints - RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints == 1) {
										bluePrintsDisplayText.text = "FIND 1 BLUEPRINT";
									}
									if (RALVENIXGameConstants.Lamborghini_egoista_bluePrints - RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints < 1) {
										bluePrintsDisplayText.text = "YOU HAVE COLLECTED ALL THE BLUEPRINTS FOR THIS CAR";
									}
								}
								for (int i = 0; i < RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints; i++) {
									if (PlayerPrefs.HasKey ("Lamborghini" + i.ToString ())) {
										bluePrints [i].sprite = bluePrintOn;
										PlayerPrefs.SetString ("Lamborghini" + i.ToString (), "yes");
									} else {
										StartCoroutine (BluePrintOnAnim (i));
										PlayerPrefs.SetString ("Lamborghini" + i.ToString (), "yes");
									}
								}
							}
							// Logs the remaining and collected counts for this car. This happens
							// even when none are collected, with the same chapter rule as the
							// unlock events.
							if(RALVENIXGameConstants.ChapterName() == "Secret Code"){
								GAHelper.LogEvent(RALVENIXGameConstants.ChapterName() + " : " + GameManager.gameManager.thisLevelNumber.ToString(), "Lamborghini_egoista : 14", string.Format("BluePrints Required {0}", (RALVENIXGameConstants.Lamborghini_egoista_bluePrints - RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints).ToString ()), 1);
								GAHelper.LogEvent(RALVENIXGameConstants.ChapterName() + " : " + GameManager.gameManager.thisLevelNumber.ToString(), "BluePrint Collect", RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints.ToString(), 1);
							}else if(RALVENIXGameConstants.ChapterName() == "Into The Future"){
								GAHelper.LogEvent(RALVENIXGameConstants.ChapterName(), "Lamborghini_egoista : 14", string.Format("BluePrints Required {0}", (RALVENIXGameConstants.Lamborghini_egoista_bluePrints - RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints).ToString ()), 1);
								GAHelper.LogEvent(RALVENIXGameConstants.ChapterName(), "BluePrint Collect", RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints.ToString(), 1);
							}
						}
				}
			}
		} else if (RALVENIXGameConstants.gameModePF == GameModePF.BLUEPRINTS_DRIVING) {
			bluePtintsPanel.SetActive (true);
			// Only BMW, Mersedes and Lamborghini names are matched here. If none of them matches,
			// the panel keeps its scene defaults and all slots stay off.
			if (RALVENIXGameConstants.lastCollectedBluePrintName.Contains ("BMW")) {
				carImage.sprite = Instantiate (Resources.Load<Sprite> ("CarSprites/BMW_i8"));
				carImage.SetNativeSize ();
				if (RALVENIXGameConstants.Collected_BMW_i8_bluePrints > 0) {
					bluePrintsDisplayText.text = (RALVENIXGameConstants.BMW_i8_bluePrints - RALVENIXGameConstants.Collected_BMW_i8_bluePrints).ToString () + bluePrintsDisplayText.text;
					if (RALVENIXGameConstants.BMW_i8_bluePrints - RALVENIXGameConstants.Collected_BMW_i8_bluePrints == 1) {
						bluePrintsDisplayText.text = "1 MORE BLUEPRINT REQUIRED TO UNLOCK THIS CAR";
					}
					if (P31Prefs.getBool ("CarIsUnlock_BMW_i8")) {
						bluePrintsDisplayText.text = "FIND " + (RALVENIXGameConstants.BMW_i8_bluePrints - RALVENIXGameConstants.Collected_BMW_i8_bluePrints).ToString () + " BLUEPRINTS";
						if (RALVENIXGameConstants.BMW_i8_bluePrints - RALVENIXGameConstants.Collected_BMW_i8_bluePrints == 1) {
							bluePrintsDisplayText.text = "FIND 1 BLUEPRINT";
						}
						if (RALVENIXGameConstants.BMW_i8_bluePrints - RALVENIXGameConstants.Collected_BMW_i8_bluePrints < 1) {
							bluePrintsDisplayText.text = "YOU HAVE COLLECTED ALL THE BLUEPRINTS FOR THIS CAR";
						}
					}
					// Same slot-lighting rule as in ORIGINAL mode: saved keys light at once, and
					// unsaved ones are animated and then saved.
					for (int i = 0; i < RALVENIXGameConstants.Collected_BMW_i8_bluePrints; i++) {
						if (PlayerPrefs.HasKey ("BMW" + i.ToString ())) {
							bluePrints [i].sprite = bluePrintOn;
							PlayerPrefs.SetString ("BMW" + i.ToString (), "yes");
						} else {
							StartCoroutine (BluePrintOnAnim (i));
							PlayerPrefs.SetString ("BMW" + i.ToString (), "yes");
						}
					}
				}
			}
			// Same progress steps as the BMW block, with Mersedes_biome totals and "Mersedes"
			// keys.
			if (RALVENIXGameConstants.lastCollectedBluePrintName.Contains ("Mersedes")) {
				carImage.sprite = Instantiate (Resources.Load<Sprite> ("CarSprites/Mersedes_biome"));
				carImage.SetNativeSize ();
				if (RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints > 0) {
					bluePrintsDisplayText.text = (RALVENIXGameConstants.Mersedes_biome_bluePrints - RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints).ToString() + bluePrintsDisplayText.text;
					if (RALVENIXGameConstants.Mersedes_biome_bluePrints - RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints == 1) {
						bluePrintsDisplayText.text = "1 MORE BLUEPRINT REQUIRED TO UNLOCK THIS CAR";
					}
					if (P31Prefs.getBool ("CarIsUnlock_Mersedes_biome")) {
						bluePrintsDisplayText.text = "FIND " + (RALVENIXGameConstants.Mersedes_biome_bluePrints - RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints).ToString() + " BLUEPRINTS";
						if (RALVENIXGameConstants.Mersedes_biome_bluePrints - RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints == 1) {
							bluePrintsDisplayText.text = "FIND 1 BLUEPRINT";
						}
						if (RALVENIXGameConstants.Mersedes_biome_bluePrints - RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints < 1) {
							bluePrintsDisplayText.text = "YOU HAVE COLLECTED ALL THE BLUEPRINTS FOR THIS CAR";
						}
					}
					for (int i = 0; i < RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints; i++) {
						if (PlayerPrefs.HasKey ("Mersedes" + i.ToString ())) {
							bluePrints [i].sprite = bluePrintOn;
							PlayerPrefs.SetString ("Mersedes" + i.ToString (), "yes");
						} else {
							StartCoroutine (BluePrintOnAnim (i));
							PlayerPrefs.SetString ("Mersedes" + i.ToString (), "yes");
						}
					}
				}
			}

			// Same progress steps as the BMW block, with Lamborghini_egoista totals and
			// "Lamborghini" keys.
			if (RALVENIXGameConstants.lastCollectedBluePrintName.Contains ("Lamborghini")) {
				carImage.sprite = Instantiate (Resources.Load<Sprite> ("CarSprites/Lamborghini_egoista"));
				carImage.SetNativeSize ();
				if (RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints > 0) {
					bluePrintsDisplayText.text = (RALVENIXGameConstants.Lamborghini_egoista_bluePrints - RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints).ToString () + bluePrintsDisplayText.text;
					if (RALVENIXGameConstants.Lamborghini_egoista_bluePrints - RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints == 1) {
						bluePrintsDisplayText.text = "1 MORE BLUEPRINT REQUIRED TO UNLOCK THIS CAR";
					}
					if (P31Prefs.getBool ("CarIsUnlock_Lamborghini_egoista")) {
						bluePrintsDisplayText.text = "FIND " + (RALVENIXGameConstants.Lamborghini_egoista_bluePrints - RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints).ToString () + " BLUEPRINTS";
						if (RALVENIXGameConstants.Lamborghini_egoista_bluePrints - RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints == 1) {
							bluePrintsDisplayText.text = "FIND 1 BLUEPRINT";
						}
						if (RALVENIXGameConstants.Lamborghini_egoista_bluePrints - RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints < 1) {
							bluePrintsDisplayText.text = "YOU HAVE COLLECTED ALL THE BLUEPRINTS FOR THIS CAR";
						}
					}
					for (int i = 0; i < RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints; i++) {
						if (PlayerPrefs.HasKey ("Lamborghini" + i.ToString ())) {
							bluePrints [i].sprite = bluePrintOn;
							PlayerPrefs.SetString ("Lamborghini" + i.ToString (), "yes");
						} else {
							StartCoroutine (BluePrintOnAnim (i));
							PlayerPrefs.SetString ("Lamborghini" + i.ToString (), "yes");
						}
					}
				}
			}
		
		}
	}

	/// <summary>
	/// Continues from the info screen. The time scale reset undoes the pause that BluePrintOnAnim
	/// applies.
	/// </summary>
	public void GotoInterimScreen(){
		Time.timeScale = 1f;
		if(RALVENIXGameConstants.gameModePF==GameModePF.ORIGINAL){
			// Loads the interim scene in single mode, which replaces the current scenes.
			SceneManager.LoadScene("InterimScreen");
		}else if(RALVENIXGameConstants.gameModePF==GameModePF.BLUEPRINTS_DRIVING){
			// Returns to driving: the car is left stopped in gear 0 with the handbrake on, and its
			// rigidbody drag is cleared.
			GameManager.gameManager.currentGameState = GameManager.AllGameStates.INGAME;
			GameManager.gameManager.myCar.accel = 0;
			GameManager.gameManager.myCar.currentGear = 0;
			GameManager.gameManager.myCar.CarHandBrake (true);
			GameManager.gameManager.myCar.CarAccelForward (0);
			GameManager.gameManager.myCarRigidbody.drag = 0;
			// Shows a completion popup once the chapter 2 count reaches 18 or more.
			if(RALVENIXGameConstants.BluePrintsCountChapter2 >= 18){
				StartCoroutine (UIManager.ui.ShowMissedPopup ("You have collected all Blueprints in ths City",0));
			}
			
			// Unloads this screen after a short delay instead of at once.
			StartCoroutine (UnloadInfo ());
		}
	}
	/// <summary>
	/// Leaves the screen to drive into the next city, using the "ChangeCity" object found by name
	/// as the current parking spot. The analytics label names level 34, the level for which Start
	/// opens chapterUnlockPanel.
	/// </summary>
	public void DriveButton(){
		GameManager.gameManager.currentParkingspot = GameObject.Find ("ChangeCity");
		GameManager.gameManager.currentGameState = GameManager.AllGameStates.INGAME;
		GameManager.gameManager.Drive = true;
		// Hides the letters panel held by DetectCity (not this screen's own panel) and brings back
		// the on-screen driving UI.
		DetectCity.instance.lettersPanel.SetActive (false);
		UIManager.ui.onScreenUIPanel.SetActive (true);
		GameManager.gameManager.myCar.accel = 0;
		GameManager.gameManager.myCar.currentGear = 0;
		GameManager.gameManager.myCar.CarHandBrake (true);
		GameManager.gameManager.myCar.CarAccelForward (0);
		// Enables the canvas on the minimap object's second child, so the minimap needs at least
		// two children.
		CarCameras.instance.miniMapObject.transform.GetChild (1).GetComponent<Canvas> ().enabled = true;
		UIManager.ui.GotoTunnelButton ();
		GAHelper.LogEvent ("Select Into The Future", "Source", "34th level", 1);
		StartCoroutine (UIManager.ui.ShowMissedPopup ("Drive Into Portal",0));
		// Unloads this screen right away, unlike GotoInterimScreen, which waits.
		SceneManager.UnloadScene("InfoScreen");
	}
	/// <summary>
	/// Waits 0.1 seconds of scaled time. It is started only after Time.timeScale is set back to 1,
	/// so the wait finishes.
	/// </summary>
	IEnumerator UnloadInfo(){
		yield return new WaitForSeconds(0.1f);
		SceneManager.UnloadScene ("InfoScreen");
	}
	/// <summary>
	/// Waits one second of scaled time, then lights the slot, starts its Animator, and freezes the
	/// game. The wait runs before the freeze, so slots started in the same frame all fire together,
	/// and the game stays paused until GotoInterimScreen restores the time scale.
	/// </summary>
	IEnumerator BluePrintOnAnim(int blueprintIndex){
		yield return new WaitForSeconds(1f);
		bluePrints [blueprintIndex].sprite = bluePrintOn;
		bluePrints[blueprintIndex].gameObject.GetComponent<Animator>().enabled = true;
		Time.timeScale = 0f;
	}
}
