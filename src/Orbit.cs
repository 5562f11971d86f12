/*
 * Orbits the camera around the object tagged "Car" while the left mouse button is held. Mouse
 * movement turns yaw and pitch, and a raycast pulls the camera in front of anything between it and
 * the car.
 */
using UnityEngine;

public class Orbit : MonoBehaviour
{

	public Camera mainCamera;
	public Transform player;
	public float distance = 5.0f;
	public float xSpeed = 120.0f;
	public float ySpeed = 120.0f;

	public float distanceMin = .5f; // near side camera distance
	public float distanceMax = 15f;

	float x = 0.0f;
	float y = 0.0f;

	bool click;
	float curDist;

	void Start()
	{
		var angles = transform.eulerAngles;
		x = angles.y;
		y = angles.x;
		mainCamera = Camera.main;
	}

	void LateUpdate()
	{
		if (player == null)
		{
			// Finds the car on the first frame it is missing and skips positioning until the next
			// frame.
			player = GameObject.FindGameObjectWithTag("Car").transform;
			return;
		}
		// Left click
		if (Input.GetMouseButton(0))
		{
			// Yaw scales with distance: at 5 units and xSpeed 120, one axis unit turns 12 degrees.
			x += Input.GetAxis("Mouse X") * xSpeed * distance * 0.02f;
			y -= Input.GetAxis("Mouse Y") * ySpeed * 0.02f;

			Quaternion rotation = Quaternion.Euler(y, x, 0);
			Vector3 direction = new Vector3(0f, 0f, -distance);
			Vector3 position = rotation * direction + player.position;

			transform.rotation = rotation;
			transform.position = position;
			float rotationX = transform.eulerAngles.x;

			if (Input.GetMouseButton(1))
			{
				//Right button
				player.eulerAngles = new Vector3(mainCamera.transform.eulerAngles.x + rotationX, transform.eulerAngles.y, transform.eulerAngles.z);
			}
			// Mouse wheel
			if (Input.GetMouseButtonDown(2))
			{
				if (!click)
				{
					click = true;
					curDist = distance;
					// Sets distance to -1, putting the camera 1 unit in front of the car; a second
					// middle click restores the saved distance.
					distance = distance - distance - 1;
				}
				else
				{
					distance = curDist;
					click = false;
				}
			}
		}
		/*Raycasting for obstruction*/
		RaycastHit hit;
		// A negative distance is made positive so the ray still has a valid length.
		if (Physics.Raycast(player.position, (transform.position - player.position).normalized, out hit, (distance <= 0f) ? -distance : distance))
		{
			transform.position = hit.point;
		}
	}
}
