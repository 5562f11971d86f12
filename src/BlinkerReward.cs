/*
 * Tracks which turn signal the player's car uses while it is inside a trigger zone. On the car's
 * first entry the zone stores the car and marks itself active, and the first time ever it also
 * shows a blinker notification. While the car stays, the zone records its blinker, and the stored
 * car's exit clears it.
 */
using UnityEngine;

public class BlinkerReward : MonoBehaviour {

    [HideInInspector]
    public VehicleControl myCar = null;
    public bool rightBlinkerStarted, leftBlinkerStarted,isActive;

    /// <summary>
    /// Kept in player prefs across sessions, and the setter saves at once, so the notification
    /// shows only while the stored value is false.
    /// </summary>
    public static bool blinkerTutorialComplete
    {
        get
        {
            return PlayerPrefsX.GetBool("blinkerTutorialComplete", false);
        }
        set
        {
            PlayerPrefsX.SetBool("blinkerTutorialComplete", value);
            PlayerPrefs.Save();
        }
    }

    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnTriggerEnter(Collider col)
    {
        if (myCar == null && col.gameObject.tag == "Car")
        {
            if (blinkerTutorialComplete==false)
            {
                UIManager.ui.ShowBlinkersNotification();
                blinkerTutorialComplete = true;
            }
            // The VehicleControl sits two transform levels above the collider tagged Car.
            myCar = col.transform.parent.parent.GetComponent<VehicleControl>();
            isActive = true;
        }
    }
    void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag == "Car" && myCar != null)
        {
            // Left wins if both are on; if neither is on, the last recorded direction stays set.
            if (myCar.isLeftBlinkerOn)
            {
                leftBlinkerStarted = true;
                rightBlinkerStarted = false;
            }
            else if (myCar.isRightBlinkerOn)
            {
                leftBlinkerStarted = false;
                rightBlinkerStarted = true;
            }
        }
    }
    void OnTriggerExit(Collider col)
    {
        // Only the recorded car's exit clears it; another car leaving first keeps it.
        if (col.gameObject.tag == "Car" && col.transform.parent.parent.GetComponent<VehicleControl>() == myCar)
        {
            myCar = null;
            isActive = false;

        }
    }
}
