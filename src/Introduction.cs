using UnityEngine;
using System.Collections;

/// <summary>
/// Splash screen that caps the frame rate at 30, then loads "Chapters" after two seconds.
/// </summary>
public class Introduction : MonoBehaviour {

	// Use this for initialization
	IEnumerator Start () {
		Application.targetFrameRate=30;
		yield return new WaitForSeconds(2f);
		Application.LoadLevel("Chapters");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
