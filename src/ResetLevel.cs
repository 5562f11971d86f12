/*
 * Reset reloads the currently loaded scene by its build index.
 */
using UnityEngine;

public class ResetLevel : MonoBehaviour {
	
    public ResetLevel()
    {

    }
	void Start () {
		
	}
	public void Reset() {

        Application.LoadLevel(Application.loadedLevel);
	}
}
