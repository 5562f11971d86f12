using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class NewChapterUnlocked : MonoBehaviour
{
    void Start()
    {
        GAHelper.LogEvent("Chapter Unlock Popup - Shown", "Tapped");
    }

    public void Later()
    {
        GAHelper.LogEvent("Chapter Unlock Popup - Later", "Tapped");
        // Resumes time paused behind the popup before removing it.
        Time.timeScale = 1f;
        Destroy(gameObject);
    }

    public void ViewNow()
    {
        GAHelper.LogEvent("Chapter Unlock Popup - View Now", "Tapped");
        // Leaves this scene entirely, so the popup needs no destroy; time paused behind it resumes.
        Time.timeScale = 1f;
        SceneManager.LoadScene("ChapterSelect");
    }
}
