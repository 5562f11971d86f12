/*
 * Runs the car-unlock popup. On start it logs the event, pauses the game, shows one of two popup
 * layouts, picks a character sprite from the current level number, and loads the unlocked car's
 * sprite and price. The car comes from static state in RALVENIXGameConstants: blipCarName,
 * CarUnlockPopUpNumber, isBluePrintCar and gameModePF. These must be set before the popup starts.
 * OK closes the popup and resumes play. TryNow also marks the car unlocked and saves it as the
 * current car. In blueprint driving it then swaps the live car for the new one; in the campaign it
 * charges coins and moves on.
 */
using System.Collections;
using System.Collections.Generic;
using Prime31;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
///  This script is responsible to show and manage new car unlock popup.
/// </summary>
public class NewCarUnlocked : MonoBehaviour
{
    /// <summary>
    /// coins holds the unlock-price line, which displayCarSprite leaves blank for a blueprint car.
    /// </summary>
    public Text notificationText, subHeader, coins;
    public Image notificationImage, carImage;

    /// <summary>
    /// Notification Images.
    /// 0: Kai, 1: Francis, 2: Stabby, 3: Blip animation images of notification popup
    /// </summary>
    public Sprite[] characterImages;

    /// <summary>
    /// Singleton reference held by the first instance to wake; a later duplicate destroys its own
    /// GameObject in Awake.
    /// </summary>
    public static NewCarUnlocked instance;
    public GameObject freeDriveImage, popup1, popup2;
    public Image unlockedCarImage;
    public Sprite[] carImages;
    /// <summary>
    /// Set to true in Awake; no code in this class sets it back to false.
    /// </summary>
    public bool CarUnlockPopUpActive = false;
    public List<_CarProperties> LocalGarageOrder = new List<_CarProperties>();

    /// <summary>
    /// This method is called when car unlock popup awakes.
    /// </summary>
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            // Destroy takes effect at the end of the frame, so the flag assignment below still
            // runs on the duplicate.
            Destroy(gameObject);
        }
        CarUnlockPopUpActive = true;
    }

    /// <summary>
    /// This method is called when popup, prefab instantiate.
    /// </summary>
    void Start()
    {

        // Logs the popup with the car index and the next level number, before any layout or sprite
        // is chosen.
        GAHelper.LogEvent("Car Popup Shown", "Car number " + RALVENIXGameConstants.CarUnlockPopUpNumber.ToString(), "Chaper 1 " + GameManager.gameManager.nextLevelNumber.ToString(), 1);

        // popupNumber 1 or 2 activates the matching layout; any other value leaves both layouts as
        // they are in the prefab.
        if (GameConstants.popupNumber == 1)
        {
            popup1.SetActive(true);
        }
        else if (GameConstants.popupNumber == 2)
        {
            popup2.SetActive(true);
        }


        // Each list maps level numbers to a characterImages index, and the first matching branch
        // wins. Level 35 is listed twice, takes this branch and gets index 2. A level in no list
        // keeps the sprite the prefab already has.
        if (GameManager.gameManager.thisLevelNumber == 1 ||
            GameManager.gameManager.thisLevelNumber == 2 ||
            GameManager.gameManager.thisLevelNumber == 5 ||
            GameManager.gameManager.thisLevelNumber == 10 ||
            GameManager.gameManager.thisLevelNumber == 18 ||
            GameManager.gameManager.thisLevelNumber == 26 ||
            GameManager.gameManager.thisLevelNumber == 35 ||
            GameManager.gameManager.thisLevelNumber == 44 ||
            GameManager.gameManager.thisLevelNumber == 56 ||
            GameManager.gameManager.thisLevelNumber == 61 ||
            GameManager.gameManager.thisLevelNumber == 64 ||
            GameManager.gameManager.thisLevelNumber == 68
            )
        {
            notificationImage.sprite = characterImages[2];
        }
        else if (
            GameManager.gameManager.thisLevelNumber == 3 ||
            GameManager.gameManager.thisLevelNumber == 4 ||
            GameManager.gameManager.thisLevelNumber == 9 ||
            GameManager.gameManager.thisLevelNumber == 13 ||
            GameManager.gameManager.thisLevelNumber == 16 ||
            GameManager.gameManager.thisLevelNumber == 24 ||
            GameManager.gameManager.thisLevelNumber == 30 ||
            GameManager.gameManager.thisLevelNumber == 36 ||
            GameManager.gameManager.thisLevelNumber == 46 ||
            GameManager.gameManager.thisLevelNumber == 50 ||
            GameManager.gameManager.thisLevelNumber == 55 ||
            GameManager.gameManager.thisLevelNumber == 70
            )
        {
            notificationImage.sprite = characterImages[0];
        }

        else if (
            GameManager.gameManager.thisLevelNumber == 6 ||
            GameManager.gameManager.thisLevelNumber == 8 ||
            GameManager.gameManager.thisLevelNumber == 23 ||
            GameManager.gameManager.thisLevelNumber == 28 ||
            GameManager.gameManager.thisLevelNumber == 35 ||
            GameManager.gameManager.thisLevelNumber == 39 ||
            GameManager.gameManager.thisLevelNumber == 42 ||
            GameManager.gameManager.thisLevelNumber == 45 ||
            GameManager.gameManager.thisLevelNumber == 49 ||
            GameManager.gameManager.thisLevelNumber == 59 ||
            GameManager.gameManager.thisLevelNumber == 66 ||
            GameManager.gameManager.thisLevelNumber == 69 ||
            GameManager.gameManager.thisLevelNumber == 73
            )
        {
            notificationImage.sprite = characterImages[1];
        }
        else if (
            GameManager.gameManager.thisLevelNumber == 7 ||
            GameManager.gameManager.thisLevelNumber == 21 ||
            GameManager.gameManager.thisLevelNumber == 31 ||
            GameManager.gameManager.thisLevelNumber == 37 ||
            GameManager.gameManager.thisLevelNumber == 40 ||
            GameManager.gameManager.thisLevelNumber == 47 ||
            GameManager.gameManager.thisLevelNumber == 51 ||
            GameManager.gameManager.thisLevelNumber == 53 ||
            GameManager.gameManager.thisLevelNumber == 58 ||
            GameManager.gameManager.thisLevelNumber == 62 ||
            GameManager.gameManager.thisLevelNumber == 65 ||
            GameManager.gameManager.thisLevelNumber == 72
            )
        {
            notificationImage.sprite = characterImages[3];
        }
        else if (
            GameManager.gameManager.thisLevelNumber == 11 ||
            GameManager.gameManager.thisLevelNumber == 12 ||
            GameManager.gameManager.thisLevelNumber == 14 ||
            GameManager.gameManager.thisLevelNumber == 15 ||
            GameManager.gameManager.thisLevelNumber == 17 ||
            GameManager.gameManager.thisLevelNumber == 19 ||
            GameManager.gameManager.thisLevelNumber == 20 ||
            GameManager.gameManager.thisLevelNumber == 22 ||
            GameManager.gameManager.thisLevelNumber == 25 ||
            GameManager.gameManager.thisLevelNumber == 27 ||
            GameManager.gameManager.thisLevelNumber == 29 ||
            GameManager.gameManager.thisLevelNumber == 32 ||
            GameManager.gameManager.thisLevelNumber == 34 ||
            GameManager.gameManager.thisLevelNumber == 38 ||
            GameManager.gameManager.thisLevelNumber == 41 ||
            GameManager.gameManager.thisLevelNumber == 43 ||
            GameManager.gameManager.thisLevelNumber == 48 ||
            GameManager.gameManager.thisLevelNumber == 52 ||
            GameManager.gameManager.thisLevelNumber == 54 ||
            GameManager.gameManager.thisLevelNumber == 57 ||
            GameManager.gameManager.thisLevelNumber == 60 ||
            GameManager.gameManager.thisLevelNumber == 67 ||
            GameManager.gameManager.thisLevelNumber == 71 ||
            GameManager.gameManager.thisLevelNumber == 74 ||
            GameManager.gameManager.thisLevelNumber == 75
            )
        {
            // Index 4 needs characterImages to hold at least five sprites, or this line throws
            // IndexOutOfRangeException.
            notificationImage.sprite = characterImages[4];
        }


        // Runs after the character sprite is chosen, so the popup is fully filled in before the
        // game is paused.
        displayCarSprite();

        // Freezes scaled time and physics while the popup is up. OK and the blueprint path of
        // TryNow set it back to 1.
        Time.timeScale = 0f;

    }



    /// <summary>
    /// Loads the car's sprite by name from Resources and fills the price line. A blueprint car
    /// consumes the isBluePrintCar flag here and gets no price.
    /// </summary>
    public void displayCarSprite()
    {
        // Resources.Load returns null when no sprite exists under CarSprites with that name, and
        // Instantiate then throws. The sprite is cloned rather than assigned directly.
        unlockedCarImage.sprite = Instantiate(Resources.Load<Sprite>("CarSprites/" + RALVENIXGameConstants.blipCarName));
        // Resizes the image to the sprite's pixel size, so cars of different sizes keep their
        // proportions.
        unlockedCarImage.SetNativeSize();

        if (RALVENIXGameConstants.isBluePrintCar)
        {
            // Cleared here so a later popup for a coin-bought car does not inherit the flag.
            RALVENIXGameConstants.isBluePrintCar = false;
            coins.text = string.Empty;
        }
        else
        {
            // With a CoinValue of 500 this reads "UNLOCK IT FOR 500 COINS.". CarUnlockPopUpNumber
            // must be a valid index into Cars.
            coins.text = "UNLOCK IT FOR " + CarProperties._instance.Cars[RALVENIXGameConstants.CarUnlockPopUpNumber].CoinValue + " COINS.";
        }
    }

    /// <summary>
    /// When popup, closed from the OK button.
    /// If flow is going from BluePrints Manager the level restart after popup closed.
    /// If flow is going from Garage success close popup.
    /// </summary>
    public void OK()
    {
        // Undoes the pause from Start before any branch runs.
        Time.timeScale = 1f;

        if (RALVENIXGameConstants.gameModePF == GameModePF.CAMPAIGN)
        {
            // LoadScene in its default single mode replaces every loaded scene, popup included.
            // The return therefore skips the Destroy and UnloadScene below.
            SceneManager.LoadScene("InterimScreen");
            RALVENIXGameConstants.CarUnlockBlip = true;
            return;
        }
        else if (RALVENIXGameConstants.gameModePF == GameModePF.BLUEPRINTS_DRIVING)
        {
            // These steps hand control back to play with the car at rest. Acceleration and gear
            // are zeroed, the hand brake is set, and no forward drive is applied.
            GameManager.gameManager.currentGameState = GameManager.AllGameStates.INGAME;
            GameManager.gameManager.myCar.accel = 0;
            GameManager.gameManager.myCar.currentGear = 0;
            GameManager.gameManager.myCar.CarHandBrake(true);
            GameManager.gameManager.myCar.CarAccelForward(0);
            // Once 18 or more blueprints are collected, the all-collected message is queued on
            // UIManager.
            if (RALVENIXGameConstants.BluePrintsCountChapter2 >= 18)
            {
                StartCoroutine(UIManager.ui.ShowMissedPopup("You have collected all Blueprints in ths City", 0));
            }
        }
        // Reached in blueprint mode and in any mode other than the campaign.
        Destroy(gameObject);

        RALVENIXGameConstants.CarUnlockBlip = true;
        if (InterimScreen.instance != null)
        {
            // The blip is shown only when an InterimScreen instance exists. The static flag above
            // carries the state to a later InterimScreen.
            InterimScreen.instance.carUnlockBlip.SetActive(true);
        }

        // Removes the CarUnlocked scene that holds this popup.
        SceneManager.UnloadScene("CarUnlocked");
    }


    /// <summary>
    /// Try new unlocked car on this button.
    /// </summary>
    public void TryNow()
    {
        #region For Blueprints
        // Blueprint mode replaces the car being driven with the unlocked car at the same place. It
        // then rebinds every GameManager reference to the car and resumes play.
        if (RALVENIXGameConstants.gameModePF == GameModePF.BLUEPRINTS_DRIVING)
        {
            GameObject destroyable = GameManager.gameManager.temp;
            // Both this Destroy and the one on destroyable below take effect at the end of the
            // frame. The old transform can therefore still be read for the new car's pose.
            Destroy(destroyable.GetComponent<Rigidbody>());
            // Needs a prefab under CarsPrefab with the same name as the car sprite.
            GameObject newCar = (GameObject)Instantiate(Resources.Load("CarsPrefab/" + RALVENIXGameConstants.blipCarName), destroyable.transform.position, destroyable.transform.rotation);

            GAHelper.LogEvent("Select Car " + RALVENIXGameConstants.blipCarName + " : " + RALVENIXGameConstants.Last_Current_Index, "Source", "Drive Now Popup");

            GameManager.gameManager.temp = newCar;
            Destroy(destroyable);
            GameManager.gameManager.temp.transform.parent = GameManager.gameManager.carsContainer.gameObject.transform;
            // Lifts the new car 0.55 units above where the old one stood.
            GameManager.gameManager.temp.transform.position = new Vector3(GameManager.gameManager.temp.transform.position.x, GameManager.gameManager.temp.transform.position.y + 0.55f,
                                              GameManager.gameManager.temp.transform.position.z);

            GameManager.gameManager.temp.SetActive(true);

            // myCar, curCar and myCarRigidbody must all point at the new car, or steering, damage
            // and physics would keep using the destroyed one.
            GameManager.gameManager.myCar = GameManager.gameManager.temp.GetComponent<VehicleControl>();
            GameManager.gameManager.curCar = GameManager.gameManager.temp.GetComponent<Cars>();
            GameManager.gameManager.myCarRigidbody = GameManager.gameManager.temp.GetComponent<Rigidbody>();
            if (GameManager.gameManager.myCar != null)
            {
                // The car's health sets the damage cap, doubled when DoubleHealth is 1; health 150
                // becomes 300. If myCar is null, the previous cap is kept.
                GameManager.gameManager.maxDamage = GameManager.gameManager.myCar.GetComponent<Cars>().health;
                if (RALVENIXGameConstants.DoubleHealth == 1)
                {
                    GameManager.gameManager.maxDamage *= 2;
                }
            }
            // Restores the damage bar to full for the new car before the UI refresh.
            GameManager.gameManager.currentDamage = GameManager.gameManager.maxDamage;
            UIManager.ui.UpdateDamage();
            // Counted first, as in the campaign path, so a milestone is reached by this car itself.
            Profile.CarsOwned++;
            #region Achievements

            // Checks use equality, so each achievement fires only when the count lands exactly on
            // 5, 10 or 14.
            if (Profile.CarsOwned == 5)
            {
                GameServicesHelper.UnlockAchievements(RALVENIXGameConstants.ACH_Machine_Maven);
            }
            else if (Profile.CarsOwned == 10)
            {
                GameServicesHelper.UnlockAchievements(RALVENIXGameConstants.ACH_Cyberage_Specialist);
            }
            else if (Profile.CarsOwned == 14)
            {
                GameServicesHelper.UnlockAchievements(RALVENIXGameConstants.ACH_The_Galactic_Collector);
            }
            #endregion
            // Resumes time here because this path never goes through OK.
            Time.timeScale = 1f;
            // Unlock state is stored under "CarIsUnlock_" plus the car name, and also set in
            // memory, so both persisted and live data agree.
            P31Prefs.setBool("CarIsUnlock_" + CarProperties._instance.Cars[RALVENIXGameConstants.CarUnlockPopUpNumber]._CarName, true);
            CarProperties._instance.Cars[RALVENIXGameConstants.CarUnlockPopUpNumber]._IsCarUnlocked = true;
            //Setting Current Car
            PlayerPrefs.SetString("CurrentCar", CarProperties._instance.Cars[RALVENIXGameConstants.CarUnlockPopUpNumber]._CarName);
            // Writes the current-car choice to disk right away.
            PlayerPrefs.Save();

            RALVENIXGameConstants.CarUnlockBlip = true;
            if (InterimScreen.instance != null)
            {
                InterimScreen.instance.carUnlockBlip.SetActive(true);
            }

            if (RALVENIXGameConstants.BluePrintsCountChapter2 >= 18)
            {
                StartCoroutine(UIManager.ui.ShowMissedPopup("You have collected all Blueprints in ths City", 0));
            }

            // Sets play state back to in-game before the popup object and its scene are removed.
            GameManager.gameManager.currentGameState = GameManager.AllGameStates.INGAME;
            Destroy(gameObject);
            SceneManager.UnloadScene("CarUnlocked");
        }
        #endregion

        #region For Campaign
        else if (RALVENIXGameConstants.gameModePF == GameModePF.CAMPAIGN)
        {
            // Only a car not unlocked by blueprints costs coins. A balance of 1200 with a
            // CoinValue of 500 is saved as 700.
            if (!CarProperties._instance.Cars[RALVENIXGameConstants.CarUnlockPopUpNumber]._UnlockByBluePrints)
            {
                //Setting the CoinBalance value
                P31Prefs.setInt(RALVENIXGameConstants.KEY_COINBALANCE, ScoreManager.GetCoinBalance() - CarProperties._instance.Cars[RALVENIXGameConstants.CarUnlockPopUpNumber].CoinValue);
            }

            // Stores the same unlock and current-car data as the blueprint path.
            P31Prefs.setBool("CarIsUnlock_" + CarProperties._instance.Cars[RALVENIXGameConstants.CarUnlockPopUpNumber]._CarName, true);
            CarProperties._instance.Cars[RALVENIXGameConstants.CarUnlockPopUpNumber]._IsCarUnlocked = true;
            //Setting Current Car
            PlayerPrefs.SetString("CurrentCar", CarProperties._instance.Cars[RALVENIXGameConstants.CarUnlockPopUpNumber]._CarName);
            PlayerPrefs.Save();
            // Here the count is raised after saving, and the achievement checks below read the new
            // value.
            Profile.CarsOwned++;

            #region Achievements

            if (Profile.CarsOwned == 5)
            {
                GameServicesHelper.UnlockAchievements(RALVENIXGameConstants.ACH_Machine_Maven);
            }
            else if (Profile.CarsOwned == 10)
            {
                GameServicesHelper.UnlockAchievements(RALVENIXGameConstants.ACH_Cyberage_Specialist);
            }
            else if (Profile.CarsOwned == 14)
            {
                GameServicesHelper.UnlockAchievements(RALVENIXGameConstants.ACH_The_Galactic_Collector);
            }
            #endregion

            // After level 50 the player goes to chapter selection; any other next level loads
            // directly.
            if (GameManager.gameManager.nextLevelNumber == 51 && RALVENIXGameConstants.gameModePF == GameModePF.CAMPAIGN)
            {
                SceneManager.LoadScene("ChapterSelect");
            }
            else
            {
                GAHelper.LogEvent("SC Start : " + GameManager.gameManager.nextLevelNumber, "Source", "Drive Now");
                GAHelper.LogEvent("SC Start : " + GameManager.gameManager.nextLevelNumber, "Opening Coin Balance", ScoreManager.GetCoinBalance().ToString());
                // The opening coin balance is logged after the deduction above, so it already
                // reflects the purchase.
                LevelDataManager.instance.LoadNextLevel(GameManager.gameManager.nextLevelNumber);
            }
        }
        #endregion
    }

    /// <summary>
    /// Call Start Scene from level success screen.
    /// </summary>
    /// <returns>The level delayed main.</returns>
    IEnumerator StartLevelDelayedMain()
    {
        // WaitForSeconds runs on scaled time, so while the popup keeps timeScale at 0 this never
        // finishes.
        yield return new WaitForSeconds(0.01f);


        // Loads the scene at build index 0 asynchronously.
        Application.LoadLevelAsync(0);

    }

    /// <summary>
    /// Open Main Menu Screen.
    /// </summary>
    public void Home()
    {
        // Delegates to the first LevelEnd in the scene and throws if none is present.
        FindObjectOfType<LevelEnd>().Home();
    }
}
