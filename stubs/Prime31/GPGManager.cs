// Stand-in for the Prime31 Play Game Services event manager: events are raised only by the stand-in itself.
using System;

namespace Prime31
{
	public static class GPGManager
	{
		public static event Action<string> authenticationSucceededEvent;
		public static event Action<string> authenticationFailedEvent;
		internal static void onAuthenticationSucceeded(string playerId) { authenticationSucceededEvent?.Invoke(playerId); }
		internal static void onAuthenticationFailed(string error) { authenticationFailedEvent?.Invoke(error); }
	}
}
