using UnityEngine;

/// <summary>
/// The city's on-screen guide; its pointer turns with the compass toward the current parking spot.
/// </summary>
public class DetectCity : MonoBehaviour
{
	public static DetectCity instance;
	public Transform pointer;

	void Awake()
	{
		instance = this;
	}
}
