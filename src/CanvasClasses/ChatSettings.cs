/*
 * Runs the chat screen: Init builds a ChatCanvas inside the base window, takes the recipient from
 * the state it is given and posts at once. Post sends a PostChatMessageRequest for the static
 * Page, with or without text, and OnMessages appends each message not yet seen to the scroll group
 * as one HTML line. Update posts again once 30 seconds pass, so the page keeps being polled while
 * the screen is shown.
 */
using System.Collections;
using System.Collections.Generic;
using IxtaFen;
using UnityEngine;

/// <summary>The village chat: the messages of the page Page, a field to write one (to all, or to the player picked in the online list) and the way to the online list.</summary>
internal class ChatSettings : ScreenBase
{
	/// <summary>The chat page shown (0: the newest).</summary>
	internal static int Page;

	private const float RefreshSeconds = 30f;

	private ChatCanvas canvas;

	/// <summary>
	/// Null means messages go to everyone (id 0, empty name); GetState hands it out and Init takes
	/// it back.
	/// </summary>
	private ChatMessage recipient;

	private float lastRefresh;

	/// <summary>
	/// Flips after every added message, the player's own included: other, own, other gives B, M, B,
	/// while other, other gives B, W.
	/// </summary>
	private bool colorSwitch;

	/// <summary>
	/// Holds the key time|id_from|message of each added message; a key already present is skipped,
	/// so repeated polls of one page add nothing new.
	/// </summary>
	private HashSet<string> shown = new HashSet<string>();

	internal override ScreenId ScreenID
	{
		get
		{
			return ScreenId.chat;
		}
	}

	internal override void Show(bool bShow)
	{
	}

	internal override void ShowHUD()
	{
	}

	internal override int GetStartStepTutorial(int step)
	{
		return -1;
	}

	internal override object GetState()
	{
		return recipient;
	}

	internal override void Init(object state)
	{
		if (ScreenHandler.CurrentState == LoadState.done)
		{
			InitMusic(m_BgMusicClipName);
		}
		recipient = state as ChatMessage;
		Rect b = World.BaseWindowRect;
		canvas = new ChatCanvas();
		// With an 800 by 480 base window this gives x 40, y 48, a width of 720 and a height of
		// 273.6.
		canvas.Rect = new Rect(b.width * 0.05f, b.height * 0.1f, b.width * 0.9f, b.height * 0.57f);
		m_BackBtn.Rect = WorkWindow.BackRect;
		canvas.ScrollGroupChat.ViewRect = new Rect(0f, 0f, canvas.ScrollGroupChat.ScreenRect.width - 10f, canvas.Box.ScreenRect.height - 10f);
		canvas.ScrollGroupChat.ScrollPosition = Vector2.zero;
		canvas.TextField.MaxLength = ChatPanel.LargeLimit;
		canvas.ButtonSend.Text = Locale.GetText(ClientTextId.BTN_SEND);
		canvas.ButtonSend.ClickEvent = OnSendClick;
		canvas.ButtonOnline.ClickEvent = OnOnlineClick;
		Post(string.Empty);
	}

	private void Post(string message)
	{
		lastRefresh = Time.time;
		// int.Parse throws FormatException if the recipient's Tag is not a whole number.
		int idTo = recipient == null ? 0 : int.Parse(recipient.Tag);
		string nameTo = recipient == null ? string.Empty : recipient.Name;
		// The last flag is true only for non-empty text sent to a picked recipient.
		Packet packet = new PostChatMessageRequest(idTo, nameTo, message, Page, false, recipient != null && message != string.Empty);
		ServerHandler.SendPacketWithHandler(packet, OnMessages);
	}

	/// <summary>The page of messages, newest first (added oldest first, each once): time, id_from, name_from, id_to, name_to, message, is_new.</summary>
	private void OnMessages(object sender, System.EventArgs e)
	{
		ArrayList list = sender as ArrayList;
		if (list == null || canvas == null)
		{
			return;
		}
		// Walked from the end, so the oldest message is appended first and the newest lands at the
		// bottom.
		for (int i = list.Count - 1; i >= 0; i--)
		{
			Dictionary<string, object> msg = (Dictionary<string, object>)list[i];
			if (!shown.Add(Get(msg, "time") + "|" + Get(msg, "id_from") + "|" + Get(msg, "message")))
			{
				continue;
			}
			AddMessage(Get(msg, "time"), Get(msg, "name_from"), GetInt(msg, "id_from"), Get(msg, "name_to"), GetInt(msg, "id_to"), Get(msg, "message"), msg.ContainsKey("is_new") && (bool)msg["is_new"]);
		}
	}

	private static string Get(Dictionary<string, object> msg, string key)
	{
		return msg.ContainsKey(key) && msg[key] != null ? msg[key].ToString() : string.Empty;
	}

	private static int GetInt(Dictionary<string, object> msg, string key)
	{
		// Convert.ToInt32 gives 0 for a null value and throws FormatException for non-numeric
		// text.
		return msg.ContainsKey(key) ? System.Convert.ToInt32(msg[key]) : 0;
	}

	private void AddMessage(string time, string nameFrom, int idFrom, string nameTo, int idTo, string text, bool isNew)
	{
		text = ChatPanel.StripMarkup(text);
		string style = idFrom.ToString() == m_Char.m_UserID ? "LabelChatM" : (colorSwitch ? "LabelChatW" : "LabelChatB");
		colorSwitch = !colorSwitch;
		// A message with id_to of 0 or less gets no recipient link.
		string to = idTo > 0 ? " ## [bc:LabelChatName&p:" + idTo + "&t:" + nameTo.Trim() + "] " : string.Empty;
		HTMLContent content = new HTMLContent();
		content.HtmlText = "<v style=" + style + ";width=100%;expheight=true><f><l><t text=" + (isNew ? "[i:green_point] " : string.Empty) + time + " [bc:LabelChatName&p:" + idFrom + "&t:" + nameFrom.Trim() + "]" + to + " : " + text + "><f></v>";
		GUIStyle guiStyle = StyleSkinManager.GetStyle(style, null);
		float width = canvas.ScrollGroupChat.ScreenRect.width;
		Vector2 size = guiStyle.CalcSize(new GUIContent(time + " .... " + nameFrom + nameTo + " : " + text));
		// A rough line count: the width of the text on one line over the group's width, rounded
		// up, at least 1, times 25; a width of 1100 in a 500-wide group gives 3 lines, 75 high.
		float height = Mathf.Max(1, Mathf.CeilToInt(size.x / width)) * 25f;
		content.ScreenRect = content.Rect = new Rect(3f, canvas.ScrollGroupChat.GetMaxY(), width - 6f, height);
		content.BtnClikEvent = OnNameClick;
		canvas.ScrollGroupChat.AddElementToEnd(content);
	}

	/// <summary>A name in a message was clicked: a private message to that player (MessageDialog); the page is read again once it is sent.</summary>
	private void OnNameClick(object sender, ElementEventArgs e)
	{
		int id;
		// A click whose sender is not a number, is id 0 or is the player's own id does nothing.
		if (!int.TryParse(sender.ToString(), out id) || id == 0 || id.ToString() == m_Char.m_UserID)
		{
			return;
		}
		new MessageDialog(id, e.elementText, Page, OnMessages, true);
	}

	/// <summary>The message written, made safe for the chat's markup and cut to the chat's length; an empty one is not sent.</summary>
	private void OnSendClick(object sender, ElementEventArgs e)
	{
		string text = MessageDialog.SanitizeMessage(canvas.TextField.Value, ChatPanel.LargeLimit).Trim();
		if (text == string.Empty)
		{
			return;
		}
		canvas.TextField.Value = string.Empty;
		// Back to page 0, so the reply shows the newest messages.
		Page = 0;
		Post(text);
	}

	private void OnOnlineClick(object sender, ElementEventArgs e)
	{
		World.ChangeScreen(ScreenId.online, new ScreenState2());
	}

	internal override void Update()
	{
		base.Update();
		// Any post, a send included, restarts this 30-second wait through lastRefresh.
		if (canvas != null && Time.time - lastRefresh > RefreshSeconds)
		{
			Post(string.Empty);
		}
	}

	internal override void Draw()
	{
		if (canvas != null)
		{
			canvas.Draw();
		}
		base.Draw();
	}

	protected override void OnDestroy()
	{
		if (canvas != null)
		{
			canvas.Delete();
		}
	}

	public override Canvas GetScreenCanvas()
	{
		return canvas;
	}
}
