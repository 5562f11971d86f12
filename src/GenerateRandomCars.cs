/*
 * Replaces the car placed under this object with a random prefab from
 * ParkedCarsContainer.instance.allCars, parented here at zero local position and rotation; nothing
 * happens when myCar is unset.
 */
using UnityEngine;

public class GenerateRandomCars : MonoBehaviour {

	public GameObject myCar;

	// Use this for initialization
	void Start () {
		if (myCar != null ) {
			Destroy( myCar);
			myCar= (GameObject)Instantiate(ParkedCarsContainer.instance.allCars[UnityEngine.Random.Range(0,ParkedCarsContainer.instance.allCars.Length)],Vector3.zero,Quaternion.Euler(Vector3.zero));
			myCar.transform.parent=transform;
			myCar.transform.localPosition=Vector3.zero;
			myCar.transform.localEulerAngles=Vector3.zero;
		}
	}

}
