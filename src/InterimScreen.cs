using UnityEngine;

/// <summary>
/// The screen between the levels (the InterimScreen scene). Its garage button's blip shows that a new
/// car is waiting; comingFromInterimScreenPopup tells the garage it was opened from this screen's offer.
/// </summary>
public class InterimScreen : MonoBehaviour
{
	public static InterimScreen instance;
	public static bool comingFromInterimScreenPopup;
	public GameObject carUnlockBlip;

	void Awake()
	{
		instance = this;
	}
}
