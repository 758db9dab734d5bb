// Stand-in for the Facebook SDK plug-in (class Facebook): Graph API requests over HTTP with the access token; the
// login and the dialogs open in the browser (Application.OpenURL) and their answers come back through the result
// delegate (a message sent to the named game object).
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class Facebook
{
	static Facebook s_Instance;
	public static string GraphUrl = "https://graph.facebook.com/";
	public static string DialogUrl = "https://www.facebook.com/dialog/";

	public string appId;
	public string accessToken = "";
	public long accessExpires;
	string m_ResultObject, m_ResultMethod;

	public static Facebook GetFacebook() { return s_Instance ?? (s_Instance = new Facebook()); }
	public void Initialize(string applicationId) { appId = applicationId; }
	public void SetResultDelegate(string objectName, string methodName) { m_ResultObject = objectName; m_ResultMethod = methodName; }
	public bool IsSessionValid() { return !string.IsNullOrEmpty(accessToken); }

	void Result(string result)
	{
		GameObject go = m_ResultObject == null ? null : GameObject.Find(m_ResultObject);
		if (go != null && m_ResultMethod != null) go.SendMessage(m_ResultMethod, result, SendMessageOptions.DontRequireReceiver);
	}

	static string Query(Dictionary<string, string> param)
	{
		StringBuilder b = new StringBuilder();
		if (param != null)
			foreach (KeyValuePair<string, string> kv in param)
				b.Append(b.Length == 0 ? "" : "&").Append(WWW.EscapeURL(kv.Key)).Append('=').Append(WWW.EscapeURL(kv.Value));
		return b.ToString();
	}

	// With a session the token is answered at once; without one the login page is opened and the answer says so.
	public IEnumerator Authorize(string[] permissions)
	{
		if (IsSessionValid())
		{
			Result("{\"access_token\":\"" + accessToken + "\",\"expires\":" + accessExpires + "}");
			yield break;
		}
		Application.OpenURL(DialogUrl + "oauth?client_id=" + WWW.EscapeURL(appId ?? "") + "&type=user_agent&display=touch&scope=" + WWW.EscapeURL(string.Join(",", permissions ?? new string[0])));
		yield return null;
		Result("{\"error\":{\"type\":\"OAuthException\",\"message\":\"not logged in\"}}");
	}

	public IEnumerator Dialog(string action, Dictionary<string, string> param)
	{
		Dictionary<string, string> p = new Dictionary<string, string>(param ?? new Dictionary<string, string>());
		p["app_id"] = appId ?? "";
		if (IsSessionValid()) p["access_token"] = accessToken;
		string url = action.StartsWith("http") ? action : DialogUrl + action;
		Application.OpenURL(url + (url.Contains("?") ? "&" : "?") + Query(p));
		yield return null;
		Result("");
	}

	public IEnumerator Request(string graphPath, Dictionary<string, string> param, string method)
	{
		Dictionary<string, string> p = new Dictionary<string, string>(param ?? new Dictionary<string, string>());
		if (IsSessionValid()) p["access_token"] = accessToken;
		string url = GraphUrl + graphPath.TrimStart('/');
		WWW www;
		if (method != null && method.ToUpperInvariant() == "POST")
		{
			WWWForm form = new WWWForm();
			foreach (KeyValuePair<string, string> kv in p) form.AddField(kv.Key, kv.Value);
			www = new WWW(url, form);
		}
		else www = new WWW(url + "?" + Query(p));
		yield return www;
		Result(www.error == null ? www.text : "{\"error\":{\"message\":\"" + www.error.Replace("\"", "'") + "\"}}");
	}
}
