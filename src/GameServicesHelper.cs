/*
 * Static helpers around Play Games sign-in, sign-out, achievements and leaderboards. SignIn
 * attaches the authentication handlers only when online and records whether achievements should
 * open once sign-in succeeds. Both handlers detach both events when either fires. When offline, an
 * alert is shown whose Retry button calls SignIn or SignOut again. A failure containing the
 * service-version error shows an update alert, and that alert reuses SignInHandler to open the
 * Play Services store page.
 */
using UnityEngine;
using Prime31;
using System;

public class GameServicesHelper : MonoBehaviour 
{

	public static void authenticate()
	{
		PlayGameServices.authenticate();
	}

	public static bool isAuthenticated()
	{
		return PlayGameServices.isSignedIn();
	}

	public static  void SignIn (bool achSignal = false)
	{
		Debug.Log("GPGS SignIN");

		if (Application.internetReachability != NetworkReachability.NotReachable ) {

			GPGManager.authenticationSucceededEvent += authenticationSucceededEvent;
			GPGManager.authenticationFailedEvent += authenticationFailedEvent;

			// Shared with the success handler, which opens achievements, and with SignInHandler,
			// which carries the flag into a retry.
			shouldShowAchievement = achSignal;

			if (!PlayGameServices.isSignedIn ()) {
				PlayGameServices.authenticate ();
			}

		} else {
			EtceteraAndroidManager.alertButtonClickedEvent += SignInHandler;
			EtceteraAndroid.showAlert("Google+ sign in","Unable to Connect to the Internet","OK!","Retry");
		}
	}

	static void SignInHandler (string text)
	{
		// Detached before handling the button, so each alert triggers this handler once.
		EtceteraAndroidManager.alertButtonClickedEvent -= SignInHandler;

		if (text == "OK!") {
		

		} else if (text == "Retry") {
			if (shouldShowAchievement) {
				SignIn (true);
			} else {
				SignIn (false);
			}
		} else if (text == "Update Now") {
			// This button label only comes from the update alert in authenticationFailedEvent,
			// which subscribes this same handler.
			Application.OpenURL("market://details?id=com.google.android.gms");
		}
	}

	static void SignOutHandler (string text)
	{
		// Signing out is never followed by showing achievements, so any pending request is
		// dropped.
		shouldShowAchievement = false;

		EtceteraAndroidManager.alertButtonClickedEvent -= SignOutHandler;

		if (text == "OK!") {
			
			
		} else if (text == "Retry") {
			SignOut ();
		}
	}

	public static void SignOut ()
	{
		Debug.Log("SignOut");
		if (Application.internetReachability != NetworkReachability.NotReachable ) {
			PlayGameServices.signOut ();
			Debug.Log("SignOut");
		} else {
			
			EtceteraAndroidManager.alertButtonClickedEvent += SignOutHandler;
			EtceteraAndroid.showAlert("Google+ sign in","Unable to Connect to the Internet","OK!","Retry");
		}
	}

	static bool shouldShowAchievement = false;



	static void authenticationSucceededEvent( string param )
	{
		Debug.Log ("Auth Succeeds GameServiceHelper Class");
		
		GAHelper.LogEvent("GPGS Sign In", "Tapped");
		
		Debug.Log("authenticationSucceededEvent: " + param);
		
		if (shouldShowAchievement) {

			// Cleared before showing, so a later sign-in without the request does not open
			// achievements.
			shouldShowAchievement = false;

			showAchievements ();

		} else {


		}

		GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;
		GPGManager.authenticationFailedEvent -= authenticationFailedEvent;

	}
	
	static void authenticationFailedEvent( string error )
	{
		Debug.Log ("Auth Fails GameServiceHelper Class");

		Debug.Log( "authenticationFailedEvent: " + error );

		if( error == "Canceled" )
		{
			Debug.Log( "Canceled by User" );
			// This class only writes this key; it never reads it back.
			PlayerPrefs.SetInt( "StopAutoSignIn", 1 );
		}
		
		GPGManager.authenticationFailedEvent -= authenticationFailedEvent;
		GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;
		
		if(error.Contains("SERVICE_VERSION_UPDATE_REQUIRED"))
		{
			EtceteraAndroidManager.alertButtonClickedEvent += SignInHandler;
			EtceteraAndroid.showAlert("Update Google Play Services","Unfortunately your Google Play Services App is not updated. Please update it with the latest version and restart the game.","Update Now");
		}
		else
		{

		}
	}


	public static void UnlockAchievements( string id )
	{
		// The achievement ID doubles as the PlayerPrefs key, so each achievement is sent once per
		// device. If the player is signed out, nothing is stored and a later call can still unlock
		// it.
		if( !PlayerPrefs.HasKey(id) && PlayGameServices.isSignedIn() )
		{
			PlayGameServices.unlockAchievement( id, true );
			PlayerPrefs.SetInt(id,1);
			PlayerPrefs.Save();
		}
	}


	public static void showAchievements()
	{
		if (PlayGameServices.isSignedIn()) {
			PlayGameServices.showAchievements();
		}
	}

	public static void showLeaderboard( string id )
	{
		if (PlayGameServices.isSignedIn()) {
			
			PlayGameServices.showLeaderboard( id );
			
		}
	}
}
