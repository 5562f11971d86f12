using UnityEngine;

/// <summary>
/// A stop sign's trigger. Its CorrectEntryForStop marks it when the car comes in from the wrong side;
/// passing the sign after that counts as ignoring the road rule.
/// </summary>
public class StopSign : MonoBehaviour
{
	public bool collidedWithWrongSide;

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Car" && collidedWithWrongSide)
			GameManager.gameManager.ignoredRule = true;
	}
}
