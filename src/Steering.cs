using UnityEngine;

/// <summary>
/// The on-screen steering wheel of a level; wheelAngle is the angle it is turned to.
/// </summary>
public class Steering : MonoBehaviour
{
	public static Steering instance;
	public float wheelAngle;

	void Awake()
	{
		instance = this;
	}
}
