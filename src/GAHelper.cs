/*
 * Static wrappers that send Google Analytics V4 events, screen views and timings through
 * GoogleAnalyticsV4.instance and echo each one to the Unity log. The event and screen methods skip
 * the send when no instance exists. LogRichEvent only writes to the log, and LogTiming calls the
 * instance directly.
 */
using UnityEngine;

public class GAHelper 
{
    //For initiating Google Analytics session
    public static void StartSession()
    {
		if(GoogleAnalyticsV4.instance!=null)
		{
			GoogleAnalyticsV4.instance.StartSession();
		}
    }

    //For posting events to Google Analytics
    public static void LogEvent(string eventCategory, string eventAction = "Tapped" )
    {
        // Only the send depends on the instance, so the log line below is written even when
        // analytics is absent.
        if(GoogleAnalyticsV4.instance!=null)
        GoogleAnalyticsV4.instance.LogEvent(new EventHitBuilder()
			.SetEventCategory(eventCategory)
			.SetEventAction(eventAction));

        Debug.Log("Google Analytics Event: " + eventCategory + " - " + eventAction);
    }
	


	/// <summary>
	/// If eventValue is omitted, each event is sent with a value of 1.
	/// </summary>
	public static void LogEvent(string eventCategory,string eventAction,string eventLabel,long eventValue = 1)
	{
		if(GoogleAnalyticsV4.instance!=null)
		GoogleAnalyticsV4.instance.LogEvent(new EventHitBuilder()
			.SetEventCategory(eventCategory)
			.SetEventAction(eventAction)
			.SetEventLabel(eventLabel)
			.SetEventValue(eventValue));

		Debug.Log("Google Analytics Event: " + eventCategory + " - " + eventAction+ " - " + eventLabel+ " - " + eventValue);
	}
    //For checking what screens are being visited in Google Analytics Dashboard
    public static void LogScreen(string screenTitle)
    {
		if(GoogleAnalyticsV4.instance!=null)
			GoogleAnalyticsV4.instance.LogScreen(screenTitle);
		Debug.Log ("Google Analytics Screen: " + screenTitle);
    }


	public static void LogRichEvent(string eventName,params string[] properties)
	{
		// For example, LogRichEvent("Win", "a", "b") logs "Rich Event: Win - a - b", and with no
		// properties it logs "Rich Event: Win".
		Debug.Log("Rich Event: " + eventName + (properties.Length > 0 ? " - " + string.Join(" - ", properties) : ""));
	}

	public static void LogTiming(string timingCategory , long timing , string name, string label)
	{
		GoogleAnalyticsV4.instance.LogTiming(timingCategory, timing, name, label);
		Debug.Log(string.Format("GAEvent: {0} , {1} , {2}, {3}",timingCategory, timing, name, label));
	}
}
