// Stand-in for the ironSource ads SDK's agent: no rewarded video is available unless a test's own call sets
// videoReady; showing that video plays it to the end at once and raises the rewarded event of
// IronSourceEvents. Calls are printed.
using UnityEngine;

public class IronSource
{
	public static IronSource Agent { get; } = new IronSource();

	public bool videoReady;

	public bool isRewardedVideoAvailable() { return videoReady; }

	public void showRewardedVideo()
	{
		Debug.Log("IronSource: showRewardedVideo" + (videoReady ? "" : ": none available"));
		if (!videoReady) return;
		videoReady = false;
		IronSourceEvents.Rewarded();
	}
}
