/*
 * Lowers and pulls in the main camera's CarCameras rig while this object is inside
 * "Obstacle"-tagged triggers, and restores it after leaving the last one. Start sets fixed normal
 * and ducked values for distance, height and pitch, then after 0.05 s eases all three from their
 * current values to normal. Entering or exiting snaps the distance and restarts the height and
 * pitch eases. Their handles are kept so that a new ease can stop the old one.
 */
using UnityEngine;
using System.Collections;

public class CameraDuck : MonoBehaviour 
{
	CarCameras cam;
	
	int obstructors; //obstructors we are currently under
	
	float duckDistance;
	float duckHeight;
	float duckPitch;
	
	float normDistance;
	float normHeight;
	float normPitch;

	/// <summary>
	/// Limits ducking to once per 1.5 s. The obstacle count still rises during that time, and
	/// OnTriggerExit can still restore the camera meanwhile.
	/// </summary>
	bool canChangeCam = true;

	IEnumerator heightLerp, pitchLerp;
	
	public void Start()
	{
		cam = Camera.main.GetComponent<CarCameras>();
		normDistance = 13.33f;
		normHeight = 6.5f;
		normPitch = -4.93f;
		
		duckDistance = 6;
		duckHeight = 2.5f;
		duckPitch = -1.0f;

		StartCoroutine(OnStart());
	}

	IEnumerator OnStart()
	{
		yield return new WaitForSeconds(.05f);
		StartCoroutine(LerpDistance(cam.distance, normDistance));
		StartCoroutine(LerpHeight(cam.height, normHeight));
		StartCoroutine(LerpPitch(cam.pitchAngle, normPitch));
	}

	void OnEnable()
	{
		// On first enable Start has not set cam yet and starts the lerps itself.
		if (cam != null)
			StartCoroutine(OnStart());
	}
	
	IEnumerator OnTriggerEnter(Collider c)
	{
		if(c.gameObject.tag == "Obstacle")
		{
			obstructors++;
		
			if(canChangeCam)
			{
				canChangeCam=false;
				cam.distance = duckDistance;
				// The running lerps are stopped by their routine, so they do not fight the new ones.
				if (heightLerp != null) StopCoroutine(heightLerp);
				if (pitchLerp != null) StopCoroutine(pitchLerp);
				StartCoroutine(heightLerp = LerpHeight(cam.height, duckHeight));
				StartCoroutine(pitchLerp = LerpPitch(cam.pitchAngle, duckPitch));
				
				yield return new WaitForSeconds(1.5f);
				
					canChangeCam=true;
			}
		}
	}
	
	void OnTriggerExit(Collider c)
	{
		if(c.gameObject.tag == "Obstacle")
		{
			// The count never drops below zero, so an unmatched exit still restores the camera.
			if(obstructors >0)
				obstructors--;
						
			if(obstructors <1)
			{
				cam.distance = normDistance;
				if (heightLerp != null) StopCoroutine(heightLerp);
				if (pitchLerp != null) StopCoroutine(pitchLerp);
				StartCoroutine(heightLerp = LerpHeight(cam.height, normHeight));
				StartCoroutine(pitchLerp = LerpPitch(cam.pitchAngle, normPitch));
			}
		}
	}
	
	public IEnumerator LerpHeight(float from, float to)
	{
		// Moves a tenth of the gap every 0.025 s, about ten steps over 0.25 s (for example, 6.5 to
		// 2.5 in steps of 0.4). It stops at the first value at or past the target, and does
		// nothing when from equals to.
		float difference = Mathf.Abs(from - to);
		float step = difference/10f;
		if(to >from)
		{
			while(cam.height < to)
			{
				cam.height += step;
				yield return new WaitForSeconds(.025f);
			}
		}
		else if(to <from)
		{
			while(cam.height > to)
			{
				cam.height -= step;
				yield return new WaitForSeconds(.025f);
			}
		}
	}
	
	public IEnumerator LerpDistance(float from, float to)
	{
		float difference = Mathf.Abs(from - to);
		float step = difference/10f;
		if(to >from)
		{
			while(cam.distance < to)
			{
				cam.distance += step;
				yield return new WaitForSeconds(.025f);
			}
		}
		else if(to <from)
		{
			while(cam.distance > to)
			{
				cam.distance -= step;
				yield return new WaitForSeconds(.025f);
			}
		}
	}
	
	public IEnumerator LerpPitch(float from, float to)
	{
		float difference = Mathf.Abs(from - to);
		float step = difference/10f;
		if(to >from)
		{
			while(cam.pitchAngle < to)
			{
				cam.pitchAngle += step;
				yield return new WaitForSeconds(.025f);
			}
		}
		else if(to <from)
		{
			while(cam.pitchAngle > to)
			{
				cam.pitchAngle -= step;
				yield return new WaitForSeconds(.025f);
			}
		}
	}
}
