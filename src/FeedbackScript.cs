using UnityEngine;

/// <summary>
/// The results screen's feedback panel (GameOver.FeedbackPanel), which the back key closes.
/// </summary>
public class FeedbackScript : MonoBehaviour
{
	public static FeedbackScript feedbackScript;

	void Awake()
	{
		feedbackScript = this;
	}

	public void HideFeedBackPanel()
	{
		GameOver._inst.FeedbackPanel.SetActive(false);
	}
}
