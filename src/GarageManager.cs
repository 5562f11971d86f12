/*
 * Shows one car at a time in the garage. Start instantiates allCars[counter] (index 0 at first) at
 * this object's position and rotation. NextCar and PreviousCar move counter within 0 to
 * allCars.Length-1, destroying the shown copy before instantiating the new one, and do nothing at
 * either end. Awake publishes this component through the static garage field.
 */
using UnityEngine;

public class GarageManager : MonoBehaviour {
	public static GarageManager garage;
	public GameObject[] allCars;
	Cars[] allCarsScript;
	Cars currentCar;
	int counter;

	void Awake(){
		garage = this;
	}
	// Use this for initialization
	void Start () {
		allCarsScript=new Cars[allCars.Length];
		for (int i = 0; i < allCars.Length; i++) {
			allCarsScript[i]=allCars[i].GetComponent<Cars>();
		}
		GameObject newCar=  (GameObject)Instantiate(allCars[counter],transform.position,transform.rotation);
		currentCar=newCar.GetComponent<Cars>();
		newCar.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void NextCar()
	{
		if(counter<allCars.Length-1)
		{
			counter+=1;
			Destroy(currentCar.gameObject);
			GameObject newCar=  (GameObject)Instantiate(allCars[counter],transform.position,transform.rotation);
			currentCar=newCar.GetComponent<Cars>();
			newCar.SetActive(true);
		}
	}
	public void PreviousCar()
	{
		if(counter>0)
		{
			counter-=1;
			Destroy(currentCar.gameObject);
			GameObject newCar=  (GameObject)Instantiate(allCars[counter],transform.position,transform.rotation);
			currentCar=newCar.GetComponent<Cars>();
			newCar.SetActive(true);
		}
	}
}
