using UnityEngine;

/// <summary>
/// Marks the stars-needed label next to the rate-us button, which hides it with itself.
/// </summary>
public class StarsRequired : MonoBehaviour
{
}
