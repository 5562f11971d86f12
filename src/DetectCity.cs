using UnityEngine;

/// <summary>
/// The city's on-screen guide; its pointer turns with the compass toward the current parking spot. Its
/// letters panel shows the clue letters found.
/// </summary>
public class DetectCity : MonoBehaviour
{
	public static DetectCity instance;
	public Transform pointer;
	public GameObject lettersPanel;

	void Awake()
	{
		instance = this;
	}
}
