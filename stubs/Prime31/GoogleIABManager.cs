// Stand-in for the Prime31 Google Play billing event manager: its events are raised only by the stand-in.
using System;

namespace Prime31
{
	public static class GoogleIABManager
	{
		public static event Action billingSupportedEvent;
		public static event Action<string> billingNotSupportedEvent;
		internal static void onBillingSupported() { billingSupportedEvent?.Invoke(); }
	}
}
