/*
 * Pauses the tutorial drive when the car hits this checkpoint, moves the camera to a fixed
 * viewpoint and walks the player through two popups before restoring control. The collision
 * freezes the car and hides the HUD. The tunnel popup's button calls TunnelShowContinue, which
 * schedules the letter popup. That popup's button calls CollectLetterContinue, which restores the
 * HUD and points the player at the first parking spot.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TutorialCamePointCheck : MonoBehaviour
{
    private Rigidbody carRigidbody;

    public GameObject CheckPoint, compassArrow;
	public Transform mainCam, camPosToFix;
	public GameObject tunnelShowPopup, collectLetterPopup;
    public GameObject miniMap;
	public VehicleControl carControl;

    void Start()
    {
		// Overwrites any inspector value; the collision and final steps need a scene object named
		// MiniMapCircle with a Canvas on its second child.
		miniMap = GameObject.Find ("MiniMapCircle");
    }


    void OnCollisionEnter(Collision c)
    {
        if (c.gameObject.tag == "Car")
        {
  			if(carRigidbody==null)
				carRigidbody = c.gameObject.GetComponentInParent<Rigidbody>();
			carControl = c.gameObject.GetComponentInParent<VehicleControl>();
			// Camera follow is disabled so it does not fight the lerp in TurnCamera.
			Camera.main.GetComponent<CarCameras>().enabled = false;
			UIManager.ui.onScreenUIPanel.SetActive (false);

            GameManager.gameManager.explain = true;

			carControl.currentGear = 0;
			UIManager.ui.Accelerator (0);
			carControl.accel = 0;

            miniMap.transform.GetChild(1).GetComponent<Canvas>().enabled = false;

            StartCoroutine(TurnCamera());
            StartCoroutine(ShowTunnelContinuePopup());
		}
    }

	IEnumerator TurnCamera()
	{    
		float lerpProgress = 0;
		while(lerpProgress< 1)
		{
			// Progress reaches 1 after about two seconds. Each frame lerps from the current pose,
			// so the camera closes in faster than linear, and Lerp clamps t so the last frame
			// lands exactly on the target.
			lerpProgress += Time.deltaTime * 0.5f;
			mainCam.position = Vector3.Lerp (mainCam.position, camPosToFix.position, lerpProgress);
			mainCam.rotation = Quaternion.Lerp (mainCam.rotation, camPosToFix.rotation, lerpProgress);
			yield return null;
		}

		yield return null;
	}

    IEnumerator ShowTunnelContinuePopup()
    {
        yield return new WaitForSeconds(0.3f);
        tunnelShowPopup.SetActive(true);
    }

    public void TunnelShowContinue()
    {
		tunnelShowPopup.SetActive(false);


        Camera.main.GetComponent<CarCameras>().enabled = true;

        if (Steering.instance != null)
            Steering.instance.wheelAngle = 0;
        
        StartCoroutine(ShowLetterCollectPopup());
    }

	IEnumerator ShowLetterCollectPopup()
	{
		yield return new WaitForSeconds (1f);
		collectLetterPopup.SetActive (true);
	}

	public void CollectLetterContinue()
	{
		// Removing the collider stops this checkpoint from triggering again.
		Destroy (GetComponent<BoxCollider>());

        miniMap.transform.GetChild(1).GetComponent<Canvas>().enabled = true;

		UIManager.ui.onScreenUIPanel.SetActive (true);
		CheckPoint.SetActive (true);
		GameManager.gameManager.currentParkingspot = GameManager.gameManager.allParkings [0].gameObject;
		compassArrow.SetActive (true);
		collectLetterPopup.SetActive (false);
        if (Steering.instance != null)
            Steering.instance.wheelAngle = 0;

        GameManager.gameManager.explain = false;
    }
}
