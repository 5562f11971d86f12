using UnityEngine;

/// <summary>
/// The player's car. The throttle accel (-1 to 1) comes from the driving buttons through UIManager:
/// forward speeds the car up, back brakes it and then reverses; the handbrake stops it. The car moves
/// along its forward axis at speed, which a slow zone scales by speedMultiplier. The blinker objects
/// of each side show while that side is on.
/// </summary>
public class VehicleControl : MonoBehaviour
{
	public float accel;
	public float speed;
	public int currentGear;
	public float speedMultiplier = 1;
	public float maxSpeed = 30;
	public float maxReverseSpeed = 8;
	public float acceleration = 10;
	public float brakeForce = 25;
	public GameObject[] leftBlinker = new GameObject[0];
	public GameObject[] rightBlinker = new GameObject[0];
	public bool isLeftBlinkerOn;
	public bool isRightBlinkerOn;
	bool handBrake;
	float engineSpeed;
	Rigidbody myRigidbody;

	void Start()
	{
		myRigidbody = GetComponent<Rigidbody>();
	}

	void Update()
	{
		float step = Time.deltaTime;
		if (handBrake)
			engineSpeed = Mathf.MoveTowards(engineSpeed, 0, brakeForce * 2 * step);
		else if (accel != 0)
			// Throttle against the motion brakes; with the motion it accelerates.
			engineSpeed += (engineSpeed * accel < 0 ? brakeForce : acceleration) * accel * step;
		else
			engineSpeed = Mathf.MoveTowards(engineSpeed, 0, acceleration * 0.2f * step);
		engineSpeed = Mathf.Clamp(engineSpeed, -maxReverseSpeed, maxSpeed);
		speed = engineSpeed * speedMultiplier;
		currentGear = speed > 0.1f ? 1 : speed < -0.1f ? -1 : 0;
		transform.position += transform.forward * speed * step;
		if (myRigidbody != null)
			myRigidbody.velocity = transform.forward * speed;
	}

	public void CarAccelForward(float amount)
	{
		accel = amount;
	}

	public void CarHandBrake(bool on)
	{
		handBrake = on;
	}

	public void StartLeftBlinker(bool on)
	{
		isLeftBlinkerOn = on;
		foreach (GameObject blinker in leftBlinker) blinker.SetActive(on);
	}

	public void StartRightBlinker(bool on)
	{
		isRightBlinkerOn = on;
		foreach (GameObject blinker in rightBlinker) blinker.SetActive(on);
	}
}
