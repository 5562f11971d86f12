/*
 * Trigger logic for a pickup or parking object that reacts when a collider tagged Car enters,
 * branching on the global mode in RALVENIXGameConstants.gameModePF. In free drive it passes
 * control to the next coin point. In blueprint driving it records the pickup, may unlock a car,
 * and opens a CarUnlocked or InfoScreen scene additively. In level mode it records a letter or
 * blueprint and sets GAMEWIN. Progress is kept in PlayerPrefs keys and in static counters on
 * RALVENIXGameConstants, while colliders tagged Obstacles start a delayed AIwin call on the parent
 * MainParker.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Prime31;

public class ParkCheck : MonoBehaviour
{
    /// <summary>
    /// Found in Start by searching this object and its parents, so a MainParker must sit above this
    /// trigger before any trigger or coroutine dereferences it.
    /// </summary>
    private MainParker mp;
    /// <summary>
    /// Each instance overwrites this in its Start, so with several ParkCheck objects the last one
    /// started is the one reachable here.
    /// </summary>
    public static ParkCheck instance = null;
    public GameObject carStop;
    public GameObject compassPointer;
    /// <summary>
    /// Filled on the first Car entry only and kept afterwards, even if a different car enters
    /// later.
    /// </summary>
    public Rigidbody r;
    public bool checkForAi;
    /// <summary>
    /// Static, so it is shared by every ParkCheck and counts Obstacles entries across all of them;
    /// any instance's Start resets it to zero.
    /// </summary>
    public static int count;

    public List<bool> _CarPopUpshown =new List<bool>();

    // Use this for initialization
    void Start()
    {
        instance = this;
        mp = gameObject.GetComponentInParent<MainParker>();
        // Resetting here means a newly started ParkCheck lets the next Obstacles entry start
        // _AIWon again, even if another instance already did.
        count = 0;
    }

    void OnTriggerEnter(Collider c)
    {


        if (c.gameObject.tag == "Car")
        {

            if (r == null)
            {
                // Searches the car object and its parents, so a collider on a child part still
                // finds the car's body.
                r = c.gameObject.GetComponentInParent<Rigidbody>();
            }
            // Only the first matching mode branch runs; a mode other than these three does nothing
            // for a car entry.
            if (RALVENIXGameConstants.gameModePF == GameModePF.FREE_DRIVE)
            {
                // Only parents whose name contains "coin" react here; other free-drive triggers
                // are ignored.
                if (transform.parent.name.Contains("coin"))
                {
					CoinsManager.instance.EnableText();
                    // The CoinTimer is taken by position, so it must be the fifth child of the
                    // parent; with fewer children GetChild throws.
                    GameObject timerObject = transform.parent.GetChild(4).gameObject;
                    // The CoinTimer's nextPoint becomes the active target before this coin is
                    // hidden, so the chain moves one point forward per pickup.
                    GameManager.gameManager.currentParkingspot = timerObject.GetComponent<CoinTimer>().nextPoint;
                    timerObject.GetComponent<CoinTimer>().istimerStart = false;
                    timerObject.GetComponent<CoinTimer>().timer = 0;
                    timerObject.GetComponent<CoinTimer>().nextPoint.SetActive(true);
                    // Deactivating the parent also disables this trigger, so the same coin cannot
                    // fire twice.
                    transform.parent.gameObject.SetActive(false);
                }
            }
            else if (RALVENIXGameConstants.gameModePF == GameModePF.BLUEPRINTS_DRIVING)
            {
                print("cityBlueprints");
                // Both counters rise on every blueprint entry in this mode, even when the name
                // checks below find the blueprint already collected.
                RALVENIXGameConstants.BluePrintsCountChapter2++;
                RALVENIXGameConstants.bluePrintsTextCount++;
                // Wraps the text index: with three texts and a count of 2, the increment gives 3,
                // which is at least the length, so it resets to 0.
                if (RALVENIXGameConstants.bluePrintsTextCount >= UIManager.ui.bluePrintsTexts.Length)
                {
                    RALVENIXGameConstants.bluePrintsTextCount = 0;
                }
                // The PlayerPrefs key is the parent's own object name, so each named blueprint
                // object counts once across sessions. The three name checks are independent, so a
                // name that matched several would count for each.
                if (transform.parent.name.Contains("BMWi8_BluePrint") && !PlayerPrefs.HasKey(transform.parent.gameObject.gameObject.name))
                {
                    PlayerPrefs.SetInt(transform.parent.gameObject.gameObject.name, 1);
                    RALVENIXGameConstants.lastCollectedBluePrintName = "BMW_i8";
                    RALVENIXGameConstants.Collected_BMW_i8_bluePrints++;
                    // The chapter name decides the event label: one chapter logs chapter and level
                    // number, the other logs only the chapter, and any other chapter logs nothing.
                    if (RALVENIXGameConstants.ChapterName() == "Secret Code")
                    {
                        GAHelper.LogEvent("Collect BP - BMW_i8 : 7", string.Format("{0}:{1}", RALVENIXGameConstants.ChapterName(), GameManager.gameManager.thisLevelNumber.ToString()));
                    }
                    else if (RALVENIXGameConstants.ChapterName() == "Into The Future")
                    {
                        GAHelper.LogEvent("Collect BP - BMW_i8 : 7", string.Format("{0}", RALVENIXGameConstants.ChapterName()));
                    }
                }
                if (transform.parent.name.Contains("Mersedes_biome_BluePrint") && !PlayerPrefs.HasKey(transform.parent.gameObject.gameObject.name))
                {
                    PlayerPrefs.SetInt(transform.parent.gameObject.gameObject.name, 1);
                    RALVENIXGameConstants.lastCollectedBluePrintName = "Mersedes_biome";
                    RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints++;
                    if (RALVENIXGameConstants.ChapterName() == "Secret Code")
                    {
                        GAHelper.LogEvent("Collect BP - Mersedes_biome : 12", string.Format("{0}:{1}", RALVENIXGameConstants.ChapterName(), GameManager.gameManager.thisLevelNumber.ToString()));
                    }
                    else if (RALVENIXGameConstants.ChapterName() == "Into The Future")
                    {
                        GAHelper.LogEvent("Collect BP - Mersedes_biome : 12", string.Format("{0}", RALVENIXGameConstants.ChapterName()));
                    }
                }
                if (transform.parent.name.Contains("Lamborghini_egoista_BluePrint") && !PlayerPrefs.HasKey(transform.parent.gameObject.gameObject.name))
                {
                    PlayerPrefs.SetInt(transform.parent.gameObject.gameObject.name, 1);
                    RALVENIXGameConstants.lastCollectedBluePrintName = "Lamborghini_egoista";
                    RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints++;
                    if (RALVENIXGameConstants.ChapterName() == "Secret Code")
                    {
                        GAHelper.LogEvent("Collect BP - Lamborghini_egoista : 14", string.Format("{0}:{1}", RALVENIXGameConstants.ChapterName(), GameManager.gameManager.thisLevelNumber.ToString()));
                    }
                    else if (RALVENIXGameConstants.ChapterName() == "Into The Future")
                    {
                        GAHelper.LogEvent("Collect BP - Lamborghini_egoista : 14", string.Format("{0}", RALVENIXGameConstants.ChapterName()));
                    }
                }

				// Scans the cars in order and offers at most one unlock per pickup, because every
				// unlock branch ends with return.
				for (int i = 0; i < CarProperties._instance.Cars.Length; i++) {
						// A car qualifies only if blueprints can unlock it, it is still locked,
						// and it is not the car saved under "CurrentCar"; the log line runs for
						// any qualifying car before the name is checked.
						if (CarProperties._instance.Cars[i]._UnlockByBluePrints && !CarProperties._instance.Cars[i]._IsCarUnlocked && PlayerPrefs.GetString("CurrentCar") != CarProperties._instance.Cars [i]._CarName) {
							
								Debug.Log ("Please show a popUp : car number : " + i);
							// Each named branch also needs its "<name>POPUPSHOWN" flag to be
							// unset, so a car that has already shown its popup is skipped.
							if(string.Equals(CarProperties._instance.Cars[i]._CarName,"BMW_i8") && !PlayerPrefsX.GetBool(CarProperties._instance.Cars[i]._CarName+"POPUPSHOWN"))
							{
								

									// Unlocks once the matching collected counter reaches the
									// car's CarBluePrints; for example, 3 collected against a
									// requirement of 3 passes, while 2 falls through to the next
									// car.
									if (RALVENIXGameConstants.Collected_BMW_i8_bluePrints >= CarProperties._instance.Cars [i].CarBluePrints) {

										// The unlock flag goes through P31Prefs while the popup
										// flag goes through PlayerPrefsX, so the two are written
										// by different helpers.
										P31Prefs.setBool("CarIsUnlock_"+CarProperties._instance.Cars [i]._CarName, true);
									// Setting the popup flag before the scene loads keeps this
									// car's branch from firing again on later pickups.
									PlayerPrefsX.SetBool(CarProperties._instance.Cars [i]._CarName+"POPUPSHOWN", true);
										RALVENIXGameConstants.blipCarName = CarProperties._instance.Cars [i]._CarName;
										// Writes pending PlayerPrefs changes to storage now,
										// before the additive scene load.
										PlayerPrefs.Save ();
										// The scene index and isBluePrintCar are left in
										// RALVENIXGameConstants so the CarUnlocked scene can tell
										// which car to present.
										RALVENIXGameConstants.CarUnlockPopUpNumber = i;
										RALVENIXGameConstants.isBluePrintCar = true;
										// The game state is switched away from play before the
										// popup scene is added on top of the current scene.
										GameManager.gameManager.currentGameState = GameManager.AllGameStates.OTHER;
											UnityEngine.SceneManagement.SceneManager.LoadScene ("CarUnlocked", UnityEngine.SceneManagement.LoadSceneMode.Additive);
										// The total adds all four collected counters, including
										// the fourth one, which is raised only in LEVEL mode
										// below.
										RALVENIXGameConstants.TotalBluePrints = RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints + RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints + RALVENIXGameConstants.Collected_BMW_i8_bluePrints + RALVENIXGameConstants.Collected_Renault_Alpine_Vision_Gran_Turismo_bluePrints;
										// Achievements use exact totals, so a total of 5, 15 or 30
										// fires one, while a total of 6 or 16 fires none; a pickup
										// that skips past a threshold never triggers it.
										if (RALVENIXGameConstants.TotalBluePrints == 5) 
										{
											GameServicesHelper.UnlockAchievements (RALVENIXGameConstants.ACH_The_Accumulator);
										} 
										else if (RALVENIXGameConstants.TotalBluePrints == 15) 
										{
											GameServicesHelper.UnlockAchievements (RALVENIXGameConstants.ACH_The_Master_Collector);
										} 
										else if (RALVENIXGameConstants.TotalBluePrints == 30) 
										{
											GameServicesHelper.UnlockAchievements (RALVENIXGameConstants.ACH_IRIS_Explorer);
										}
										if (RALVENIXGameConstants.ChapterName() == "Secret Code")
										{
											GAHelper.LogEvent(RALVENIXGameConstants.ChapterName() + " : " + GameManager.gameManager.thisLevelNumber.ToString(), "Blueprint Car Unlock", "BMW_i8 : 7", 1);
										}
										else if (RALVENIXGameConstants.ChapterName() == "Into The Future")
										{
											GAHelper.LogEvent(RALVENIXGameConstants.ChapterName(), "Blueprint Car Unlock", "BMW_i8 : 7", 1);
										}
										transform.parent.gameObject.SetActive (false);
										// Returning here skips the InfoScreen load and the shared
										// achievement check further down, so an unlock pickup
										// shows only the CarUnlocked scene.
										return;
									}
							}
							else if(string.Equals(CarProperties._instance.Cars[i]._CarName,"Lamborghini_egoista") && !PlayerPrefsX.GetBool(CarProperties._instance.Cars[i]._CarName+"POPUPSHOWN"))
							{
									if (RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints >= CarProperties._instance.Cars [i].CarBluePrints) {

										P31Prefs.setBool("CarIsUnlock_"+CarProperties._instance.Cars [i]._CarName, true);
										PlayerPrefsX.SetBool(CarProperties._instance.Cars [i]._CarName+"POPUPSHOWN", true);
										// This branch also unlocks ACH_Garage_Owned, which the
										// other two unlock branches do not.
										GameServicesHelper.UnlockAchievements (RALVENIXGameConstants.ACH_Garage_Owned);
										RALVENIXGameConstants.blipCarName = CarProperties._instance.Cars [i]._CarName;
										PlayerPrefs.Save ();
										RALVENIXGameConstants.CarUnlockPopUpNumber = i;
										RALVENIXGameConstants.isBluePrintCar = true;
										GameManager.gameManager.currentGameState = GameManager.AllGameStates.OTHER;
											UnityEngine.SceneManagement.SceneManager.LoadScene ("CarUnlocked", UnityEngine.SceneManagement.LoadSceneMode.Additive);
										RALVENIXGameConstants.TotalBluePrints = RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints + RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints + RALVENIXGameConstants.Collected_BMW_i8_bluePrints + RALVENIXGameConstants.Collected_Renault_Alpine_Vision_Gran_Turismo_bluePrints;
										if (RALVENIXGameConstants.TotalBluePrints == 5) 
										{
											GameServicesHelper.UnlockAchievements (RALVENIXGameConstants.ACH_The_Accumulator);
										} 
										else if (RALVENIXGameConstants.TotalBluePrints == 15) 
										{
											GameServicesHelper.UnlockAchievements (RALVENIXGameConstants.ACH_The_Master_Collector);
										} 
										else if (RALVENIXGameConstants.TotalBluePrints == 30) 
										{
											GameServicesHelper.UnlockAchievements (RALVENIXGameConstants.ACH_IRIS_Explorer);
										}
										if (RALVENIXGameConstants.ChapterName() == "Secret Code")
										{
											GAHelper.LogEvent(RALVENIXGameConstants.ChapterName() + " : " + GameManager.gameManager.thisLevelNumber.ToString(), "Blueprint Car Unlock", "Lamborghini_egoista : 14", 1);
										}
										else if (RALVENIXGameConstants.ChapterName() == "Into The Future")
										{
											GAHelper.LogEvent(RALVENIXGameConstants.ChapterName(), "Blueprint Car Unlock", "Lamborghini_egoista : 14", 1);
										}
										transform.parent.gameObject.SetActive (false);
										return;
							    	}
							}
							else if(string.Equals(CarProperties._instance.Cars[i]._CarName,"Mersedes_biome") && !PlayerPrefsX.GetBool(CarProperties._instance.Cars[i]._CarName+"POPUPSHOWN"))
							{
								if (RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints >= CarProperties._instance.Cars [i].CarBluePrints) {
									
									P31Prefs.setBool("CarIsUnlock_"+CarProperties._instance.Cars [i]._CarName, true);
									
									PlayerPrefsX.SetBool(CarProperties._instance.Cars [i]._CarName+"POPUPSHOWN", true);
									RALVENIXGameConstants.blipCarName = CarProperties._instance.Cars [i]._CarName;
									PlayerPrefs.Save ();
									RALVENIXGameConstants.CarUnlockPopUpNumber = i;
									RALVENIXGameConstants.isBluePrintCar = true;
									GameManager.gameManager.currentGameState = GameManager.AllGameStates.OTHER;
									UnityEngine.SceneManagement.SceneManager.LoadScene ("CarUnlocked", UnityEngine.SceneManagement.LoadSceneMode.Additive);
									RALVENIXGameConstants.TotalBluePrints = RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints + RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints + RALVENIXGameConstants.Collected_BMW_i8_bluePrints + RALVENIXGameConstants.Collected_Renault_Alpine_Vision_Gran_Turismo_bluePrints;
									if (RALVENIXGameConstants.TotalBluePrints == 5) 
									{
										GameServicesHelper.UnlockAchievements (RALVENIXGameConstants.ACH_The_Accumulator);
									} 
									else if (RALVENIXGameConstants.TotalBluePrints == 15) 
									{
										GameServicesHelper.UnlockAchievements (RALVENIXGameConstants.ACH_The_Master_Collector);
									} 
									else if (RALVENIXGameConstants.TotalBluePrints == 30) 
									{
										GameServicesHelper.UnlockAchievements (RALVENIXGameConstants.ACH_IRIS_Explorer);
									}
									if (RALVENIXGameConstants.ChapterName() == "Secret Code")
									{
										GAHelper.LogEvent(RALVENIXGameConstants.ChapterName() + " : " + GameManager.gameManager.thisLevelNumber.ToString(), "Blueprint Car Unlock", "Mersedes_biome : 12", 1);
									}
									else if (RALVENIXGameConstants.ChapterName() == "Into The Future")
									{
										GAHelper.LogEvent(RALVENIXGameConstants.ChapterName(), "Blueprint Car Unlock", "Mersedes_biome : 12", 1);
									}
									transform.parent.gameObject.SetActive (false);
									return;
								}
							}

							}
						}
                          

                // Reached when no car unlocked; the total is recomputed here because the unlock
                // branches that also compute it have all been skipped.
                RALVENIXGameConstants.TotalBluePrints = RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints + RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints + RALVENIXGameConstants.Collected_BMW_i8_bluePrints + RALVENIXGameConstants.Collected_Renault_Alpine_Vision_Gran_Turismo_bluePrints;
                GameManager.gameManager.currentGameState = GameManager.AllGameStates.OTHER;
                // InfoScreen is loaded additively on top of the level, after the state is set to
                // OTHER, and the pickup's parent is hidden so it cannot fire again.
                UnityEngine.SceneManagement.SceneManager.LoadScene("InfoScreen", UnityEngine.SceneManagement.LoadSceneMode.Additive);
                transform.parent.gameObject.SetActive(false);
                if (RALVENIXGameConstants.TotalBluePrints == 5)
                {
                    GameServicesHelper.UnlockAchievements(RALVENIXGameConstants.ACH_The_Accumulator);
                }
                else if (RALVENIXGameConstants.TotalBluePrints == 15)
                {
                    GameServicesHelper.UnlockAchievements(RALVENIXGameConstants.ACH_The_Master_Collector);
                }
                else if (RALVENIXGameConstants.TotalBluePrints == 30)
                {
                    GameServicesHelper.UnlockAchievements(RALVENIXGameConstants.ACH_IRIS_Explorer);
                }

            }

            
            else if (RALVENIXGameConstants.gameModePF == GameModePF.LEVEL)
            {
                // Hides the timer background as soon as a car touches any level-mode trigger,
                // whether it is a letter or a blueprint.
                UIManager.ui.timeTextBG.SetActive(false);
                if (transform.parent.name.Contains("Letter"))
                {
                    // The key pairs "Letter" with the level number, so each level's letter is
                    // recorded at most once; repeat visits go straight to GAMEWIN.
                    if (!PlayerPrefs.HasKey("Letter" + GameManager.gameManager.thisLevelNumber))
                    {
                        PlayerPrefs.SetInt("Letter" + GameManager.gameManager.thisLevelNumber, 1);
                        // letterElement is used as a one-based position: a value of 1 marks index
                        // 0. The whole array is saved again after each change.
                        RALVENIXGameConstants.passwordList[MainParker.instance.letterElement - 1] = 1;
                        PlayerPrefsX.SetIntArray("PasswordArray", RALVENIXGameConstants.passwordList);
                        RALVENIXGameConstants.CollectedPasswordCountTemp++;
                        // The persistent count stops at 30: at 29 it becomes 30, and at 30 it
                        // stays there. The temporary count keeps rising.
                        if (RALVENIXGameConstants.CollectedPasswordCount < 30) {
                            RALVENIXGameConstants.CollectedPasswordCount++;
                        }
						print("collectedpasscount"+RALVENIXGameConstants.CollectedPasswordCount);
                        print(RALVENIXGameConstants.CollectedPasswordCount);
                        GAHelper.LogEvent("SC Clues Found : " + GameManager.gameManager.thisLevelNumber.ToString(), "Tapped");
                    }

                    // Touching the letter wins the level whether or not the letter was newly
                    // recorded.
                    GameManager.gameManager.currentGameState = GameManager.AllGameStates.GAMEWIN;
                }
                else
                {
                    // Unlike blueprint driving, these keys join the blueprint type with the level
                    // number, so each type counts once per level, whatever the object is named.
                    if (transform.parent.name.Contains("Renault_Alpine_BluePrint") && !PlayerPrefs.HasKey("Renault_Alpine_BluePrint" + GameManager.gameManager.thisLevelNumber))
                    {
                        PlayerPrefs.SetInt("Renault_Alpine_BluePrint" + GameManager.gameManager.thisLevelNumber, 1);
                        RALVENIXGameConstants.Collected_Renault_Alpine_Vision_Gran_Turismo_bluePrints++;

                        if (RALVENIXGameConstants.ChapterName() == "Secret Code")
                        {
                            GAHelper.LogEvent("Collect BP - Renault_Alpine : 4", string.Format("{0}:{1}", RALVENIXGameConstants.ChapterName(), GameManager.gameManager.thisLevelNumber.ToString()));
                        }
                        else if (RALVENIXGameConstants.ChapterName() == "Into The Future")
                        {
                            GAHelper.LogEvent("Collect BP - Renault_Alpine : 4", string.Format("{0}", RALVENIXGameConstants.ChapterName()));
                        }
                    }

                    if (transform.parent.name.Contains("BMWi8_BluePrint") && !PlayerPrefs.HasKey("BMWi8_BluePrint" + GameManager.gameManager.thisLevelNumber))
                    {
                        PlayerPrefs.SetInt("BMWi8_BluePrint" + GameManager.gameManager.thisLevelNumber, 1);
                        RALVENIXGameConstants.Collected_BMW_i8_bluePrints++;

                        if (RALVENIXGameConstants.ChapterName() == "Secret Code")
                        {
                            GAHelper.LogEvent("Collect BP - BMW_i8 : 7", string.Format("{0}:{1}", RALVENIXGameConstants.ChapterName(), GameManager.gameManager.thisLevelNumber.ToString()));
                        }
                        else if (RALVENIXGameConstants.ChapterName() == "Into The Future")
                        {
                            GAHelper.LogEvent("Collect BP - BMW_i8 : 7", string.Format("{0}", RALVENIXGameConstants.ChapterName()));
                        }
                    }

                    if (transform.parent.name.Contains("Mersedes_biome_BluePrint") && !PlayerPrefs.HasKey("Mersedes_biome_BluePrint" + GameManager.gameManager.thisLevelNumber))
                    {
                        PlayerPrefs.SetInt("Mersedes_biome_BluePrint" + GameManager.gameManager.thisLevelNumber, 1);
                        RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints++;

                        if (RALVENIXGameConstants.ChapterName() == "Secret Code")
                        {
                            GAHelper.LogEvent("Collect BP - Mersedes_biome : 12", string.Format("{0}:{1}", RALVENIXGameConstants.ChapterName(), GameManager.gameManager.thisLevelNumber.ToString()));
                        }
                        else if (RALVENIXGameConstants.ChapterName() == "Into The Future")
                        {
                            GAHelper.LogEvent("Collect BP - Mersedes_biome : 12", string.Format("{0}", RALVENIXGameConstants.ChapterName()));
                        }
                    }

                    if (transform.parent.name.Contains("Lamborghini_egoista_BluePrint") && !PlayerPrefs.HasKey("Lamborghini_egoista_BluePrint" + GameManager.gameManager.thisLevelNumber))
                    {
                        PlayerPrefs.SetInt("Lamborghini_egoista_BluePrint" + GameManager.gameManager.thisLevelNumber, 1);
                        RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints++;

                        if (RALVENIXGameConstants.ChapterName() == "Secret Code")
                        {
                            GAHelper.LogEvent("Collect BP - Lamborghini_egoista : 14", string.Format("{0}:{1}", RALVENIXGameConstants.ChapterName(), GameManager.gameManager.thisLevelNumber.ToString()));
                        }
                        else if (RALVENIXGameConstants.ChapterName() == "Into The Future")
                        {
                            GAHelper.LogEvent("Collect BP - Lamborghini_egoista : 14", string.Format("{0}", RALVENIXGameConstants.ChapterName()));
                        }
                    }
                    // The total and the exact-match achievement check run on every level blueprint
                    // trigger, even when no counter changed, so an unchanged total sitting at 5,
                    // 15 or 30 requests that achievement again.
                    RALVENIXGameConstants.TotalBluePrints = RALVENIXGameConstants.Collected_Mersedes_biome_bluePrints + RALVENIXGameConstants.Collected_Lamborghini_egoista_bluePrints + RALVENIXGameConstants.Collected_BMW_i8_bluePrints + RALVENIXGameConstants.Collected_Renault_Alpine_Vision_Gran_Turismo_bluePrints;

                    if (RALVENIXGameConstants.TotalBluePrints == 5)
                    {
                        GameServicesHelper.UnlockAchievements(RALVENIXGameConstants.ACH_The_Accumulator);
                    }
                    else if (RALVENIXGameConstants.TotalBluePrints == 15)
                    {
                        GameServicesHelper.UnlockAchievements(RALVENIXGameConstants.ACH_The_Master_Collector);
                    }
                    else if (RALVENIXGameConstants.TotalBluePrints == 30)
                    {
                        GameServicesHelper.UnlockAchievements(RALVENIXGameConstants.ACH_IRIS_Explorer);
                    }
                    // Any non-letter trigger in level mode also wins the level, whether or not it
                    // was a new blueprint.
                    GameManager.gameManager.currentGameState = GameManager.AllGameStates.GAMEWIN;
                }
            }
        }
        else if (c.gameObject.tag == "Obstacles")
        {
            // Only triggers with checkForAi set react to obstacles; others ignore them.
            if (checkForAi)
            {
                count++;
                Debug.Log("entered AI:" + count);
                // Because count is static, only the first Obstacles entry among all instances
                // since the last reset starts the delayed AI win; later entries just log.
                if (count == 1)
                {
                    StartCoroutine(_AIWon());
                }
            }
        }
    }

    /// <summary>
    /// While mp.checks equals 4, samples the speed every 0.1 seconds and sets mp.noVelo once the
    /// car moves slower than 0.4 units per second. The flag is only ever set here, never cleared.
    /// </summary>
    IEnumerator CheckVelo(Rigidbody r)
    {
        if (mp.checks == 4)
        {
            if (r.velocity.magnitude < 0.4f)
            {
                mp.noVelo = true;
            }
            yield return new WaitForSeconds(0.1f);
            // Restarts itself as a new coroutine instead of looping; the chain stops on the first
            // check where mp.checks is not 4.
            StartCoroutine(CheckVelo(r));
        }
    }
    void OnTriggerExit(Collider c)
    {
        if (c.gameObject.tag == "Car")
        {
            // Each collider tagged Car that leaves lowers mp.checks by one, which ends the
            // CheckVelo chain once the value moves away from 4.
            mp.checks--;
        }
    }

    IEnumerator _AIWon()
    {
        // The 1.8-second wait runs before the parent MainParker is told the AI won; deactivating
        // this object during the wait stops the coroutine.
        yield return new WaitForSeconds(1.8f);
        mp.AIwin();
    }
}
