// Stand-in for the Prime31 Etcetera Android plugin: alerts are recorded and printed, the host presses their buttons.
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public static class EtceteraAndroid
	{
		public static List<string> alerts = new List<string>();

		public static void showAlert(string title, string message, string positiveButton, string negativeButton = null)
		{
			var text = title + " | " + message + " | " + positiveButton + (negativeButton != null ? " / " + negativeButton : "");
			alerts.Add(text);
			Debug.Log("Alert: " + text);
		}
		public static void pressButton(string text)
		{
			Debug.Log("Alert button pressed: " + text);
			EtceteraAndroidManager.onAlertButtonClicked(text);
		}
		/// <summary>
		/// These only log their arguments; the Prime31 plugin shows a native Android progress
		/// dialog and opens an email app to compose the message.
		/// </summary>
		public static void showProgressDialog(string title, string message) { Debug.Log("EtceteraAndroid: progress dialog: " + title + " | " + message); }
		public static void hideProgressDialog() { Debug.Log("EtceteraAndroid: progress dialog hidden"); }
		public static void showEmailComposer(string toAddress, string subject, string text, bool isHTML) { Debug.Log("EtceteraAndroid: email to '" + toAddress + "' | " + subject + " | " + text + (isHTML ? " (html)" : "")); }
	}
}
