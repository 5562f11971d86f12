/*
 * Registers the device for Google Cloud Messaging push and reports the registration ID to a push
 * server over HTTP. Start checks for pending notifications and asks for registration. When
 * registration succeeds, the handler builds a query string in regURL and starts a coroutine that
 * posts it. Incoming notifications are read for badge, message and open_url, and the URL is opened
 * only while the static isPNSURLOpened flag is still false.
 */
using UnityEngine;
using System.Collections;
using Prime31;
using System.Text;

public class G2WPNSAndroid : MonoBehaviour
{
	string pnsID = RALVENIXGameConstants.PNSID;

	private string regURL;
	private string message = string.Empty;
	
	private const string host = "pns.example/android_devices/add";
	private const string pnsEnvironment = "production";
	
	private const string pnsAppVersion = "1.5";
	
	void Start()
    {
		GoogleCloudMessaging.checkForNotifications();
		GoogleCloudMessaging.register( "YOUR_GCM_SENDER_ID" );
    }
	
	void OnEnable()
	{
	  GoogleCloudMessagingManager.registrationSucceededEvent += onRegistrationReceived;
	  GoogleCloudMessagingManager.notificationReceivedEvent += onNotificationReceived;
	  GoogleCloudMessagingManager.registrationFailedEvent += onRegFailed;
	}

	void OnDisable()
	{
	  GoogleCloudMessagingManager.notificationReceivedEvent -= onNotificationReceived;
	  GoogleCloudMessagingManager.registrationSucceededEvent -= onRegistrationReceived;
	  GoogleCloudMessagingManager.registrationFailedEvent -= onRegFailed;
	}

	void OnApplicationFocus( bool focus )
    {
        if ( !focus )
		{
			// Each handler is taken off first, so it stays subscribed once however often focus is lost.
			GoogleCloudMessagingManager.registrationSucceededEvent -= onRegistrationReceived;
			GoogleCloudMessagingManager.notificationReceivedEvent -= onNotificationReceived;
			GoogleCloudMessagingManager.registrationFailedEvent -= onRegFailed;
			GoogleCloudMessagingManager.registrationSucceededEvent += onRegistrationReceived;
	  		GoogleCloudMessagingManager.notificationReceivedEvent += onNotificationReceived;
	  		GoogleCloudMessagingManager.registrationFailedEvent += onRegFailed;
			
			Debug.Log("On App Focus PNS");
        }
    }
	
	void onNotificationReceived( System.Collections.Generic.Dictionary<string,object> jsonDict )
	{
		Debug.Log("JSONDict: "+jsonDict.ToString());
		
		// The indexer throws if a key is missing, and int.Parse throws if badge is not an integer.
		// In either case the message and URL lines below never run.
		int badgeno = int.Parse(jsonDict["badge"].ToString());
		
		message = jsonDict["message"].ToString();
		
		string url = jsonDict["open_url"].ToString();
		
		Debug.Log("Badge: "+badgeno+" URL: "+url);
		
		// Nothing in this class sets the flag back to false, so at most one notification URL is
		// opened while the flag stays true.
		if(!string.IsNullOrEmpty(url)&&!RALVENIXGameConstants.isPNSURLOpened)
		{
			RALVENIXGameConstants.isPNSURLOpened = true;
			Application.OpenURL(url);
		}
		
		badgeno = 0;
		url = string.Empty;
	}


	void onRegistrationReceived( string regID )
    {
        Debug.Log ("Registration Recieved " + regID );
        StringBuilder builder = new StringBuilder();
        // Each value is URL-escaped, giving "?registration_id=…&app_id=…&app_version=…&apns_env=…"
        // in that order.
        builder.AppendFormat("?registration_id={0}", WWW.EscapeURL(regID));
        builder.AppendFormat("&app_id={0}", WWW.EscapeURL(pnsID));
        builder.AppendFormat("&app_version={0}", WWW.EscapeURL(pnsAppVersion));
        builder.AppendFormat("&apns_env={0}", WWW.EscapeURL(pnsEnvironment));
        
        regURL = builder.ToString();
        // StartCoroutine runs the coroutine up to its first yield at once, so the WWW is built
        // from this regURL before any later registration can overwrite the field.
        StartCoroutine(RegDeviceForPush());
    }
	
	
	void onRegFailed( string error )
	{
		Debug.Log( "Register Failed: " + error );
	}
	
	IEnumerator RegDeviceForPush(){
		//Regular HTTP POST
		WWW w = new WWW( "http://" + host + regURL , System.Text.Encoding.UTF8.GetBytes(regURL));
		yield return w;
		// Runs after the request finishes; w.error is not inspected.
		Debug.Log("Credentials: " + regURL + " " );
	}
	
}
