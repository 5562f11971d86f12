/*
 * Keeps a loading object alive across a scene load. The first time level 1 starts in level mode,
 * it shows an Android progress dialog, and it removes itself one second after the next scene
 * loads. Destruct hides the dialog for level 1, resets the time scale in level mode and destroys
 * the object. OnDestroy then starts the main camera's CarCameras in free-drive mode or on the
 * first blueprint drive.
 */
using UnityEngine;

public class LoadingScene : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
		DontDestroyOnLoad(this.gameObject);
		Time.timeScale = 1f;
        if(RALVENIXGameConstants.gameModePF == GameModePF.LEVEL && RALVENIXGameConstants.startLevelNo == 1 && !PlayerPrefs.HasKey("JanusFirstTime"))
        {
            // The stored key lets the dialog appear only while this PlayerPrefs key is absent.
            PlayerPrefs.SetInt("JanusFirstTime", 1);
            Prime31.EtceteraAndroid.showProgressDialog("", "Please wait while we teleport you to the city of Janus!");
        }
		
	}
	void OnLevelWasLoaded(int level)
	{
	
		Invoke("Destruct",1f);
	}
	
	public void Destruct()
	{


        if(RALVENIXGameConstants.startLevelNo == 1)
            Prime31.EtceteraAndroid.hideProgressDialog();
        if (RALVENIXGameConstants.gameModePF == GameModePF.LEVEL)
        {
            Time.timeScale = 1;
        }
        Destroy(this.gameObject);
	}

    private void OnDestroy()
    {
        print("destroy");
        if (RALVENIXGameConstants.gameModePF == GameModePF.FREE_DRIVE)
        {
            Camera.main.GetComponent<CarCameras>().StartCam();
        }
       

        if (RALVENIXGameConstants.gameModePF == GameModePF.BLUEPRINTS_DRIVING && RALVENIXGameConstants.IntoTheFutureFirstTime)
        {
            Camera.main.GetComponent<CarCameras>().StartCam();
        }
    }
}
