// Stand-in for the Prime31 Google Cloud Messaging event manager: a test's own call delivers a registration
// id or a notification to the game's handlers.
using System;
using System.Collections.Generic;

namespace Prime31
{
	public static class GoogleCloudMessagingManager
	{
		public static event Action<string> registrationSucceededEvent;
		public static event Action<string> registrationFailedEvent;
		public static event Action<Dictionary<string, object>> notificationReceivedEvent;
		public static void deliverRegistration(string registrationId) { registrationSucceededEvent?.Invoke(registrationId); }
		public static void deliverNotification(Dictionary<string, object> notification) { notificationReceivedEvent?.Invoke(notification); }
	}
}
