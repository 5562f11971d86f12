using UnityEngine;

/// <summary>
/// Tells a phone from a tablet by the screen's diagonal in inches.
/// </summary>
public class DeviceSize
{
	const float TabletInches = 6.5f;

	public static bool isPhone()
	{
		float inches = Mathf.Sqrt(Screen.width * Screen.width + Screen.height * Screen.height) / Screen.dpi;
		return inches < TabletInches;
	}
}
