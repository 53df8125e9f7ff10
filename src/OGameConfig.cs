/*
 * Gathers the build's fixed settings as constants: a device flag, the app version and remote
 * config address, store and social page links, analytics and ad service identifiers, and a few
 * gameplay numbers such as camera size, starting revives and reward amounts. All members are
 * const, so their values are copied into any code that reads them when that code is compiled, and
 * changing one takes effect only after that code is rebuilt.
 */
using UnityEngine;

//###################################
// USED TO CONFIG THE EXISTING BUILD
//##################################

public class OGameConfig  {

	#region DEVICE DATA
	/// <summary>
	/// Being a const bool, any check on it is settled at compile time, so the other branch never
	/// runs in this build.
	/// </summary>
	public const bool IS_TABLET = true;
	#endregion


	#region APP VERSION PARAMS
	public const int APP_VER 		= 1;
	public const string REMOTE_URL 	= "http://config.example/Zigzag/ConfigZigzag.txt";
	#endregion

	#region URL
	/// <summary>
	/// Each link comes in an iOS and an Android form; the social-page pairs each hold the same
	/// address on both platforms.
	/// </summary>
	public const string APP_URL_IOS	 		= "itms://itunes.apple.com/app/id0000000000?mt=8";
	public const string APP_URL_ANDROID  	= "https://play.google.com/store/apps/details?id=com.example.games";
	public const string FACEBOOK_URL_IOS	= "https://www.facebook.com/ExampleStudio";
	public const string FACEBOOK_URL_ANDROID= "https://www.facebook.com/ExampleStudio";
	public const string TWITTER_URL_IOS		= "https://twitter.com/ExampleStudio";
	public const string TWITTER_URL_ANDROID = "https://twitter.com/ExampleStudio";
	public const string GOOGLEPLUS_URL_IOS 		= "https://plus.google.com/app/basic/000000000000000000000/posts";
	public const string GOOGLEPLUS_URL_ANDROID  = "https://plus.google.com/app/basic/000000000000000000000/posts";
	#endregion

	#region GLOBAL ANALYTICS PARAMS
	//### GLOBAL ANALYTICS CONFIG PARAMS
	public const string GA_IOS 			= "YOUR_GA_IOS_ID";
	public const string GA_ANDROID		= "YOUR_GA_ANDROID_ID";
	//### TAPJOY DETAILS
	public const string TAPJOY_IOS 		= "YOUR_TAPJOY_IOS_APP_ID";
	public const string TAPJOY_APPSECRET_IOS= "YOUR_TAPJOY_IOS_APP_SECRET";
	public const string TAPJOY_ANDROID 	= "YOUR_TAPJOY_ANDROID_APP_ID";
	public const string TAPJOY_APPSECRET_ANDROID= "YOUR_TAPJOY_ANDROID_APP_SECRET";
	#endregion

	#region ADS PARAMS
	public const string INMOBI_IOS 			= "YOUR_INMOBI_IOS_ID";
	public const string INMOBI_ANDROID 		= "YOUR_INMOBI_ANDROID_ID";
	
	public const string CHARTBOOST_IOS  	= "YOUR_CHARTBOOST_IOS_APP_ID";
	public const string CHARTBOOST_SIG_IOS 	= "YOUR_CHARTBOOST_IOS_APP_SIGNATURE";
	public const string CHARTBOOST_ANDROID  = "YOUR_CHARTBOOST_ANDROID_APP_ID";
	public const string CHARTBOOST_SIG_ANDROID="YOUR_CHARTBOOST_ANDROID_APP_SIGNATURE";

	public const string VUNGLE_IOS			= "YOUR_VUNGLE_IOS_APP_ID";
	public const string VUNGLE_ANDROID		= "YOUR_VUNGLE_ANDROID_APP_ID";
	#endregion

	/// <summary>
	/// Like IS_TABLET, tests of this flag are fixed when compiled, and a branch on it that cannot
	/// run may draw an unreachable-code warning.
	/// </summary>
	public const bool IS_DEV 		= true;



	//########################
	// AD HOC DEFINITIONS
	//############
	public const float CAMERA_SIZE 			= 11.35f; //SAME AS CAMERA SIZE
	public const int PIXELS_TO_UNITS 		= 100;
	//###### WHICH SCENE TO LOAD WHEN SPLASH SCREEN REACHED
	public const string SPLASH_NEXTSCENE 	= "TestScenesMenu";
	public const int START_REVIVES  		= 20;

	
	//### OTHER REWARDS
	public const int FACEBOOK_REWARDS_VALUE = 30;
		/// <summary>
		/// The three social rewards share the value 30, while WATCH_REWARDS_VALUE below gives 5.
		/// </summary>
		public const int TWITTER_REWARDS_VALUE = 30;
				public const int GOOGLE_REWARDS_VALUE = 30;
					public const int WATCH_REWARDS_VALUE = 5;

	public const bool ADS_ENABLED = true;
}
