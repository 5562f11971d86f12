/*
 * Handles the player car's triggers and collisions. Triggers slow the car, lower the camera, show
 * portal messages and end the run on hitting a pedestrian. Counted collisions lower
 * GameManager.currentDamage by one each, show warnings and set GAMELOSE at zero. Two timers gate
 * counting: canTakeDamage returns after 0.7 s, and readyToCollide returns 1 s after a counted hit.
 * Start picks the warning texts from the companion choice.
 */
using UnityEngine;

public class CustomPlayerController : MonoBehaviour 
{
    string msg1;
    string msg2;
    bool blinked;
    Rigidbody myRigidbody;
    bool readyToCollide = true;
    VehicleControl myVehicle;
    bool canTakeDamage = true;
    string[] texts =  {"Careful! You’ll ruin the car.", "Ouch! We could’ve gotten hurt."};
   [HideInInspector]
    public bool noDamage = true;
    // Use this for initialization
    void Start ()
    {
        myVehicle = GetComponent<VehicleControl>();
        if (GameManager.gameManager != null)
        {
            if (GameManager.gameManager.CompanionSelect.justin)
            {
                msg1 = "Watch out! That causes damage to the car.";
                msg2 = "One more crash and we’ll have to start over!";
            }
            else
            {                
                 // Random.Range with ints excludes the upper bound, so index 0 or 1 is picked.
                 msg1 = texts[Random.Range(0, texts.Length)];
                msg2 = "Gosh! Another hit and you’ll have to start over.";
            }
        }
    }

    void Update ()
    {
        if(Input.GetKeyDown(KeyCode.O))
        {
            // The O key moves the car to the current parking entry's position, keeping its
            // rotation and velocity.
            transform.position = GameManager.gameManager.allParkings[GameManager.gameManager.currentParkingNumber].transform.position;
        }
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "slow")
        {
            // Entering a slow zone sets the multiplier to 0.45; leaving sets it to 1, not to any
            // earlier value.
            myVehicle.speedMultiplier = 0.45f;
        }
        if (other.gameObject.tag == "DownCam")
        {
            Camera.main.GetComponent<CarCameras>().moveCamDown = true;
        }


        // Portal gates return here, so none of the later checks run for them. Outside
        // PARKING_FREE, a gate named "ChangeCity" shows no message.
        if (other.gameObject.CompareTag("portalgate"))
        {
            if ((RALVENIXGameConstants.gameModePF == GameModePF.PARKING_FREE))
            {
                StartCoroutine(UIManager.ui.ShowMissedPopup("You need to collect password to go inside portal"));
            }
            else
            {
                if (other.name != "ChangeCity")
                {
                    StartCoroutine(UIManager.ui.ShowMissedPopup("You need to Unlock FreeDrive Chapter to go inside portal"));
                }
            } 
            return;
        }


        // Triggers in the scene at build index 0, or when "First Time" is 1, stop before the brake
        // button and pedestrian handling.
        if (Application.loadedLevel == 0)
        {
            return;
        }
        if (PlayerPrefs.GetInt("First Time") == 1)
        {
            return;
        }
        if (UIManager.ui != null)
        {
            if (UIManager.ui.brakeButton != null)
                UIManager.ui.brakeButton.gameObject.SetActive(true);
        }
        // Because && binds tighter than ||, the condition is a name containing BluePrint, or a
        // parent that exists and whose name contains Point.
        if (RALVENIXGameConstants.gameModePF == GameModePF.BLUEPRINTS_DRIVING || RALVENIXGameConstants.gameModePF == GameModePF.FREE_DRIVE)
        {
            // In blueprint and free-drive modes, triggers named BluePrint or with a parent named
            // Point cause no penalty.
            if (other.transform.gameObject.name.Contains("BluePrint") || other.transform.parent != null && other.transform.parent.name.Contains("Point"))
            {
                return;
            }
        }
        blinked = true;

         // A pedestrian sets damage to 0 and hides the pedestrian. When currentParkingNumber is
         // above 0, the car is moved to that parking's pose with its motion cleared; at 0 it stays
         // where it is.
         if (other.gameObject.tag == "Pedestrian")
        {
            GameManager.gameManager.currentDamage = 0;
            other.gameObject.SetActive(false);
            RALVENIXGameConstants.gameOverByPedestrian = true;

            if (GameManager.gameManager.currentParkingNumber > 0)
            {
                transform.position = GameManager.gameManager.allParkings[GameManager.gameManager.currentParkingNumber].transform.position;
                GetComponent<Rigidbody>().velocity = Vector3.zero;
                GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
                transform.eulerAngles = GameManager.gameManager.allParkings[GameManager.gameManager.currentParkingNumber].transform.eulerAngles;
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "slow")
        {
            myVehicle.speedMultiplier = 1;
        }
        if (other.gameObject.tag == "DownCam")
        {
            Camera.main.GetComponent<CarCameras>().moveCamDown = false;
        }
    }

    void OnCollisionEnter(Collision other)
    {
        // Street collisions, and all collisions once GameConstants.ComboPurchased is set, never
        // count as damage.
        if (other.collider.tag == "Street")
        {
            return;
        }
        if (GameConstants.ComboPurchased)
        {
            return;
        }

        if (other.gameObject.CompareTag("portalgate"))
        {          
            if (other.gameObject.name.Contains("PortalBlok"))
            {
                StartCoroutine(UIManager.ui.ShowMissedPopup("Please enter into portal from entrance gate"));
                return;
            }
            if (RALVENIXGameConstants.gameModePF == GameModePF.PARKING_FREE)
            {
                StartCoroutine(UIManager.ui.ShowMissedPopup("You need to collect password to go inside portal"));
            }
            else
            {
                StartCoroutine(UIManager.ui.ShowMissedPopup("You need to Unlock TwinCities Chapter to go inside portal"));
            }

            return;
        }

        if (RALVENIXGameConstants.gameModePF == GameModePF.BLUEPRINTS_DRIVING || RALVENIXGameConstants.gameModePF == GameModePF.FREE_DRIVE)
        {
            // Mirrors the trigger filter with roles swapped: a parent containing BluePrint, or the
            // object's own name containing Point.
            if (other.gameObject.transform.parent != null && other.gameObject.transform.parent.name.Contains("BluePrint") || other.gameObject.name.Contains("Point"))
            {
                return;
            }
        }

        if (GameManager.gameManager.isFreeMode)
        {
            return;
        }

        // No damage is counted on levels 2 and 3, in free mode, or from CarSpawnColliderEject in
        // level 35 of PARKING_FREE.
        if (GameManager.gameManager.nextLevelNumber == 2 || GameManager.gameManager.nextLevelNumber == 3)
        {
            return;
        }
        if (RALVENIXGameConstants.gameModePF == GameModePF.PARKING_FREE && GameManager.gameManager.nextLevelNumber == 35)
        {
            if (other.gameObject.name.Contains("CarSpawnColliderEject"))
            {
                return;
            }
        }
        if (GameManager.gameManager != null)
            GameManager.gameManager.ignoredRule = false;
        // Example: a hit at 0 s counts. A hit at 0.8 s passes canTakeDamage, since it returned at
        // 0.7 s, and closes it again, but readyToCollide is still false until 1 s, so it is not
        // counted. Counted hits are therefore at least about 1 s apart.
        if (canTakeDamage)
        {
            canTakeDamage = false;
            Invoke("CanTakeDamage", 0.7f);
            if (readyToCollide)
            {
                if (GameManager.gameManager == null)
                {
                    return;
                }
                // currentDamage counts the hits remaining, so each counted hit moves it toward
                // zero.
                GameManager.gameManager.currentDamage--;
                Profile.Crashes++;
                GameConstants.citydamage++;
                GameManager.gameManager.notificationTime = 5;
                noDamage = true;
                if (other.gameObject.tag == "Pedestrian")
                {
                    GameManager.gameManager.currentDamage = 0;
                    other.gameObject.SetActive(false);
                    RALVENIXGameConstants.gameOverByPedestrian = true;

                    if (GameManager.gameManager.currentParkingNumber > 0)
                    {
                        transform.position = GameManager.gameManager.allParkings[GameManager.gameManager.currentParkingNumber].transform.position;
                        GetComponent<Rigidbody>().velocity = Vector3.zero;
                        GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
                        transform.eulerAngles = GameManager.gameManager.allParkings[GameManager.gameManager.currentParkingNumber].transform.eulerAngles;
                    }
                }
                // Warnings appear only while "Level5" is below 1. With maxDamage 4, a hit from 4
                // to 3 shows msg1, 3 to 2 shows msg1, and 2 to 1 shows msg2.
                if(PlayerPrefs.GetInt("Level5",0)<1)
                {
                    if (GameManager.gameManager.currentDamage == 3 && GameManager.gameManager.maxDamage == 4)
                    {
                        UIManager.ui.ShowNotificationPanel(msg1, false);
                    }
                    if (GameManager.gameManager.currentDamage == 2)
                    {
                        UIManager.ui.ShowNotificationPanel(msg1, false);
                    }
                    else if (GameManager.gameManager.currentDamage == 1)
                    {
                        UIManager.ui.ShowNotificationPanel(msg2, false);
                    }
                }

                UIManager.ui.UpdateDamage();

                GameManager.gameManager.ignoredRule = false;

                // Zero or less ends the game unless GameConstants.isReviveOn is set.
                if (GameManager.gameManager.currentDamage <= 0 && !GameConstants.isReviveOn)
                {
                    GameManager.gameManager.currentGameState = GameManager.AllGameStates.GAMELOSE;
                    print("death from here");
                }
                readyToCollide = false;
                Invoke("Collide", 1);
                if (other.gameObject.tag == "ai")
                {
                    GameManager.gameManager.gotHitwithAi = true;                
                }
            }
        }
    }

    /// <summary>
    /// Called by name through Invoke, so the method names must match the strings.
    /// </summary>
    void CanTakeDamage()
    {
        canTakeDamage = true;
    }
    void Collide()
    {
        readyToCollide = true;
    }
}
