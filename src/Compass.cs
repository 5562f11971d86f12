/*
 * Turns an arrow toward the current parking target and copies its heading to a UI pointer. Start
 * fixes its local position and scale and hides it in free-drive mode. Each Update eases the yaw
 * toward the target with pitch and roll held at zero. When a distance Text is assigned, it also
 * measures the car-to-spot distance and blanks the shared distance label.
 */
using UnityEngine;
using UnityEngine.UI;

public class Compass : MonoBehaviour
{
    public Transform target;		// The object that the compass will  point to.
    private Vector3 t;				// temp variable to store the y-coordinate of the target (for the sake of the y-axis rotation).
    public CarCameras cam;
    public Text distance;
    float _distance;

    void Start()
    {
        transform.localPosition = new Vector3(0f, 0.47f, 1.885f);
        transform.localScale = Vector3.one * 1.5f;
        if(RALVENIXGameConstants.gameModePF == GameModePF.FREE_DRIVE)
        {
            gameObject.SetActive(false);
        }
    }

    void Update()
    {
      
        Transform parking = GameManager.gameManager.currentParkingspot.transform;
        // The checkpoint replaces the spot only off level 1, with Drive off, and when that spot's
        // MainParker found a "CheckPoint" child.
        if (GameManager.gameManager.thisLevelNumber != 1 && !GameManager.gameManager.Drive && GameManager.gameManager.currentParkingspot.GetComponent<MainParker>().myCheckPoint != null)
        {
            parking = GameManager.gameManager.currentParkingspot.GetComponent<MainParker>().myCheckPoint.transform;
        }

        Vector3 newPos = new Vector3(parking.position.x, parking.position.y + _distance/10, parking.position.z);

        Quaternion lastRotation = transform.rotation;
        transform.LookAt(newPos);
        Vector3 targetToLookAt = parking.position;
        // Flattening the target to the arrow's own height keeps the look rotation horizontal.
        targetToLookAt.y = transform.position.y;
        Quaternion targetRotation = Quaternion.LookRotation(targetToLookAt - transform.position);
        // With a factor of 5*deltaTime at 60 fps, the arrow covers about 0.083 of the remaining
        // angle per frame.
        transform.rotation = Quaternion.Slerp(lastRotation, targetRotation, 5 * Time.deltaTime);
        transform.localEulerAngles = new Vector3(0, transform.localEulerAngles.y, 0);
        // The UI pointer rotates about z by the negated yaw.
        DetectCity.instance.pointer.localEulerAngles = new Vector3(0, 0, -transform.localEulerAngles.y);
        if (distance!=null)
        {
            _distance = Vector3.Distance(GameManager.gameManager.myCar.transform.position, GameManager.gameManager.currentParkingspot.transform.position);
            if (UIManager.ui != null && UIManager.ui.distanceText != null)
                UIManager.ui.distanceText.text = string.Empty;
        }
    }
}
