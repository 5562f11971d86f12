// Stand-in for the Prime31 Etcetera Android event manager: alert button presses come from EtceteraAndroid.pressButton.
using System;

namespace Prime31
{
	public static class EtceteraAndroidManager
	{
		public static event Action<string> alertButtonClickedEvent;
		internal static void onAlertButtonClicked(string text) { alertButtonClickedEvent?.Invoke(text); }
	}
}
