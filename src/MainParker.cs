/*
 * Sets up a parking spot. Awake registers the static instance, notes whether a camera button was
 * assigned and finds a "CheckPoint" child for Compass. Start, outside free drive and blueprint
 * driving, renames the spot to a letter or blueprint car chosen by level number, creates its
 * minimap icon and finds the Game Manager. Update lazily fills the vehicle, mask icon and camera
 * button references.
 */
#pragma warning disable 618
using UnityEngine;
using System.Collections;

public class MainParker : MonoBehaviour
{



    /// <summary>
    /// Set in Awake, so with several spots it refers to whichever woke last.
    /// </summary>
    public static MainParker instance;

    int checkpoints;
    public int checks;
    public int cargoChecks;

    public bool noVelo;

    public int myParkingNumber;
    public int notificationTimer = 5;
    public string notificationText;

    public bool CheckDirection;
    public bool checkDirection2;
    public bool checkDirection3;

    public int minAngle;
    public int maxAngle;

    public GameObject cameraBtn;

    public bool _checkpoint;
    public bool isEndSpot;

    public bool showReversePointer;

    public GameObject tickMark;
    public GameObject reversePoint;
    public GameObject refrence_for_compass;

    GameManager gm;

    public GameObject myCheckPoint;
    public bool hadBlinkAnimation;
    bool changedCam;

    public GameObject maskIconImageObject;

    public int letterElement;
    string number;

    public GameObject prefabMiniMap;
    Transform target;

    void Start()
    {

        if (RALVENIXGameConstants.gameModePF != GameModePF.FREE_DRIVE && RALVENIXGameConstants.gameModePF != GameModePF.BLUEPRINTS_DRIVING)
        {
            // Non-blueprint levels are looked up in lettersLevels, and the same index in
            // LettersOrderinLevels gives the letter; with no match, the name and letter number
            // stay unchanged.
            if (!RALVENIXGameConstants.blurPrintLevels.Contains(GameManager.gameManager.thisLevelNumber))
            {
                for (int i = 0; i < RALVENIXGameConstants.lettersLevels.Count; i++)
                {
                    if (RALVENIXGameConstants.lettersLevels[i] == GameManager.gameManager.thisLevelNumber)
                    {
                        // Substring(6) strips the six-character "Letter " prefix; for example,
                        // order 3 gives "Letter 3", then "3", parsed to 3.
                        this.name = "Letter " + RALVENIXGameConstants.LettersOrderinLevels[i].ToString();

                        number = this.name;
                        number = number.Substring(6);
                        print(number);

                        RALVENIXGameConstants.currentLetterNumber = int.Parse(number);
                        letterElement = RALVENIXGameConstants.LettersOrderinLevels[i];
                        break;
                    }
                }
            }
            else
            {
                // Blueprint levels map to a car name by level number; a blueprint level in none of
                // these lists keeps its name.
                if (GameManager.gameManager.thisLevelNumber == 4 || GameManager.gameManager.thisLevelNumber == 20 || GameManager.gameManager.thisLevelNumber == 36 || GameManager.gameManager.thisLevelNumber == 38 || GameManager.gameManager.thisLevelNumber == 40 ||
                    GameManager.gameManager.thisLevelNumber == 43 || GameManager.gameManager.thisLevelNumber == 46 || GameManager.gameManager.thisLevelNumber == 48)
                    this.name = "Renault_Alpine_BluePrint";

                else if (GameManager.gameManager.thisLevelNumber == 10 || GameManager.gameManager.thisLevelNumber == 35 || GameManager.gameManager.thisLevelNumber == 30 || GameManager.gameManager.thisLevelNumber == 37 || GameManager.gameManager.thisLevelNumber == 39 || GameManager.gameManager.thisLevelNumber == 41 ||
                    GameManager.gameManager.thisLevelNumber == 44 || GameManager.gameManager.thisLevelNumber == 47 || GameManager.gameManager.thisLevelNumber == 50)
                    this.name = "BMWi8_BluePrint";

                else if (GameManager.gameManager.thisLevelNumber == 42 || GameManager.gameManager.thisLevelNumber == 45)
                    this.name = "Mersedes_biome_BluePrint";

                else if (GameManager.gameManager.thisLevelNumber == 49)
                    this.name = "Lamborghini_egoista_BluePrint";
            }
            // The icon is created after renaming.
            this.GetComponent<bl_MiniMapItem>().CreateIcon();

            
        }
        // AIwin uses gm, so it needs this lookup by the object name "Game Manager" to succeed.
        if (GameObject.Find("Game Manager"))
        {
            gm = GameObject.Find("Game Manager").GetComponent<GameManager>();
        }
        else { Debug.LogError("Main Parker cannot find the Game Manager."); }
    }

    void ShowRevMark()
    {
        if (this.showReversePointer)
        {
            if (reversePoint != null)
            {

            }
        }
    }



    void Awake()
    {
        instance = this;
        // An Inspector-assigned cameraBtn marks this spot as one with a blinking button; Update
        // refills cameraBtn from UIManager if it later goes missing.
        if (cameraBtn != null)
            hadBlinkAnimation = true;

        if (transform.Find("CheckPoint") != null)
        {


            myCheckPoint = transform.Find("CheckPoint").gameObject;

        }
    }

    IEnumerator stopanim()
    {
        yield return new WaitForSeconds(5f);
        cameraBtn.GetComponent<Animator>().StopPlayback();
    }

    public void AIwin()
    {
        // Once the level has ended, an AI win no longer changes the game state.
        if (!GameManager.levelEnd)
            gm.currentGameState = GameManager.AllGameStates.GAMELOSE;
    }

    void Update()
    {
		// Searched for each frame until a VehicleControl exists.
		if(target==null)
			target=FindObjectOfType<VehicleControl>().transform;

        if (maskIconImageObject == null)
            maskIconImageObject = GameObject.Find("Mask Icons");

        if (_checkpoint)
        {
        }

        if (hadBlinkAnimation && cameraBtn == null && UIManager.ui != null)
        {
            cameraBtn = UIManager.ui.camButton2.gameObject;
        }
    }

    public void checkCargoCount()
    {
    }

    void OnDisable()
    {
        // Removes only the first child of "Mask Icons" each time a spot is disabled.
        if (maskIconImageObject != null && maskIconImageObject.transform.childCount != 0)
            Destroy(maskIconImageObject.transform.GetChild(0).gameObject);
            
    }
}
