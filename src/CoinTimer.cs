using UnityEngine;

/// <summary>
/// The timer on a free-drive coin point (its fifth child): it counts while started, and names the next
/// point of the coin route, which the pickup shows.
/// </summary>
public class CoinTimer : MonoBehaviour
{
	public GameObject nextPoint;
	public bool istimerStart;
	public float timer;

	void Update()
	{
		if (istimerStart)
			timer += Time.deltaTime;
	}
}
