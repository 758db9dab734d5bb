/*
 * Wraps a Facebook object for a Unity scene: Start initializes it with the application ID,
 * registers this game object and its FacebookDelegate method as the receiver of results, and
 * restores the saved access token. Login and Request start coroutines on the wrapped object and
 * can store a click delegate. When a result string arrives, FacebookDelegate passes it to that
 * delegate. The token is written to PlayerPrefs under "access_token" on destroy and read back on
 * load.
 */
using UnityEngine;
using System.Collections.Generic;

public class FacebookController : MonoBehaviour 
{
	
    public static string FACEBOOK_APPLICATION_ID = "YOUR_FACEBOOK_APP_ID";

    Facebook _fb = null;
    public static string accessToken = "";
    public static string fb_id = "";
    public static long accessExpires = 0;
    string result = "";
    IxtaFen.ElementBase.ClickEventDelegate action;

    // Use this for initialization
    void Start ()
    {
        _fb = Facebook.GetFacebook();
        _fb.Initialize( FACEBOOK_APPLICATION_ID );
        _fb.SetResultDelegate (gameObject.name, "FacebookDelegate");
        Load();
    }
    
    void Authorize()
    {
        string[] stringArray = new string[] 
        {
            "publish_stream",
            "read_stream",
            "offline_access"
        };
        
        StartCoroutine(_fb.Authorize(stringArray));
    }
		
    public void OpenUrl( string url )
    {
        if( _fb == null || url == null || url == "") {
            if (World.UseDebugLog)
                Debug.LogWarning("OpenUrl ERROR = OpenUrl");
            return;
        }
        
        if (World.UseDebugLog)
            Debug.LogWarning( "OpenUrl = " + url );
        Dictionary<string,string> jj = new Dictionary<string,string>();
        StartCoroutine( _fb.Dialog( url, jj ) );
    }

    void SaveSession()
    {
        string oldAccessToken = _fb.accessToken;
        PlayerPrefs.SetString("access_token", oldAccessToken); 
        PlayerPrefs.Save();
    }
    
    void OnDestroy()
    {
        string oldAccessToken = _fb.accessToken;
        PlayerPrefs.SetString("access_token", oldAccessToken); 
        PlayerPrefs.Save();
    }
    
    void Load()
    {
        // GetString yields an empty string when the key was never saved, and the expiry is always
        // reset to 0 rather than restored.
        string oldAccessToken = PlayerPrefs.GetString("access_token"); 
        long oldAccessExpires = 0; 
        _fb.accessToken=oldAccessToken;
        _fb.accessExpires=oldAccessExpires;
        
    }
    
    public void FacebookDelegate(string result) 
    {
		this.result = result;

		// The stored delegate is not cleared after a call, so later results, including those from
		// the delegate-less Login overload, still go to the last delegate given.
		if (this.action != null)
      		this.action(null, 
				new IxtaFen.ElementEventArgs(0, result, result, null));
      
		Debug.Log(result);
    }
	
    public void Login(IxtaFen.ElementBase.ClickEventDelegate _delegate) {
        action = _delegate;
		Authorize ();
    }
	public void Login() {
		Authorize ();
    }
	
	public void StartRequestFeed(string _message) {
	  	Dictionary<string,string> requestDictionary = new Dictionary<string, string>();
	  	requestDictionary.Add("message", _message);
		
		var www = _fb.Request("me/feed", requestDictionary, "POST" );
		StartCoroutine(www);
    }
    
	public void Request(IxtaFen.ElementBase.ClickEventDelegate _delegate, string graphPath, Dictionary<string,string> param, string method) {
        // Replaces any earlier delegate, so only the most recent caller of Login or Request
        // receives results.
        action = _delegate;
        StartCoroutine(_fb.Request(graphPath, param, method));
    }
	
	public string GetAccessToken() {
		return _fb.accessToken;
	}
}
