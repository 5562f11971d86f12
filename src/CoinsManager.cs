using UnityEngine;

/// <summary>
/// The free drive's coin counter on screen: a collected coin shows its text for a time.
/// </summary>
public class CoinsManager : MonoBehaviour
{
	public static CoinsManager instance;
	public GameObject coinsText;
	public float showTime = 2;

	void Awake()
	{
		instance = this;
	}

	public void EnableText()
	{
		coinsText.SetActive(true);
		CancelInvoke("DisableText");
		Invoke("DisableText", showTime);
	}

	void DisableText()
	{
		coinsText.SetActive(false);
	}
}
