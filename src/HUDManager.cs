using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// The level's HUD: its elements stay hidden until hudElementsShowEvent is raised, when the camera is ready.
/// </summary>
public class HUDManager : MonoBehaviour
{
	public static UnityEvent hudElementsShowEvent = new UnityEvent();
	public GameObject[] hudElements;

	void Awake()
	{
		hudElementsShowEvent.AddListener(ShowElements);
	}

	void OnDestroy()
	{
		hudElementsShowEvent.RemoveListener(ShowElements);
	}

	void ShowElements()
	{
		foreach (GameObject element in hudElements) element.SetActive(true);
	}
}
