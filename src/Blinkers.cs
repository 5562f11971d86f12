/*
 * Drives one of a pair of on-screen turn-signal buttons for the player's car. StartBlinker is a
 * toggle. Turning on lights the button's child, shuts off the partner button, sets the car's
 * signal and schedules an automatic stop. Turning off reverses the button and the car state.
 * StopBlinker turns this side's car signal off, and is called both by the partner button and by
 * the timer.
 */
using UnityEngine;

public class Blinkers : MonoBehaviour
{
    public enum BlinkerType { Left, Right }
    public BlinkerType myType;
    [HideInInspector]
    public bool blinkerOn;
    public Blinkers otherBlinker;
    public GameObject myChild;

    void Start()
    {

    }
    public void StartBlinker()
    {
        GAHelper.LogEvent("Blinkers", "Tapped");
        VehicleControl car = GameManager.gameManager.myCar.GetComponent<VehicleControl>();
        print(car.name);
        Cars carObj = GameManager.gameManager.myCar.GetComponent<Cars>();

        // The child's visibility, not blinkerOn, is what decides whether this tap turns the signal
        // on or off.
        if (!myChild.activeSelf)
        {


            myChild.SetActive(true);

            otherBlinker.StopBlinker();
            // StopBlinker leaves blinkerOn untouched, so the partner's flag is cleared here.
            otherBlinker.blinkerOn = false;

            blinkerOn = true;

            // Automatic shut-off, restarted by each turn-on; a manual stop does not cancel it.
            CancelInvoke("StopBlinker");
            Invoke("StopBlinker", 7f);
            // Both sides also start the shared Cars blinker effect, so either one drives it.
            if (myType == BlinkerType.Right)
            {
                car.StartRightBlinker(true);
                carObj.StartBlinker();
            }
            else
            {
                if (myType == BlinkerType.Left)
                {
                    car.StartLeftBlinker(true);
                    carObj.StartBlinker();
                }
            }
        }
        else
        {
            myChild.SetActive(false);

            blinkerOn = false;
            if (myType == BlinkerType.Right)
            {
                car.StartRightBlinker(false);
                carObj.StopBlinker();

            }
            else
            {
                if (myType == BlinkerType.Left)
                {
                    car.StartLeftBlinker(false);
                    carObj.StopBlinker();

                }
            }
        }


    }

    public void StopBlinker()
    {
        VehicleControl car = GameManager.gameManager.myCar.GetComponent<VehicleControl>();
        // Hides the first child directly; blinkerOn is left as it is.
        transform.GetChild(0).gameObject.SetActive(false);
        Cars carObj = GameManager.gameManager.myCar.GetComponent<Cars>();

        if (myType == BlinkerType.Right)
        {
            carObj.StopBlinker();
            car.StartRightBlinker(false);
        }
        else
        {
            if (myType == BlinkerType.Left)
            {
                carObj.StopBlinker();
                car.StartLeftBlinker(false);

            }
        }

    }


    void UpdateBlinker()
    {

    }
}
