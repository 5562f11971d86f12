using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Shows a chapter entry as locked or unlocked from the PlayerPrefs int under playerprefs_name,
/// where 1 means unlocked. When toastedMsg is called for a locked chapter, it shows a one-second
/// toast. Start sets the lock and star images and writes either a stars/total text or a
/// stars-needed text into lockcondition. toastedMsg, showtoast and HideToast share the toastShowing
/// flag, so only one toast coroutine runs at a time.
/// </summary>
public class ChapterStatus : MonoBehaviour {

    public string playerprefs_name;
    public GameObject lockImage;
    public GameObject starImage;
    public GameObject toast;
    public Text[] lockcondition;
    public GameObject blip;
    public GameObject lockStatus;

    public int totalStarsForThisChapter = 60;
    private int _totalstars;
    private int stars_required;
    private int Stars_achived;

    private bool isLicence;

    public GameObject lockStar;

    bool toastShowing;
    // Use this for initialization
    void Start ()
    {
        if(!isLicence)
        {
            // Any stored value other than 1, including a missing key (read as 0), counts as
            // locked.
            if(PlayerPrefs.GetInt(playerprefs_name) == 1)
            {
            lockImage.SetActive(false);

                lockcondition[0].text = Stars_achived+ "/" + totalStarsForThisChapter;
            starImage.SetActive(true);
                if(lockStar!=null)
                lockStar.SetActive(false);
                // Only the chapter whose key is "unlockFree" also hides lockStatus.
                if (playerprefs_name == "unlockFree")
                    lockStatus.SetActive(false);

            }
            else
            {
            lockImage.SetActive(true);
            starImage.SetActive(false);
            // The locked layout uses two text slots: index 1 gets the "NEED n" label and index 0
            // the bare number, so lockcondition needs at least two entries here.
            lockcondition[1].text = "NEED " + stars_required;
            lockcondition[0].text = stars_required.ToString();
                if (lockStar != null)
                    lockStar.SetActive(true);
            }
            toast.SetActive(false);
        }
        else
        {
            lockcondition[0].text = Stars_achived + "/" + totalStarsForThisChapter;
        }

    }
    void OnEnable()
    {
    }

	void OnDisable()
	{
    }

	public void toastedMsg()
	{
		if(PlayerPrefs.GetInt(playerprefs_name)!=1)
		{
			if(!toastShowing)
			{
				StartCoroutine(showtoast(1));
			}
			print(playerprefs_name);
		}
	}

	IEnumerator showtoast(float time)
	{
	
		toast.SetActive(true);
		toastShowing = true;
		yield  return new WaitForSeconds(time);
		toast.SetActive(false);
		toastShowing = false;
		StopCoroutine("showtoast");
	}

	public void HideToast()
	{
		// Stops the running toast, so it cannot hide a toast shown after this one.
		StopAllCoroutines();
		toastShowing = false;
		toast.SetActive(false);
	}
	
}
