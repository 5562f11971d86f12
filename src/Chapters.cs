/*
 * Menu button handlers: each one loads the "Loading" scene additively, then requests its chapter
 * scene by name. Those names must match scenes in the build.
 */
using UnityEngine;

public class Chapters : MonoBehaviour
{   
	void Start ()
    {
	
	}
	
	void Update ()
    {
	
	}
    public void Parking()
    {
        Application.LoadLevelAdditive("Loading");
        Application.LoadLevel("Parking Levels");
    }
    public void Racing()
    {
        Application.LoadLevelAdditive("Loading");
        Application.LoadLevel("Racing Levels");
    }
    public void TimeTrial()
    {
        Application.LoadLevelAdditive("Loading");
        Application.LoadLevel("Time Trial");
    }
    public void Settings()
    {
    }
}
