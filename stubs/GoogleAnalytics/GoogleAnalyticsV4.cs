// Stand-in for the Google Analytics v4 Unity plugin: hits are recorded and printed, nothing is sent.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
	public static GoogleAnalyticsV4 instance;
	public List<string> hits = new List<string>();

	void Awake()
	{
		if (instance != null && instance != this) { Destroy(gameObject); return; }
		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>
	/// Hits are only logged here; the plugin sends them to Google Analytics.
	/// </summary>
	void Hit(string text) { hits.Add(text); Debug.Log("GA: " + text); }
	public void StartSession() { Hit("session start"); }
	public void LogScreen(string title) { Hit("screen " + title); }
	public void LogTiming(string category, long timing, string name, string label) { Hit("timing " + category + " / " + timing + " / " + name + " / " + label); }
	public void LogEvent(EventHitBuilder b)
	{
		var text = "event " + b.Category + " / " + b.Action;
		if (b.Label != null || b.Value != null) text += " / " + b.Label;
		if (b.Value != null) text += " / " + b.Value;
		Hit(text);
	}
}
