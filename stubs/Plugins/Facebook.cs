// Stand-in for the Facebook SDK plug-in (class Facebook): a sign-in service with no network behind it. An account is
// signed in at the service only by SignIn (a test's own call: no real sign-in is made); Authorize then hands the game
// that account's token and answers "completed", else an error. Graph requests are answered from the signed-in account
// when they carry its token: "me" gives its id and name, a POST to "me/feed" is kept in Posts. The dialogs open in the
// browser (Application.OpenURL). Every answer comes back through the result delegate (a message to the named object).
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Facebook
{
	static Facebook s_Instance;
	static string s_Id, s_Name, s_Token;
	public static string DialogUrl = "https://www.facebook.com/dialog/";

	// The messages posted to the signed-in account's feed.
	public static readonly List<string> Posts = new List<string>();

	public string appId;
	public string accessToken = "";
	public long accessExpires;
	string m_ResultObject, m_ResultMethod;

	public static Facebook GetFacebook() { return s_Instance ?? (s_Instance = new Facebook()); }
	public void Initialize(string applicationId) { appId = applicationId; }
	public void SetResultDelegate(string objectName, string methodName) { m_ResultObject = objectName; m_ResultMethod = methodName; }
	public bool IsSessionValid() { return !string.IsNullOrEmpty(accessToken) && accessToken == s_Token; }

	// The account signed in at the service (null: none), and nothing posted yet.
	public static void SignIn(string id, string name, string token)
	{
		s_Id = id;
		s_Name = name;
		s_Token = token;
		Posts.Clear();
	}

	void Result(string result)
	{
		GameObject go = m_ResultObject == null ? null : GameObject.Find(m_ResultObject);
		if (go != null && m_ResultMethod != null) go.SendMessage(m_ResultMethod, result, SendMessageOptions.DontRequireReceiver);
	}

	static string Error(string message)
	{
		return "{\"error\":{\"type\":\"OAuthException\",\"message\":\"" + message + "\"}}";
	}

	public IEnumerator Authorize(string[] permissions)
	{
		yield return null;
		if (s_Token == null)
		{
			Result(Error("not logged in"));
			yield break;
		}
		accessToken = s_Token;
		accessExpires = 0;
		Result("completed");
	}

	public IEnumerator Dialog(string action, Dictionary<string, string> param)
	{
		string url = action.StartsWith("http") ? action : DialogUrl + action;
		Application.OpenURL(url);
		yield return null;
		Result("");
	}

	public IEnumerator Request(string graphPath, Dictionary<string, string> param, string method)
	{
		yield return null;
		string path = graphPath.Trim('/');
		if (!IsSessionValid())
			Result(Error("invalid access token"));
		else if (path == "me" && method != "POST")
			Result("{\"id\":\"" + s_Id + "\",\"name\":\"" + s_Name + "\"}");
		else if (path == "me/feed" && method == "POST")
		{
			string message;
			Posts.Add(param != null && param.TryGetValue("message", out message) ? message : null);
			Result("{\"post_id\":\"" + s_Id + "_" + Posts.Count + "\"}");
		}
		else
			Result(Error("unknown path " + path));
	}
}
