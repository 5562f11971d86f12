// Stand-in for the Prime31 Google Cloud Messaging plugin: registering is recorded, and no registration
// completes and no notification arrives unless a test's own call delivers one (GoogleCloudMessagingManager).
using UnityEngine;

namespace Prime31
{
	public static class GoogleCloudMessaging
	{
		public static void checkForNotifications() { Debug.Log("GoogleCloudMessaging: checkForNotifications"); }
		public static void register(string gcmSenderId) { Debug.Log("GoogleCloudMessaging: register " + gcmSenderId); }
	}
}
