/*
 * Holds one car's showroom data and keeps its unlock flags and paint choice in PlayerPrefs, with
 * every key built from carName. Start runs first: it marks default cars unlocked, centres the
 * bonnet camera point, caches the camera and steering, and creates the horn and blinker
 * AudioSources only when a GameManager exists. Honk and the blinker methods depend on those
 * sources. Each frame, ChangeCamera acts only while this car is the GameManager's current car. It
 * resets the main camera's parent, near clip plane and field of view, and shows the body,
 * character and blinker group.
 */
using UnityEngine;

public class Cars : MonoBehaviour
{
    public string carName;
    public int carUnlockCost;
    public int health;
    public Renderer body;
    public Material[] myMaterials;
    public Material[] myDecalMaterials;
    /// <summary>
    /// Index of the body's material slot that SwitchColor replaces.
    /// </summary>
    public int myMaterialNumInOrder;
    public int myDecalMaterialNum;
    public Renderer leftDoor;
    public Renderer rightDoor;
    /// <summary>
    /// Material slot indices on the door renderers that SwitchColor repaints along with the body.
    /// </summary>
    public int leftDoorMaterilNum;
    public int rightDoorMaterialNum;
    public GameObject character;
    public Transform interiorPoint;
    public Transform interiorPoint2;
    [HideInInspector]
    public bool overrideCam;
    [HideInInspector]
    public bool overrideCam2;
    public Transform speedometer;
    public Transform tacometer;
    VehicleControl myCar;
    public allCamPos currentCamPos;
    CarCameras cam;
    public Transform steeringWheel;
    [HideInInspector]
    public Steering tempSteering;
    public float speedMultiplier = 2;
    public bool unlockedByDefualt = true;
    public float camFOV;
    AudioSource honk;
    AudioSource blinkerAudio;
    /// <summary>
    /// Field of view read from the main camera in Start; ChangeCamera restores it.
    /// </summary>
    float originalFov;
    public GameObject interior;
    void Start()
    {
        myCar = GetComponent<VehicleControl>();
        if (unlockedByDefualt)
        {
            // The setter also writes the key, so a default car is stored as unlocked on every
            // Start.
            isCarUnlocked = true;
        }
        if (interiorPoint2 != null)
        {
            // Zeroes only the local x, which centres the bonnet camera point across the car and
            // keeps its height and depth.
            interiorPoint2.localPosition = new Vector3(0, interiorPoint2.localPosition.y, interiorPoint2.localPosition.z);
        }
        // Logs three colour components saved per car; unsaved keys read as 0.
        print(PlayerPrefs.GetFloat("ColorCodeOf5thMat_red_" + carName) + " " + PlayerPrefs.GetFloat("ColorCodeOf5thMat_green_" + carName) + " " + PlayerPrefs.GetFloat("ColorCodeOf5thMat_blue_" + carName));
        cam = Camera.main.GetComponent<CarCameras>();
        // Update repeats this search every frame while no Steering is found.
        tempSteering = FindObjectOfType<Steering>();
        originalFov = Camera.main.fieldOfView;
        if (GameManager.gameManager != null)
        {
            // Added only when a GameManager exists, so Honk and the blinker methods need one at
            // Start.
            honk = gameObject.AddComponent<AudioSource>();
            honk.playOnAwake = false;
            honk.clip = AudioManager.aud.honkAudio;

            blinkerAudio = gameObject.AddComponent<AudioSource>();
        }
    }
    void Update()
    {
        if (tempSteering == null)
        {
            tempSteering = FindObjectOfType<Steering>();
        }
        ChangeCamera();
        UpdateGuages();
    }

    public void UpdateGuages()
    {
        if (UIManager.ui != null)
        {
        }
    }

    public enum allCamPos { interior, bonet, normal };

    public void ChangeCamera()
    {
        // Runs only with a GameManager and an enabled VehicleControl. Cars that are not the
        // GameManager's current car return at the next check.
        if (GameManager.gameManager != null && myCar.enabled)
        {
            if (GameManager.gameManager.myCar != myCar)
            {
                return;
            }
            // The interior and bonnet views apply only when their camera point is assigned; any
            // other value applies the same settings unconditionally.
            if (currentCamPos == allCamPos.interior)
            {
                if (interiorPoint != null)
                {
                    Camera.main.transform.parent = transform.parent;
                    cam.overrideCam = false;
                    Camera.main.nearClipPlane = 1;
                    Camera.main.fieldOfView = originalFov;
                    body.enabled = true;
                    if (character != null)
                        character.SetActive(true);
                    // Shows the parent of the first left blinker, which holds the blinker lights
                    // when the array is not empty.
                    if (myCar.leftBlinker.Length > 0)
                        if (myCar != null)
                            myCar.leftBlinker[0].transform.parent.gameObject.SetActive(true);
                }
            }
            else if (currentCamPos == allCamPos.bonet)
            {
                if (interiorPoint2 != null)
                {
                    Camera.main.transform.parent = transform.parent;
                    cam.overrideCam = false;
                    Camera.main.nearClipPlane = 1;
                    Camera.main.fieldOfView = originalFov;
                    body.enabled = true;
                    if (character != null)
                        character.SetActive(true);
                    if (myCar.leftBlinker.Length > 0)
                        if (myCar != null)
                            myCar.leftBlinker[0].transform.parent.gameObject.SetActive(true);
                }
            }
            else
            {
                Camera.main.transform.parent = transform.parent;
                cam.overrideCam = false;
                Camera.main.nearClipPlane = 1;
                Camera.main.fieldOfView = originalFov;
                body.enabled = true;
                if (character != null)
                    character.SetActive(true);
                if (myCar.leftBlinker.Length > 0)
                    myCar.leftBlinker[0].transform.parent.gameObject.SetActive(true);
            }
        }
    }

    public void Honk()
    {       
        honk.clip = AudioManager.aud.honkAudio;
        honk.PlayOneShot(AudioManager.aud.honkAudio);
    }

    public void StartBlinker()
    {
        blinkerAudio.clip = AudioManager.aud.blipAudio;
        // First blip after 0.5 s, then every 0.5 s. Two StartBlinker calls schedule two repeats,
        // and a single StopBlinker cancels both because it matches by method name.
        InvokeRepeating("PlayBlinkerAudio", 0.5f, 0.5f);
    }

    public void StopBlinker()
    {
        // Cancels by the string name, so renaming PlayBlinkerAudio breaks both this and
        // StartBlinker.
        CancelInvoke("PlayBlinkerAudio");
    }

    void PlayBlinkerAudio()
    {
        blinkerAudio.PlayOneShot(AudioManager.aud.blipAudio);
    }

    /// <summary>
    /// Paints the body (and the doors) with material colorIndex of myMaterials, in their colour slots, and
    /// stores the choice.
    /// </summary>
    public void SwitchColor(int colorIndex)
    {
        Paint(body, myMaterialNumInOrder, colorIndex);
        Paint(leftDoor, leftDoorMaterilNum, colorIndex);
        Paint(rightDoor, rightDoorMaterialNum, colorIndex);
        currentColor = colorIndex;
    }

    void Paint(Renderer part, int slot, int colorIndex)
    {
        if (part == null)
            return;
        // The materials getter returns an array, so the slot is changed there and the whole array
        // is assigned back.
        Material[] materials = part.materials;
        materials[slot] = myMaterials[colorIndex];
        part.materials = materials;
    }

    public int currentColor
    {
        // Defaults to colour 0 when nothing is saved for this car.
        get { return PlayerPrefs.GetInt(carName + "Color Number", 0); }
        set { PlayerPrefs.SetInt(carName + "Color Number", value);PlayerPrefs.Save(); }
    }

    public bool isCarUnlocked
    {
        get
        {
            // A cost of 0 makes the car unlocked whatever is stored; otherwise the stored value
            // must be exactly 1.
            if (carUnlockCost == 0)
            {
                return true;
            }
            else
            {
                return PlayerPrefs.GetInt(carName + "unlocked", 0) == 1;
            }
        }
        // Each setter saves at once, so a change survives a crash or quit.
        set { PlayerPrefs.SetInt(carName + "unlocked", value ? 1 : 0); PlayerPrefs.Save(); }
    }

    public bool isColor2Unlocked
    {
        get { return PlayerPrefs.GetInt(carName + "Color2 unlocked", 0) == 1; }
        set { PlayerPrefs.SetInt(carName + "Color2 unlocked", value ? 1 : 0); PlayerPrefs.Save(); }
    }
      public bool isColor3Unlocked
    {
        get { return PlayerPrefs.GetInt(carName + "Color3 unlocked", 0) == 1; }
        set { PlayerPrefs.SetInt(carName + "Color3 unlocked", value ? 1 : 0);PlayerPrefs.Save(); }
    }
    public bool isColor4Unlocked
    {
        get { return PlayerPrefs.GetInt(carName + "Color4 unlocked", 0) == 1; }
        set { PlayerPrefs.SetInt(carName + "Color4 unlocked", value ? 1 : 0); PlayerPrefs.Save(); }
    }
}

[System.Serializable]
public class Pallete
{
    public Texture myColor;
}
