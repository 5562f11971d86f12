/*
 * A follow camera for the player's vehicle: it finds the vehicle, then each frame places itself
 * behind or in front of it at a damped height and yaw and a chosen distance, and aims at a point
 * above it. The vehicle class (car, SUV, truck) picks the distance, height and look offset for
 * each view. The view itself comes from the shared GameConstants.camCounter and from flags that
 * BackCam and NormalCam switch between third-person, side, far and reverse, and BackCam then tells
 * the vehicle's Cars component through ChangeCamera. StartCam begins a timed sequence: two seconds
 * later the camera turns from its 160° intro angle to behind the vehicle, and two seconds after
 * that the HUD and minimap canvas appear. RotateCamAround is a separate drifting view that jumps
 * to a random spot near the target every five seconds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The last instance to run Start is exposed through instance; the scene must hold a GameObject
/// named MiniMapCircle with a Canvas on its second child, and the target is found through its
/// VehicleControl component.
/// </summary>
public class CarCameras : MonoBehaviour
{
	public static CarCameras instance;

	/// <summary>
	/// In this class mycamera is only ever assigned Interior (InteriorCam) and SmoothLookAt
	/// (BackCam).
	/// </summary>
	public enum Cameras
	{
		SmoothLookAt,
		MouseOrbit,
		FixedTo,
		Map,
		Temp,
		Interior,
		Near,
		Interior2
	}

	public GameObject miniMapObject;
	public Canvas minimapCanvas;
	/// <summary>
	/// Chosen from the vehicle's name in Start and RefreshVehicle; Update uses it to choose the
	/// framing numbers.
	/// </summary>
	public enum CarType
	{
		CAR,
		SUV,
		TRUCK
	}

	/// <summary>
	/// Read only when canUseFrontCamera is true, where BackCam cycles back, reverse, front.
	/// </summary>
	public enum CameraPoses
	{
		back,
		reverse,
		front,
		near
	}

	public Cameras mycamera;

	/// <summary>
	/// The vehicle transform being followed; Update returns early until it is set.
	/// </summary>
	public Transform target;

	//The distance in the x-z plane to the target

	// the following variables are used by the script
	public float distance;
	private float xSpeed = 10f;
	private float ySpeed = 10f;

	private float yMaxLimit = 50f;
	[HideInInspector]
	public float distanceMin = 4f;
	[HideInInspector]
	public float distanceMax = 30f;
	private float mouseDamping = 10f;
	[HideInInspector]
	public bool isWaiting = true;
	private float waitTime = 1f;
	/// <summary>
	/// Added to the target's y to give the damped camera height, and also to the look point.
	/// </summary>
	public float height;
	/// <summary>
	/// Added to the target's yaw; 0 puts the camera behind the vehicle and 180 in front looking
	/// back, because Update offsets along the negative forward of that combined yaw.
	/// </summary>
	public float yawAngle;
	/// <summary>
	/// Used as a vertical offset in world units, not an angle: with height 1.3 and pitchAngle -0.5,
	/// Update aims 0.8 above the vehicle's pivot.
	/// </summary>
	public float pitchAngle;
	/// <summary>
	/// Multiplied by Time.deltaTime to give the LerpAngle fraction; a value of 3 at 60 fps closes
	/// 5% of the yaw gap each frame.
	/// </summary>
	public float rotationDamping;
	/// <summary>
	/// Same scheme as rotationDamping, applied to the camera's world y.
	/// </summary>
	public float heightDamping;
	[HideInInspector]
	public bool dampFixedCamera = false;
	[HideInInspector]
	public bool mouseOrbitFixedCamera = false;
	[HideInInspector]
	public bool driverView = false;
	private float yMinLimit;
	[HideInInspector]
	public float x = 0.0f;
	[HideInInspector]
	public float y = 0.0f;
	private float dampingTime = 1f;
	private float currentYawRotationAngle;
	private float wantedYawRotationAngle;

	private float currentHeight;
	private float wantedHeight;

	private float deltaPitchAngle;
	private Vector3 deltaMovement = Vector3.zero;

	private Vector3 lastPos = Vector3.zero;
	private Vector3 delta = Vector3.zero;

	private Vector3 deltaVelocity;
	private Vector3 velocity;
	private Vector3 oldVelocity;
	private Vector3 accel;
	private float centrifugalAccel;
	/// <summary>
	/// Level time of the last random jump in RotateCamAround; starting at 0, the first jump comes
	/// after five seconds.
	/// </summary>
	private float resetCam = 0;
	/// <summary>
	/// Destination RotateCamAround drifts toward; oldpos is where it jumped to.
	/// </summary>
	private Vector3 newpos;
	private Vector3 oldpos;

	/// <summary>
	/// Set when an object named free exists in the scene.
	/// </summary>
	private bool isFreeLevel = false;

	[HideInInspector]
	public Transform myTransform;

	[HideInInspector]
	public Transform mtarget;

	private Quaternion rotation;

	/// <summary>
	/// True means BackCam and NormalCam leave yawAngle at 0 (behind); false gives 180 (facing the
	/// vehicle).
	/// </summary>
	public bool isBackCam;

	public CameraPoses curPos;
	bool longVehicle;

	RaycastHit hit;
	float distanceTowall;
	public float wallDistanceOffset;
	public bool canUseFrontCamera;
	public bool reverthecam;
	public bool demoCam;

	[HideInInspector]
	public Rigidbody rigidbody;

	[HideInInspector]
	public Rigidbody targetRigidbody;

	public bool overrideCam;

    [HideInInspector]
    public bool allowMovement;

	float startTime;
	bool cameraReset;

    /// <summary>
    /// Selects the far framing for each vehicle type in Update.
    /// </summary>
    bool isFarCam;

    /// <summary>
    /// Side framing: for cars Update forces yawAngle to 30 every frame, overriding the 0 or 180
    /// chosen by BackCam.
    /// </summary>
    [HideInInspector]
    public bool isSideCam;

    /// <summary>
    /// Lowers the far-view height, to 1.5 for all three vehicle types.
    /// </summary>
    [HideInInspector]
    public bool moveCamDown;

    public bool enableAutocam;
    bool _backcam;


    float offset;
    bool isBigVehicle;

    CarType currentCarType;

    public bool startUpdatingCamera;
    bool startDamping;
    /// <summary>
    /// False until CamReady runs; while false, Update holds yawAngle at 160 with a low height for
    /// the intro shot.
    /// </summary>
    bool isCamReady;

    /// <summary>
    /// When true, Update stops rewriting the per-type framing, so distance, height and pitch set by
    /// NormalCam or BackCam stay in effect.
    /// </summary>
    public bool stopCameraUpdate;

    /// <summary>
    /// Toggled by NormalCam to alternate reverse and third-person views; BackCam clears it.
    /// </summary>
    [HideInInspector]
    public bool isForcedBackCam;

    /// <summary>
    /// Set by NormalCam so that the next BackCam restores the view for the current camCounter
    /// instead of advancing to the next one.
    /// </summary>
    bool saveFrontCamPos;
    // Use this for initialization
    public void Start()
	{
		// Vehicle names other than the five SUVs and the pickup fall through to CAR; isBigVehicle
		// is true for SUV and TRUCK.
		instance = this;
        if (RALVENIXGameConstants.CurrentCar == "GMC_Yukov" || RALVENIXGameConstants.CurrentCar == "Raptor" || RALVENIXGameConstants.CurrentCar == "Range_Rover" || RALVENIXGameConstants.CurrentCar == "Jeep_Wrangler_Rubicon" || RALVENIXGameConstants.CurrentCar == "Hummer_H3")
        {
            currentCarType = CarType.SUV;
        }
        else if (RALVENIXGameConstants.CurrentCar == "Chevrolet_Pick_Up")
        {
            currentCarType = CarType.TRUCK;
        }
        else
        {
            currentCarType = CarType.CAR;
        }
        isBigVehicle = currentCarType != CarType.CAR;

        isBackCam = true;
		distance = 6f; // middle
        UnityEngine.Camera.main.nearClipPlane = 1f;

		if (GameObject.Find("free") != null)
		{
		   isFreeLevel = true;
		}

		canUseFrontCamera = false;

		// Starts the camera in front of the vehicle (yaw 180) with the back flag off.
		if(reverthecam)  /// for back views only
		{
			yawAngle = 180f;
			isBackCam = false;

		}

		if (canUseFrontCamera) {
			curPos = CameraPoses.reverse;
		}

		// Outside time trial and multi-parking the target is taken at once; otherwise Update's own
		// check, which has no mode conditions, takes it on the first frame a VehicleControl
		// exists.
		if (GameManager.gameManager.isTimetrial == false && FindObjectOfType<VehicleControl> () != null && (GameManager.gameManager.multiParkingLevel == false)) {
		
		target = FindObjectOfType<VehicleControl>().transform;

			
			var angles = transform.localEulerAngles;
			x = angles.y;
			y = angles.x;

		    // A gravity-free Rigidbody with frozen rotation, so physics does not tip the camera.
		    gameObject.AddComponent<Rigidbody>();
		    rigidbody = GetComponent<Rigidbody>();
		    rigidbody.useGravity = false;

			if(rigidbody != null)
		    rigidbody.freezeRotation = true;
		
		}
		
		myTransform = transform;
		
		if (target != null && target.GetComponent<Rigidbody>() != null)
		{
		    targetRigidbody = target.GetComponent<Rigidbody>();
		}
		
		print("cam counter +++++++++++++++++++++++++++++++++++++++" + GameConstants.camCounter);
		// Restores the view saved in camCounter: 1 side (interior, override), 2 far (bonet), 3 and
		// 0 normal behind, 4 normal in front; any other value keeps the defaults.
		if (FindObjectOfType<Cars> () != null)
						{
						
				if (GameConstants.camCounter == 1) {
					
						FindObjectOfType<Cars> ().currentCamPos = Cars.allCamPos.interior;
						overrideCam = true;
						isBackCam = false;
                    isSideCam = true;
				} else if (GameConstants.camCounter == 2) {
						overrideCam = false;
						FindObjectOfType<Cars> ().currentCamPos = Cars.allCamPos.bonet;
						isFarCam = true;
					} else if (GameConstants.camCounter == 3) {
						
						
						FindObjectOfType<Cars> ().currentCamPos = Cars.allCamPos.normal;
						overrideCam = false;
						isBackCam = true;
					}
				else if (GameConstants.camCounter == 4){
					FindObjectOfType<Cars> ().currentCamPos = Cars.allCamPos.normal;
					overrideCam = false;
					isBackCam = false;
				}
				else if (GameConstants.camCounter == 0){
				FindObjectOfType<Cars> ().currentCamPos = Cars.allCamPos.normal;
				overrideCam = false;
				isBackCam = true;
				}
				

				
		}

        // The minimap canvas stays hidden until EnableHUD turns it back on.
        miniMapObject = GameObject.Find("MiniMapCircle");
        miniMapObject.transform.GetChild(1).GetComponent<Canvas>().enabled = false;
        miniMapObject.transform.GetChild(1).GetComponent<Canvas>().worldCamera = null;
	
	}


    /// <summary>
    /// Timing chain: CamReady after 2 s, then EnableHUD 2 s later, so the HUD appears 4 s after
    /// this call.
    /// </summary>
    public void StartCam()
    {
        Invoke("CamReady", 2);
    }

    void CamReady()
    {
        isCamReady = true;
        Invoke("EnableHUD", 2);
        // With isCamReady set, Update no longer forces 160, so the camera swings behind the
        // vehicle at rotationDamping.
        yawAngle = 0;
    }

    void EnableHUD()
    {
        // Shows the HUD, marks the camera start for GameManager, and re-enables the minimap
        // canvas; levels 1 and 2 also get a hint popup.
        HUDManager.hudElementsShowEvent.Invoke();

        GameManager.gameManager.camStart = true;
        miniMapObject.transform.GetChild(1).GetComponent<Canvas>().enabled = true;
        miniMapObject.transform.GetChild(1).GetComponent<Canvas>().worldCamera = null;
        if (GameManager.gameManager.thisLevelNumber == 1)
        {
            StartCoroutine(UIManager.ui.ShowMissedPopup("Follow the mini map on your left to move ahead!", 0));
        }

        if (GameManager.gameManager.thisLevelNumber == 2)
        {
            StartCoroutine(UIManager.ui.ShowMissedPopup("Keep an eye on the timer below!", 0));
        }
    }

    /// <summary>
    /// Shows the popup after a four-second delay.
    /// </summary>
    IEnumerator ShowTutorialTexts(string message)
    {
        yield return new WaitForSeconds(4);
        StartCoroutine(UIManager.ui.ShowMissedPopup(message, 0));
    }

    /// <summary>
    /// Same name-to-type mapping as Start, but read from GameManager's current car; call it after
    /// the vehicle changes so Update's framing matches the new body.
    /// </summary>
    public void RefreshVehicle()
    {
        if (GameManager.gameManager.myCar.name == "GMC_Yukov" || GameManager.gameManager.myCar.name == "Raptor" || GameManager.gameManager.myCar.name == "Range_Rover" || GameManager.gameManager.myCar.name == "Jeep_Wrangler_Rubicon" || GameManager.gameManager.myCar.name == "Hummer_H3")
        {
            currentCarType = CarType.SUV;
        }
        else if (GameManager.gameManager.myCar.name == "Chevrolet_Pick_Up")
        {
            currentCarType = CarType.TRUCK;
        }
        else
        {
            currentCarType = CarType.CAR;
        }
        isBigVehicle = currentCarType != CarType.CAR;


    }

	void Update ()
	{
		// Late target pickup; repeats Start's setup and camCounter mapping, and here a Cars object
		// must exist, since FindObjectOfType<Cars>() is used without a check.
		if (FindObjectOfType<VehicleControl> () != null && target == null) {

			target = FindObjectOfType<VehicleControl> ().transform;
			var angles = transform.localEulerAngles;
			x = angles.y;
			y = angles.x;

		    gameObject.AddComponent<Rigidbody>();
		    rigidbody = GetComponent<Rigidbody>();
		    rigidbody.useGravity = false;
            if(rigidbody != null)
		    rigidbody.freezeRotation = true;
		    myTransform = transform;
		    if (target.GetComponent<Rigidbody>() != null)
		    {
		        targetRigidbody = target.GetComponent<Rigidbody>();
		    }
			
			
						if (GameConstants.camCounter == 1) {
						FindObjectOfType<Cars> ().currentCamPos = Cars.allCamPos.interior;
						overrideCam = true;
						isBackCam = false;
                    isSideCam = true;
					} else if (GameConstants.camCounter == 2) {
						overrideCam = false;
						FindObjectOfType<Cars> ().currentCamPos = Cars.allCamPos.bonet;
						isFarCam = true;

					} else if (GameConstants.camCounter == 3) {


						FindObjectOfType<Cars> ().currentCamPos = Cars.allCamPos.normal;
						overrideCam = false;
						isBackCam = true;
					}
					else if (GameConstants.camCounter == 4){
						FindObjectOfType<Cars> ().currentCamPos = Cars.allCamPos.normal;
						overrideCam = false;
						isBackCam = false;
					}
					else if (GameConstants.camCounter == 0){
						FindObjectOfType<Cars> ().currentCamPos = Cars.allCamPos.normal;
						overrideCam = false;
						isBackCam = true;
				}
		}
		if (target == null)
			return;


        // calculate the current rotation angles
        wantedYawRotationAngle = target.eulerAngles.y + yawAngle ;
		// LerpAngle takes the shorter way around, so going from 350° to 10° turns 20°, not 340°.
		currentYawRotationAngle = myTransform.eulerAngles.y;

		wantedHeight = target.position.y + height;
		currentHeight = myTransform.position.y;

		// Damp the rotation around the y-axis
		currentYawRotationAngle = Mathf.LerpAngle(currentYawRotationAngle, wantedYawRotationAngle, rotationDamping * Time.deltaTime);
 
		// Damp the height
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

		// Convert the angle into a rotation
		var currentRotation = Quaternion.Euler(0, currentYawRotationAngle, 0);
		// The camera starts at the target each frame and is pushed back and raised further down.
		myTransform.position = target.position;

        // While updates run, distance, height and pitch are rewritten every frame; only yawAngle
        // set by other methods survives, except in side view and before CamReady.
        if (!stopCameraUpdate)
        {
            bool isCutScene = false;
            if (!isCutScene)
            {
                // Each branch starts an easing coroutine and then assigns distance directly; the
                // coroutine's first step runs synchronously, so the position computed in this call
                // uses the assigned value, for example 6.3 for a normal car.
                if(currentCarType == CarType.CAR)
                {
                    if (!isFarCam)
                    {
                        if (isSideCam)
                        {
                            StartCoroutine(LerpDistance(0.67f, 5f));
                            pitchAngle = -0.5f;
                            yawAngle = 30f;
                            distance = 6.5f;
                        }
                        else
                        {
                            StartCoroutine(LerpDistance(0.67f, 5.5f));
                            pitchAngle = -0.5f;
                            height = 1.3f;
                            distance = 6.3f;
                        }
                       
                    }
                    else
                    {
                        StartCoroutine(LerpDistance(0.4f, 10f));
                        pitchAngle = -3f; //far
                        height = 3f;
                        if (moveCamDown)
                        {
                            height = 1.5f;
                        }
                        distance = 9f;
                    }
                    
                }
                else if (currentCarType == CarType.SUV)
                {
                    if(!isFarCam)
                    {
                        StartCoroutine(LerpDistance(0.67f, 6.5f));
                        pitchAngle = -1.6f;
                        height = 2.5f;
                        distance = 6.5f;
                    }
                    else
                    {
                        StartCoroutine(LerpDistance(0.67f, 10f));
                        pitchAngle = -3.5f;
                        height = 5f;
                        if (moveCamDown)
                        {
                            height = 1.5f;
                        }
                        distance = 10f;
                    }
                    
                }
                else if (currentCarType == CarType.TRUCK)
                {
                    if(!isFarCam)
                    {
                        StartCoroutine(LerpDistance(0.67f, 8.7f));
                        pitchAngle = -2.8f;
                        height = 4f;
                        distance = 8f;
                    }
                    else
                    {
                        StartCoroutine(LerpDistance(0.67f, 16f));
                        pitchAngle = -3.7f; //far
                        height = 5f;
                        if (moveCamDown)
                        {
                            height = 1.5f;
                        }
                        distance = 12.3f;
                    }
                    
                }
                else
                {
                    if(!isFarCam)
                    {
                        StartCoroutine(LerpDistance(0.67f, 12.3f));
                        pitchAngle = -4f;
                        height = 5f;
                        distance = 12.5f;
                    }
                    else
                    {
                        StartCoroutine(LerpDistance(0.67f, 20f));
                        pitchAngle = -7.7f; //far
                        height = 7f;
                        if (moveCamDown)
                        {
                            height = 3.5f;
                        }
                            
                        distance = 17f;
                    }
                    
                }

                // Intro framing until CamReady: yaw 160 and a low camera, with a taller setting
                // for SUVs and trucks.
                if (!isCamReady)
                {
                    yawAngle = 160;
                    if (!isBigVehicle)
                    {
                        height = 1.5f;
                        pitchAngle = -1.3f;
                    }
                    else
                    {
                        height = 2.5f;
                        pitchAngle = -2.3f;
                    }
                }
            }
            else
            {
                StartCoroutine(LerpDistance(0.67f, 4f));
                StartCoroutine(LerpHeight(0.67f, 0.4f));

                pitchAngle = 0f;
                
            }
        }
		else if(isBackCam)
		{
			pitchAngle = -0.5f;
			height = 1.3f;
			if(longVehicle)
			{
				height = 4.43f;
				pitchAngle = -5.11f;
			}

		}


		// Example: a target at the origin facing +z, yawAngle 0 and distance 6.3 puts the camera
		// at (0, currentHeight, -6.3); with yawAngle 180 it goes to (0, currentHeight, 6.3).
		myTransform.position -= currentRotation * Vector3.forward * distance;
		myTransform.position = new Vector3(myTransform.position.x, currentHeight, myTransform.position.z);
		// Aims at target y + height + pitchAngle, not at the pivot, so the vehicle sits lower in
		// the frame.
		myTransform.LookAt(new Vector3(target.position.x, target.position.y + height + pitchAngle, target.position.z));

	}


    /// <summary>
    /// Step size is a tenth of |from - to|, but the loop moves the current height, not from, and
    /// stops after first passing to. For (0.67, 0.4) with height 1.3 the step is 0.027: 34 steps of
    /// 0.025 s end at about 0.382. If height is already past to, or to equals from, nothing
    /// changes.
    /// </summary>
    public IEnumerator LerpHeight(float from, float to)
    {
        float difference = Mathf.Abs(from - to);
        float step = difference / 10;

        if (to > from)
        {
            while (height < to)
            {
                height += step;
                yield return new WaitForSeconds(0.025f);
            }
        }
        else if (to < from)
        {
            while (height > to)
            {
                height -= step;
                yield return new WaitForSeconds(0.025f);
            }
        }
       
    }

    /// <summary>
    /// Same as LerpHeight for distance, at 0.1 s per step; (0.67, 5.5) gives steps of 0.483, about
    /// one second to go from 0.67 to 5.5.
    /// </summary>
    public IEnumerator LerpDistance(float from, float to)
    {
        float difference = Mathf.Abs(from - to);
        float step = difference / 10;

        if (to > from)
        {
            while (distance < to)
            {
                distance += step;
                yield return new WaitForSeconds(0.1f);
            }
        }
        else if (to < from)
        {
            while (distance > to)
            {
                distance -= step;
                yield return new WaitForSeconds(0.1f);
            }
        }
    }

    /// <summary>
    /// Same scheme for pitchAngle at 0.025 s per step.
    /// </summary>
    public IEnumerator LerpPitch(float from, float to)
    {
        float difference = Mathf.Abs(from - to);
        float step = difference / 10;

        if (to > from)
        {
            while (pitchAngle < to)
            {
                pitchAngle += step;
                yield return new WaitForSeconds(0.025f);
            }
        }
        else if (to < from)
        {
            while (pitchAngle > to)
            {
                pitchAngle -= step;
                yield return new WaitForSeconds(0.025f);
            }
        }
    }


    /// <summary>
    /// Three phases by level time: up to 2 s it only looks at the target; from 2 to 5 s it turns
    /// slowly toward the target while drifting; after 5 s it locks onto the target and drifts. The
    /// drift factor 0.05 × deltaTime is tiny, about 0.0008 of the gap per frame at 60 fps.
    /// </summary>
    public void RotateCamAround()
	{
		if (Time.timeSinceLevelLoad <= 2)
			transform.LookAt(target);

		if (Time.timeSinceLevelLoad > 5)
		{
			transform.LookAt(target);
			transform.position = Vector3.Lerp(transform.position, newpos, 0.05f * Time.deltaTime);
		}
		else if (Time.timeSinceLevelLoad > 2)
		{


			Quaternion rotation = Quaternion.LookRotation(target.position - transform.position);
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 0.5f);
			transform.position = Vector3.Lerp(transform.position, newpos, 0.05f * Time.deltaTime);
		}

		if (Time.timeSinceLevelLoad > resetCam + 5)
		{
			// Integer Random.Range excludes its maximum, so the jump lands -7 to 6 units from the
			// target on x and z and 2 to 4 up, and the destination is 1 to 4 up.
			oldpos = new Vector3(target.position.x + UnityEngine.Random.Range(-7, 7), target.position.y + UnityEngine.Random.Range(2, 5), target.position.z + UnityEngine.Random.Range(-7, 7));
			transform.position = oldpos;
			newpos = new Vector3(target.position.x + UnityEngine.Random.Range(-7, 7), target.position.y + UnityEngine.Random.Range(1, 5), target.position.z + UnityEngine.Random.Range(-7, 7));
			resetCam = Time.timeSinceLevelLoad;


		}

	}

	/// <summary>
	/// Wraps once by 360 and then clamps: -370 with limits -20..80 becomes -10 and stays there.
	/// </summary>
	static float ClampAngle (float angle, float min, float max)
	{
		if (angle < -360)
			angle += 360;
		if (angle > 360)
			angle -= 360;
		return Mathf.Clamp (angle, min, max);
	}

	/// <summary>
	/// Alternates on each call: the first call gives the reverse view (isBackCam false), the next
	/// gives third person. It also sets saveFrontCamPos so that the following BackCam restores
	/// instead of advancing.
	/// </summary>
	public void NormalCam ()
	{
        saveFrontCamPos = true;
		GameManager.gameManager.myCar.GetComponent<Cars> ().currentCamPos = Cars.allCamPos.normal;
		overrideCam = false;


					if(!isForcedBackCam)
					{
					    isForcedBackCam = true;
						GAHelper.LogEvent("Reverse View", "Tapped");
						isBackCam=false;
					}
			else
					{
						GAHelper.LogEvent("Third Person View", "Tapped");
						isForcedBackCam = false;
						isBackCam=true;
					}
        print("cam state " + GameConstants.camCounter);
	
		// Behind gives yaw 0; otherwise yaw is 180, and when stopCameraUpdate is on the framing is
		// also set here, since Update will not set it.
		if (isBackCam)
		   yawAngle=0f;
      else if(stopCameraUpdate)
			{
            
				yawAngle = 180f;

                // City_test, Snow and Rain use a farther reverse distance (7) than other modes
                // (5); height ends at 1.8 and pitchAngle at -0.5 after the last assignment.
                if (GameConstants.constants.currentMode == GameConstants.Modes.City_test || GameConstants.constants.currentMode == GameConstants.Modes.Snow || GameConstants.constants.currentMode == GameConstants.Modes.Rain)
                {
                    StartCoroutine(LerpDistance(0.67f, 7f));
                    pitchAngle = 0f;
                }
                else
                {
                    StartCoroutine(LerpDistance(0.67f, 5f));
                    pitchAngle = -1.5f;
                }

                height = 1.8f;



                pitchAngle = -0.5f;
			}
			else
				yawAngle=180f;
			
	}

	/// <summary>
	/// Requires target to hold a Cars component; car is used without a null check in the
	/// non-front-camera path.
	/// </summary>
	public void BackCam ()
	{
        isFarCam = false;
        isSideCam = false;
        Cars car = target.GetComponent<Cars>();
			if (mycamera == Cameras.Interior) {
				mycamera=Cameras.SmoothLookAt;
			}

			// Front-camera cycle back → reverse → front → back; only the front pose parents the
			// camera to the scene object named Front view.
			if (canUseFrontCamera)
			{
				if (curPos == CameraPoses.back)
				{
					Debug.Log("is came");
					isBackCam = true;
					curPos = CameraPoses.reverse;
					transform.parent = null;
				}
				else if (curPos == CameraPoses.reverse)
				{

					GameObject frontView = GameObject.Find("Front view");
					transform.parent = frontView.transform;
					transform.position = frontView.transform.position;
					transform.localRotation = frontView.transform.localRotation;
					curPos = CameraPoses.front;

				}
				else
				{
					curPos = CameraPoses.back;

					isBackCam = false;
					transform.parent = null;
				}
			}
			else
			{
            isForcedBackCam = false;

				// With an interior point present, a pending saveFrontCamPos restores the view for
				// camCounter 0, 1 or 2 without changing it; otherwise the cycle advances 0 → 1
				// (side), 1 → 2 (far), 2 → 0 (third person).
				if (car.interiorPoint != null)
				{
                if (saveFrontCamPos)
                {
                    saveFrontCamPos = false;

                    if (GameConstants.camCounter == 1)
                    {


                        car.currentCamPos = Cars.allCamPos.interior;
                        overrideCam = true;
                        isBackCam = false;
                        isSideCam = true;
                        GAHelper.LogEvent("Side View", "Tapped");

                    }
                    else if (GameConstants.camCounter == 2)
                    {
                        overrideCam = false;
                        car.currentCamPos = Cars.allCamPos.bonet;
                        isFarCam = true;
                        GAHelper.LogEvent("Far View", "Tapped");

                    }
                    else if (GameConstants.camCounter == 0)
                    {
                        car.currentCamPos = Cars.allCamPos.normal;
                        overrideCam = false;
                        isBackCam = true;
                        GAHelper.LogEvent("Third Person View", "Tapped");
                    }
                }
                else if (GameConstants.camCounter == 0)
                    {
						car.currentCamPos = Cars.allCamPos.interior;
                    GameConstants.camCounter = 1;
                    isSideCam = true;
                    GAHelper.LogEvent("side View", "Tapped");
                    overrideCam = false;
						isBackCam = true;

						if (FindObjectOfType<Cars> ().interiorPoint == null) {
	
							FindObjectOfType<Cars> ().currentCamPos = Cars.allCamPos.normal;
							overrideCam = false;
							isBackCam = true;
                        isFarCam = false;
                            GameConstants.camCounter = 1;

						}
					}					
					else if (GameConstants.camCounter == 1)
					{
						car.currentCamPos = Cars.allCamPos.bonet;
                    GameConstants.camCounter = 2;
                    isFarCam = true;
                    GAHelper.LogEvent("Far View", "Tapped");
                    overrideCam = false;
						isBackCam = true;

						if (car.interiorPoint == null) {
	
							FindObjectOfType<Cars> ().currentCamPos = Cars.allCamPos.normal;
							overrideCam = false;
							isBackCam = true;
						isSideCam = false;
                            GameConstants.camCounter = 2;

						}

					}
					else if (GameConstants.camCounter == 2)
					{
						car.currentCamPos = Cars.allCamPos.normal;
						overrideCam = false;
						isBackCam = true;
                    isFarCam = false;
                    isSideCam = false;
                    GAHelper.LogEvent("Third Person View", "Tapped");
                    GameConstants.camCounter = 0;
						if (car.interiorPoint == null) {

							car.currentCamPos = Cars.allCamPos.bonet;
							overrideCam = false;
							isBackCam = false;
							GameConstants.camCounter = 0;

						}

					}

					}
					 
         }
        // Same yaw and framing rule as at the end of NormalCam.
        if (isBackCam)
            yawAngle = 0f;
        else if (stopCameraUpdate)
        {
           
                yawAngle = 180f;
                if (GameConstants.constants.currentMode == GameConstants.Modes.City_test || GameConstants.constants.currentMode == GameConstants.Modes.Snow || GameConstants.constants.currentMode == GameConstants.Modes.Rain)
                {
                    StartCoroutine(LerpDistance(0.67f, 7f));
                    pitchAngle = 0f;
                }
                else
                {
                    StartCoroutine(LerpDistance(0.67f, 5f));
                    pitchAngle = -1.5f;
                }

                height = 1.8f;
  
            pitchAngle = -0.5f;
		}
		else
			yawAngle=180f;
		
			

				// Tells the vehicle's Cars component to apply the currentCamPos chosen above.
				GameManager.gameManager.myCar.GetComponent<Cars> ().ChangeCamera ();

       
	}


	/// <summary>
	/// Forces the Animator straight into its Empty state.
	/// </summary>
	public void stopAnim(GameObject obj)
	{
		obj.GetComponent<Animator>().Play("Empty");
	}
	/// <summary>
	/// Parents the camera to the target at a fixed local pose for the interior view; BackCam
	/// switches mycamera back to SmoothLookAt.
	/// </summary>
	public void InteriorCam()
	{
		
			transform.parent = target.transform;
			mycamera = Cameras.Interior;
			transform.localPosition = new Vector3 (-0.299f, 0.5655f, -0.199f);
			transform.localEulerAngles = new Vector3 (-1.081f, 0, 0);
	}
}
