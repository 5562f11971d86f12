using UnityEngine;

public class CarChanger : MonoBehaviour {

	public GameObject[] cars;
	// Use this for initialization
	void Start () {
		// Activates the car saved under the "Car" key, 0 when unset; the index must be within the
		// cars array.
		cars[PlayerPrefs.GetInt("Car",0)].SetActive(true);	
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
