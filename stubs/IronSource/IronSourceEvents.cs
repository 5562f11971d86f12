// Stand-in for the ironSource ads SDK's events: the rewarded event, raised when a shown video has played
// to the end.
using System;

public static class IronSourceEvents
{
	public static event Action onRewardedVideoAdRewardedEvent;

	internal static void Rewarded() { onRewardedVideoAdRewardedEvent?.Invoke(); }
}
