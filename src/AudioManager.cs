using UnityEngine;

/// <summary>
/// The level's shared sound clips: the horn and the blinker's tick.
/// </summary>
public class AudioManager : MonoBehaviour
{
	public static AudioManager aud;
	public AudioClip honkAudio;
	public AudioClip blipAudio;

	void Awake()
	{
		aud = this;
	}
}
