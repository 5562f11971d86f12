using UnityEngine;

/// <summary>
/// Keeps the minimap camera over the player on x and z while holding its own height.
/// </summary>
public class Map : MonoBehaviour 
{
	public Transform playerMark;
	public Transform playerCam;
	Transform player;
	// Use this for initialization
	void Start () 
	{
		player = FindObjectOfType<VehicleControl>().transform;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(player!=null)
		{
			playerCam.transform.position = new Vector3(player.position.x,playerCam.transform.position.y, player.position.z);
			// Forces the marker flat to the map with 90 degrees pitch and zero roll, keeping its
			// yaw.
			playerMark.transform.eulerAngles = new Vector3(90, playerMark.transform.eulerAngles.y, 0);
		}
	}
}
