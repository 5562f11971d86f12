using UnityEngine;

/// <summary>
/// A music source that plays at the stored music volume (RALVENIXGameConstants.music).
/// </summary>
public class ControlMusic : MonoBehaviour
{
	void OnEnable()
	{
		UpdateVolume();
	}

	public void UpdateVolume()
	{
		GetComponent<AudioSource>().volume = RALVENIXGameConstants.music;
	}
}
