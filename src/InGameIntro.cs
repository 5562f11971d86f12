/*
 * Shows a series of intro pages before a level, with a character portrait and name picked from the
 * current level number. Awake fills characterImages from Resources, and Start then chooses one of
 * those sprites by level. Each Continue call moves to the next page. After the last page it starts
 * the car camera, hides this intro and, unless the mode is blueprints driving, adds the HUD scene
 * on top of the level.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class InGameIntro : MonoBehaviour {

    public GameObject[] allPages;
    /// <summary>
    /// Index of the page being shown. It starts at 0, so the first Continue call shows page 1.
    /// </summary>
    private int pageCounter = 0;

    public Image characterImage;
    public Text levelIntroText;

    public Sprite[] characterImages;
    public string[] levelIntroTexts;
    public string[] levelIntroBluPrintsTexts;

    public GameObject miniMapObject;
    public Canvas minimapCanvas;

    public Text nameText;
    void Awake () {
        // The array length set in the inspector decides how many sprites are loaded. Slot a is
        // filled from "Characters/character_" plus (a + 1), so slot 2 comes from character_3.
        for (int a = 0; a < characterImages.Length; a++) {
            characterImages[a] = Instantiate (Resources.Load<Sprite> ("Characters/character_" + (a + 1)));
        }
    }
    // Start is called before the first frame update
    void Start () {

        // The level lists are checked in order and the first match wins. Level 35 is in both the
        // first and the third list, so it takes the first branch. A level that matches no list
        // keeps whatever sprite and name the scene already had.
        if (GameManager.gameManager.thisLevelNumber == 1 || GameManager.gameManager.thisLevelNumber == 2 || GameManager.gameManager.thisLevelNumber == 5 ||
            GameManager.gameManager.thisLevelNumber == 10 || GameManager.gameManager.thisLevelNumber == 18 || GameManager.gameManager.thisLevelNumber == 26 ||
            GameManager.gameManager.thisLevelNumber == 35 || GameManager.gameManager.thisLevelNumber == 44 ||
            GameManager.gameManager.thisLevelNumber == 56 || GameManager.gameManager.thisLevelNumber == 61 || GameManager.gameManager.thisLevelNumber == 64 ||
            GameManager.gameManager.thisLevelNumber == 68) {
            characterImage.sprite = characterImages[2];
            nameText.text = "BEXA";
        } else if (GameManager.gameManager.thisLevelNumber == 3 || GameManager.gameManager.thisLevelNumber == 4 || GameManager.gameManager.thisLevelNumber == 9 ||
            GameManager.gameManager.thisLevelNumber == 13 || GameManager.gameManager.thisLevelNumber == 16 || GameManager.gameManager.thisLevelNumber == 24 ||
            GameManager.gameManager.thisLevelNumber == 30 || GameManager.gameManager.thisLevelNumber == 36 ||
            GameManager.gameManager.thisLevelNumber == 46 || GameManager.gameManager.thisLevelNumber == 50 || GameManager.gameManager.thisLevelNumber == 55 ||
            GameManager.gameManager.thisLevelNumber == 70) {
            characterImage.sprite = characterImages[0];
            nameText.text = "KAZ";
        } else if (GameManager.gameManager.thisLevelNumber == 6 || GameManager.gameManager.thisLevelNumber == 8 || GameManager.gameManager.thisLevelNumber == 23 ||
            GameManager.gameManager.thisLevelNumber == 28 || GameManager.gameManager.thisLevelNumber == 35 || GameManager.gameManager.thisLevelNumber == 39 ||
            GameManager.gameManager.thisLevelNumber == 42 || GameManager.gameManager.thisLevelNumber == 45 ||
            GameManager.gameManager.thisLevelNumber == 49 || GameManager.gameManager.thisLevelNumber == 59 || GameManager.gameManager.thisLevelNumber == 66 ||
            GameManager.gameManager.thisLevelNumber == 69 || GameManager.gameManager.thisLevelNumber == 73) {
            characterImage.sprite = characterImages[1];
            nameText.text = "LEX";
        } else if (GameManager.gameManager.thisLevelNumber == 7 || GameManager.gameManager.thisLevelNumber == 21 || GameManager.gameManager.thisLevelNumber == 31 ||
            GameManager.gameManager.thisLevelNumber == 37 || GameManager.gameManager.thisLevelNumber == 40 ||
            GameManager.gameManager.thisLevelNumber == 47 || GameManager.gameManager.thisLevelNumber == 51 || GameManager.gameManager.thisLevelNumber == 53 ||
            GameManager.gameManager.thisLevelNumber == 58 || GameManager.gameManager.thisLevelNumber == 62 || GameManager.gameManager.thisLevelNumber == 65 ||
            GameManager.gameManager.thisLevelNumber == 72) {
            characterImage.sprite = characterImages[3];
            nameText.text = "IVY";
        } else if (GameManager.gameManager.thisLevelNumber == 11 || GameManager.gameManager.thisLevelNumber == 12 || GameManager.gameManager.thisLevelNumber == 14 ||
            GameManager.gameManager.thisLevelNumber == 15 || GameManager.gameManager.thisLevelNumber == 17 || GameManager.gameManager.thisLevelNumber == 19 ||
            GameManager.gameManager.thisLevelNumber == 20 || GameManager.gameManager.thisLevelNumber == 22 ||
            GameManager.gameManager.thisLevelNumber == 25 || GameManager.gameManager.thisLevelNumber == 27 || GameManager.gameManager.thisLevelNumber == 29 ||
            GameManager.gameManager.thisLevelNumber == 32 || GameManager.gameManager.thisLevelNumber == 34 || GameManager.gameManager.thisLevelNumber == 38 ||
            GameManager.gameManager.thisLevelNumber == 41 || GameManager.gameManager.thisLevelNumber == 43 ||
            GameManager.gameManager.thisLevelNumber == 48 || GameManager.gameManager.thisLevelNumber == 52 || GameManager.gameManager.thisLevelNumber == 54 ||
            GameManager.gameManager.thisLevelNumber == 57 || GameManager.gameManager.thisLevelNumber == 60 || GameManager.gameManager.thisLevelNumber == 67 ||
            GameManager.gameManager.thisLevelNumber == 71 || GameManager.gameManager.thisLevelNumber == 74 || GameManager.gameManager.thisLevelNumber == 75) {
            characterImage.sprite = characterImages[4];
            nameText.text = "IVY";
        }

        // Keeps the portrait's x position and sets its anchored y to 44 every time Start runs.
        characterImage.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (characterImage.GetComponent<RectTransform> ().anchoredPosition.x, 44);
    }

    public void Continue () {

        // The counter goes up before the loop, so the page at the new index is the one left
        // active. With three pages, the first two calls show pages 1 and 2. On the third call the
        // counter reaches 3, no page matches, every page is hidden and the finishing branch below
        // runs.
        pageCounter++;
        for (int i = 0; i < allPages.Length; i++) {
            allPages[i].SetActive (false);
            if (i == pageCounter) {
                allPages[i].SetActive (true);
            }
        }
        // Both values are reset on every call, so the ones that stay are those written by the
        // final Continue, just as driving starts.
        GameManager.gameManager.startTimer = Time.time;
        GameManager.gameManager.parkedSpots = 1;
        // Only exact equality with the page count ends the intro. This object is then deactivated,
        // which stops further Continue calls through it.
        if (pageCounter == allPages.Length) {
            // Requires the main camera to carry a CarCameras component.
            Camera.main.GetComponent<CarCameras> ().StartCam ();
            gameObject.SetActive (false);
            if (RALVENIXGameConstants.gameModePF != GameModePF.BLUEPRINTS_DRIVING) {
                // Additive mode keeps the level scene loaded and adds the HUD scene to it.
                SceneManager.LoadScene ("HUD", LoadSceneMode.Additive);
            }
        }
    }

}
