/*
 * Switches the attached Animator to its "Empty" state five seconds after start, or five seconds
 * after StartIenumeratoe is called.
 */
using UnityEngine;
using System.Collections;

public class CamAutoStop : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Invoke("Stop",5);
	}
	void Stop()
	{
		CancelInvoke("Stop");
		if(this.GetComponent<Animator>()!=null)
		{
			this.GetComponent<Animator>().Play("Empty");
		}
	}
	public void StartIenumeratoe()
	{
		StartCoroutine("stopenim");

	}

	IEnumerator stopenim(){
		yield return new WaitForSeconds(5);
		this.GetComponent<Animator>().Play("Empty");
	}

}
