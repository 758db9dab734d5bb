using System.Collections.Generic;
using System.Collections.Specialized;
using UnityEngine;

/// <summary>
/// A request to the game server: a POST of m_form's fields to the server URL plus GetAddUrl().
/// The answer's keys named in GetModelName() (";"-separated) get the sender's handler.
/// </summary>
internal abstract class Packet
{
	internal static ScreenId ScreenToSend = ScreenId.invalid;
	/// <summary>
	/// Ids start at 1 and grow by one per packet made.
	/// </summary>
	private static long lastId;

	protected RequestForm m_form;
	internal int counter;
	private long id;
	private bool isCache;
	private List<string> handledKeys = new List<string>();

	protected Packet()
	{
		// Created here so subclass constructors, such as OnlineUsersPacket's, can add fields
		// before Init.
		m_form = new RequestForm();
		id = ++lastId;
	}

	internal abstract string GetAddUrl();

	internal virtual string GetModelName()
	{
		return string.Empty;
	}

	internal virtual string GetHS()
	{
		return ServerHandler.serverTag;
	}

	internal virtual bool IsSendSpinner()
	{
		return true;
	}

	protected virtual bool IsSendScreenId()
	{
		return true;
	}

	/// <summary>The fields every request carries: device, client version, referer and session tag.</summary>
	internal static void InitForm(RequestForm form, string hs)
	{
		form.AddField("device_ID", ServerHandler.GetDeviceUniqueId());
		form.AddField("version", ServerHandler.GetClientVersion());
		form.AddField("referer", (int)ServerHandler.referer);
		form.AddField("hs", hs);
	}

	internal void Init()
	{
		InitForm(m_form, GetHS());
		if (IsSendScreenId())
		{
			// A ScreenToSend other than invalid takes the place of the current screen.
			ScreenId screen = ScreenToSend != ScreenId.invalid ? ScreenToSend : World.GetCurrentScreenId();
			m_form.AddField("sc_id", (int)screen);
		}
		if (IsSendSpinner())
		{
			World.Instance.GameStateHolder.SetFlag("packet", true);
		}
		// Cleared so a packet sent again calls its handlers again.
		handledKeys.Clear();
	}

	internal long GetID()
	{
		return id;
	}

	internal string GetURI()
	{
		return ServerHandler.serverUrl + GetAddUrl();
	}

	internal string GetUrl()
	{
		return GetURI();
	}

	internal WWWForm GetForm()
	{
		return m_form.GetForm();
	}

	internal NameValueCollection GetDataParams()
	{
		return m_form.GetDataParams();
	}

	internal bool IsCache()
	{
		return isCache;
	}

	internal void AddCache()
	{
		isCache = true;
	}

	/// <summary>
	/// True when the sender's handler has already been given to this key of the answer: each key calls it once.
	/// </summary>
	internal bool UseEvent(string key)
	{
		if (handledKeys.Contains(key))
		{
			return true;
		}
		// Only errorID and keys inside the model name are recorded; other keys return false every
		// time. Contains tests substrings of the whole string, so with "online" the key "line"
		// also counts.
		if (key == "errorID" || GetModelName().Contains(key))
		{
			handledKeys.Add(key);
		}
		return false;
	}

	internal string GetDbgInf()
	{
		return GetURI() + m_form.BuildQueryString();
	}
}
