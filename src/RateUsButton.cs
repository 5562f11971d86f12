/*
 * Hides the rate-us button, and the first StarsRequired object found, when dynamic rate-us is off
 * or prefs key "rated" equals 1.
 */
using UnityEngine;

public class RateUsButton : MonoBehaviour {

    public RateUsButton()
    {

    }
    public void Start()
    {
        if (!GameConstants.dynamic_rateus)
        {
            if (FindObjectOfType<StarsRequired>() != null)
                FindObjectOfType<StarsRequired>().gameObject.SetActive(false);
            this.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("rated") == 1)
        {
            if (FindObjectOfType<StarsRequired>() != null)
                FindObjectOfType<StarsRequired>().gameObject.SetActive(false);
            this.gameObject.SetActive(false);
        }
    }

	// Update is called once per frame
	void Update () {
	
	}
}
