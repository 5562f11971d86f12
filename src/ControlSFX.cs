using UnityEngine;

/// <summary>
/// A sound effect source that plays at the stored effects volume (RALVENIXGameConstants.sfx).
/// </summary>
public class ControlSFX : MonoBehaviour
{
	void OnEnable()
	{
		UpdateVolume();
	}

	public void UpdateVolume()
	{
		GetComponent<AudioSource>().volume = RALVENIXGameConstants.sfx;
	}
}
