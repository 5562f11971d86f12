/*
 * Shows pointingArrows and turns this object to face a given target for five seconds after each
 * EnablePointer call, then hides the arrows.
 */
using UnityEngine;
using System.Collections;

public class DisplayPointer : MonoBehaviour {

	public GameObject pointingArrows;
	Transform target;
	bool lookat;
	void Start () 
	{
		pointingArrows.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () 
	{
		// After the timer, target stays set but lookat is false, so turning stops.
		if(target!=null && lookat)
		this.transform.LookAt(target.transform.position);
	}

	public void EnablePointer(Transform obj)
	{
		pointingArrows.SetActive(true);
		target = obj;
		// Each call restarts the five-second timer.
		StopCoroutine("directToward");
		StartCoroutine("directToward");

	}
	IEnumerator directToward()
	{
		lookat = true;
		yield return new  WaitForSeconds(5f);
		lookat = false;
		pointingArrows.SetActive(false);
	}
}
