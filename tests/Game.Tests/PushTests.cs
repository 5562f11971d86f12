/*
 * Checks push notifications on the Intro screen: the notification check and registration on start,
 * the post of the device id, and that two identical notifications open their link only once.
 */
using System.Collections.Generic;
using System.Threading;
using Prime31;
using Xunit;

// Push notifications on the Intro screen, as the start builds it.
public class PushTests : GameTest
{
	[Fact]
	public void RegistersOnStartPostsTheIdAndOpensANotificationsLinkOnce()
	{
		Program.BuildIntro();
		UnityEngine.Host.Frame();
		Assert.True(Printed("GoogleCloudMessaging: checkForNotifications"));
		Assert.True(Printed("GoogleCloudMessaging: register"));

		GoogleCloudMessagingManager.deliverRegistration("device 1");
		// The post is real, so frames run with 5 ms sleeps, at most 2000 times, until a
		// Credentials line is printed.
		for (int i = 0; i < 2000 && !Printed("Credentials: "); i++) { UnityEngine.Host.Frame(); Thread.Sleep(5); }
		// The space in "device 1" is sent encoded as a plus sign.
		Assert.True(Printed("Credentials: ?registration_id=device+1&app_id=" + RALVENIXGameConstants.PNSID + "&app_version=1.5&apns_env=production"));

		Dictionary<string, object> notification = new Dictionary<string, object> { { "badge", 2 }, { "message", "New levels!" }, { "open_url", "http://news.example/" } };
		GoogleCloudMessagingManager.deliverNotification(notification);
		GoogleCloudMessagingManager.deliverNotification(notification);
		// The same notification delivered twice opens its link only once.
		Assert.Single(UnityEngine.Host.output.FindAll(line => line == "OpenURL: http://news.example/"));
	}
}
