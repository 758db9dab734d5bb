/*
 * Wraps an Android Java notification class so the game can start and stop a background
 * notification service and exchange session and referral values with it. Each method creates the
 * Java class with AndroidJavaClass, makes one static call, and disposes of the class through
 * using. Most methods return early, or return false, empty or 0, when the platform is not Android.
 * The current process id is sent with startService, stopService, setFocus and setPid, so the
 * plugin can tell which game process each call comes from. SetSessionParamInPlugin copies the
 * server tag and timeout from ServerHandler into the plugin.
 */
using UnityEngine;
using System.Diagnostics;

public class NativeNotifier
{

	public static void SetEnableNotification(bool enable)
	{

		// Passes false as the init flag that reaches the plugin's startService.
		SetEnableNotification(enable, false);
	}

	public static bool InstalledFromMarket()
	{
		bool value = false;
		// There is no Java class to call off Android, so this returns false.
		if (Application.platform != RuntimePlatform.Android)
			return false;
		
		using (AndroidJavaClass activityClass = new AndroidJavaClass( "com.angryheroesgame.ntf.GameNotification" ))
		{	
			value = activityClass.CallStatic<bool>("isInstalledFromMarket");
		}
		return value;
	}

 
	public static string GetActiveNotification()
	{	
		if (Application.platform != RuntimePlatform.Android)
			return string.Empty;

		using (AndroidJavaClass activityClass = new AndroidJavaClass( "com.angryheroesgame.ntf.GameNotification" ))
		{			
			string rslt  = activityClass.CallStatic<string>( "getActiveNotification" );
			// Logs the plugin's reply as a warning only when World.UseDebugLog is set.
			if (World.UseDebugLog) UnityEngine.Debug.LogWarning(" Plugin Result = " + rslt);	
			return rslt;		
		}

	}

	public static void ResetPluginStartWithInit()
	{
		if (Application.platform != RuntimePlatform.Android)
			return;
		using (AndroidJavaClass activityClass = new AndroidJavaClass( "com.angryheroesgame.ntf.GameNotification" ))
		{
			activityClass.CallStatic( "ResetStartInitFlag" );
		}

	}
 
	public static void SetEnableNotification(bool enable, bool whithinit)
	{
		// stopService later receives this same process id, which pairs each stop with the process
		// that started the service.
		int myPid = System.Diagnostics.Process.GetCurrentProcess().Id;
		
		// When no server URL is set, the service is neither started nor stopped.
		if (ServerHandler.serverUrl == string.Empty)
			return;

		string seeString = World.Instance.Player.usernameIngame;
		string deviceID = World.Instance.Player.referal;

		if (Application.platform != RuntimePlatform.Android)
			return;
		
		if (enable)
		{			
			using (AndroidJavaClass activityClass = new AndroidJavaClass( "com.angryheroesgame.ntf.GameNotification" ))
			{
				// Argument order sent to Java: server URL, device unique id, init flag, pid, the
				// player's referal value, then the in-game username.
				activityClass.CallStatic( "startService", ServerHandler.serverUrl,  SystemInfo.deviceUniqueIdentifier, whithinit, myPid, deviceID, seeString);
			}
		} 
		else 
		{			
			using (AndroidJavaClass activityClass = new AndroidJavaClass( "com.angryheroesgame.ntf.GameNotification" ))
			{
				activityClass.CallStatic( "stopService", myPid );
			}
		}	
	}

	public static void SetSessionParamInPlugin()
	{
		// The timeout in seconds is stored in the plugin as its packet increment.
		SetSessionHS( ServerHandler.serverTag ); 
		SetSessionInc( ServerHandler.timeoutSeconds);
	}
	
	public static void SetSessionHS(string hs)
	{
		
		if (Application.platform != RuntimePlatform.Android)
			return;
		
		using (AndroidJavaClass activityClass = new AndroidJavaClass( "com.angryheroesgame.ntf.GameNotification" ))
		{
			activityClass.CallStatic( "setSessionHS", hs );
		}
	}
	
	public static void SetSessionInc(int inc)
	{		
		if (Application.platform != RuntimePlatform.Android)
			return;
		
		using (AndroidJavaClass activityClass = new AndroidJavaClass( "com.angryheroesgame.ntf.GameNotification" ))
		{
			activityClass.CallStatic( "setPacketInc", inc );
		}	
	}
	
	public static int GetSessionInc(int inc)
	{
		if (Application.platform != RuntimePlatform.Android)
			return 0; 
		
		using (AndroidJavaClass activityClass = new AndroidJavaClass( "com.angryheroesgame.ntf.GameNotification" ))
		{
			// Returns the packet increment held by the plugin, which is the value SetSessionInc
			// last stored.
			return activityClass.CallStatic<int>( "getPacketInc");
		}		
	}

	public static void SetFocus()
	{
		int myPid = System.Diagnostics.Process.GetCurrentProcess().Id;
		
		if (Application.platform != RuntimePlatform.Android)
			return;
		
		using (AndroidJavaClass activityClass = new AndroidJavaClass( "com.angryheroesgame.ntf.GameNotification" ))
		{
			// Tells the plugin whether the game has notifications enabled, together with this
			// process id.
			activityClass.CallStatic( "setFocus", World.IsNotificationsEnabled(), myPid );
		}		
	}

	
	public static void SetPID()
	{
		int myPid = System.Diagnostics.Process.GetCurrentProcess().Id;
		
		if (Application.platform != RuntimePlatform.Android)
			return;
		
		using (AndroidJavaClass activityClass = new AndroidJavaClass( "com.angryheroesgame.ntf.GameNotification" ))
		{
			activityClass.CallStatic( "setPid", myPid );
		}		
	}

	
	public static string GetReferral()
	{
		string rslt = string.Empty;
		using (AndroidJavaClass activityClass = new AndroidJavaClass( "com.angryheroesgame.ntf.GameNotification" ))
		{
			// Returns whatever referral string the plugin currently holds.
			rslt = activityClass.CallStatic<string>( "getReferral");
		}	
		return rslt;
	}
	
	public static void ClearReferral()
	{
		using (AndroidJavaClass activityClass = new AndroidJavaClass( "com.angryheroesgame.ntf.GameNotification" ))
		{
			activityClass.CallStatic( "clearReferral");
		}	
	}
}
