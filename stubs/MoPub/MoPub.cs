// Stand-in for the MoPub Unity plugin: banner and interstitial calls are recorded and printed, no ad is shown.
using System.Collections.Generic;
using UnityEngine;

public enum MoPubAdPosition { TopLeft, TopCenter, TopRight, Centered, BottomLeft, BottomCenter, BottomRight }

public static class MoPub
{
	public static List<string> calls = new List<string>();

	static void Call(string text) { calls.Add(text); Debug.Log("MoPub: " + text); }
	public static void createBanner(string adUnitId, MoPubAdPosition position) { Call("create " + adUnitId + " " + position); }
	public static void showBanner(string adUnitId, bool shouldShow) { Call("show " + adUnitId + " " + shouldShow); }
	public static void destroyBanner(string adUnitId) { Call("destroy " + adUnitId); }
	public static void showInterstitialAd(string adUnitId) { Call("interstitial " + adUnitId); }
}
