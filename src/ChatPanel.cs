/*
 * Lays out and draws a chat view with two parts: a message scroll area and a side list of
 * contacts. Each message or contact becomes an HTMLContent element whose height is estimated from
 * measured single-line text. The constructor fits both scroll groups' view rects inside their
 * boxes. AddMessage builds message elements, and UpsertContent adds or refreshes a contact keyed
 * by Tag in the static contentCache. Draw renders only while the state set through SetActive is
 * messages.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using IxtaFen;
using Common = Utility.Common;

//=============================================================================

partial class ChatPanel 
{
	#region code
	internal const int SmallLimit = 64;
	
	internal const int LargeLimit = 128;
	
	internal const int Margin = 10;
	#endregion
	
	internal GuildChatCanvas chatView;
	
	/// <summary>
	/// Shared by every ChatPanel instance and keyed by ChatMessage.Tag. UpsertContent uses it
	/// directly, so it must be assigned before the first call.
	/// </summary>
	internal static Dictionary<string, ChatMessage> contentCache; 
	
	ChatScreen m_state;
	
	/// <summary>
	/// Flipped on each AddMessage, so consecutive messages alternate between the LabelChatW and
	/// LabelChatB styles.
	/// </summary>
	bool mb_color_selecter;
	
	internal ElementBase.ClickEventDelegate clickHandler;
	
	internal int MaxMessages = 1000;
	
	// --------------------------
	
	string name = string.Empty;
	
	internal ChatPanel(Rect rc, EventHandler _scrollToEnd, ElementBase.ClickEventDelegate refresh)
	{
		m_state = ChatScreen.messages;
		
		// The margin is taken off both width and height so the view rect sits inside its box; for
		// example, a 300-wide scroll group gets a 290-wide view.
		float offset = Margin;
		
		//chat
		chatView = new GuildChatCanvas();
		chatView.Rect = rc;
		
		chatView.ScrollGroupChat.ViewRect = 
			new Rect(0, 0, (float)(chatView.ScrollGroupChat.ScreenRect.width - offset), (float)(chatView.Box.ScreenRect.height - offset));
		chatView.ScrollGroupChat.ScrollPosition = Vector2.zero;
		// Each scroll step moves half the view size, so a 290 by 200 view scrolls by 145 by 100.
		chatView.ScrollGroupChat.ScrollIncrement 
			= new Vector2(chatView.ScrollGroupChat.ViewRect.width/2, chatView.ScrollGroupChat.ViewRect.height/2);
		// friends 
		chatView.ChatSideScrollGroup.ViewRect = 
			new Rect(0, 0, (float)(chatView.ChatSideScrollGroup.ScreenRect.width - offset), (float)(chatView.ChatSideBox.ScreenRect.height - offset));
		chatView.ChatSideScrollGroup.ScrollPosition = Vector2.zero;
		chatView.ChatSideScrollGroup.ScrollIncrement 
			= new Vector2(chatView.ChatSideScrollGroup.ViewRect.width/2, chatView.ChatSideScrollGroup.ViewRect.height/2);
		
		chatView.ChatSideButton.ClickEvent = refresh;
	}
	
	internal void SetActive(ChatScreen curr)
	{
		m_state = curr;
	}
	
	internal void Draw()
	{
		// Only the messages state draws anything; any other ChatScreen value leaves the panel
		// blank.
		switch(m_state) 
		{
			case ChatScreen.messages:
				chatView.Draw();
				break;
		}
	}
	
	internal void UpsertContent(ChatMessage gm)
	{
		// A new tag creates an element, caches the message under that tag and adds the element to
		// the side list, so the same contact is never added twice.
		if (!contentCache.ContainsKey(gm.Tag)){
			HTMLContent cont = new HTMLContent();
			cont.BtnClikEvent = this.BtnClikEvent;
			this.SetContent(cont,gm);
			cont.Tag = gm.Tag;
			contentCache.Add(gm.Tag, gm);
			chatView.ChatSideScrollGroup.AddElement(cont);
			Debug.LogError(" 0 CONTENT --- " + cont.HtmlText);
			return;
		}
		
		// For a known tag, the cached message is replaced and the element already in the side
		// group with that tag is laid out again. The cast expects that element to be an
		// HTMLContent.
		contentCache[gm.Tag] = gm;
		
		HTMLContent spr = (HTMLContent)chatView.ChatSideScrollGroup.FindElementByTag(gm.Tag);
		
		this.SetContent(spr,gm);
		
		Debug.LogError(" 1 CONTENT --- " + spr.HtmlText);
	}
	
	private void SetContent(HTMLContent cont, ChatMessage gm)
	{
		string style = string.Empty;
		GUIStyle guiStyle = null;
		float width_w = 0.0f;
		Vector2 size = Vector2.zero;
		float height = 0.0f;
			   
		// Height is one 35-pixel row for each side-list width the single-line name spans, with 4
		// extra pixels per space. For example, a 250-pixel name with 2 spaces in a 200-wide list
		// gives ceil(258/200) = 2 rows, or 70 pixels.
		style = "LabelChatW";
		guiStyle = StyleSkinManager.GetStyle(style, null);
		width_w = chatView.ChatSideScrollGroup.ScreenRect.width;
		GUIContent _cont = new GUIContent(gm.Name);
		// Word wrap is off only while measuring, so CalcSize returns the full single-line width.
		// It is switched back on afterwards.
		guiStyle.wordWrap = false;
		size = guiStyle.CalcSize(_cont);
		int spaceCount = 0;
		for(int j=0; j<_cont.text.Length; ++j){
			if (_cont.text[j] == ' ') {
				spaceCount++;
			}
		}
		guiStyle.wordWrap = true;
		height = Mathf.CeilToInt((size.x + (spaceCount*4)) / width_w)*35;
		
		cont.ScreenRect = cont.Rect = new Rect(3,0, width_w-6, height);
		cont.HtmlText = gm.GetTableHtml();
		
		// A set clickHandler replaces the click event assigned when the element was created.
		if (clickHandler != null) {
			cont.BtnClikEvent = clickHandler;
		}
	}
	
	/// <summary>
	/// Drops every square and angle bracket so user text adds no bracket syntax to the markup built
	/// around it. Null gives an empty string, and "a&lt;b&gt;[c]" gives "abc".
	/// </summary>
	internal static string StripMarkup(string s)
	{
		if (s == null) return string.Empty;
		System.Text.StringBuilder sb = new System.Text.StringBuilder(s.Length);
		foreach (char c in s) {
			if (c != '[' && c != ']' && c != '<' && c != '>') sb.Append(c);
		}
		return sb.ToString();
	}
	
	internal void AddMessage(ChatScreen is_my, string _time, string nameFrom, int id_from,string nameTo, int id_to, string msg, BattleSide side,bool my_message, bool is_new, bool old_mess)
	{
		HTMLContent cont = null;
		string style = string.Empty;
		GUIStyle guiStyle = null;
		float width_w = 0.0f;
		GUIContent _cont = null;
		Vector2 size = Vector2.zero;
		float height = 0.0f;
		string str_name_from = string.Empty;
		string str_name_to = string.Empty;
		cont = new HTMLContent();
		
		// Own messages always use LabelChatM, but the alternation flag still flips, so the next
		// message continues the pattern.
		style = mb_color_selecter ? "LabelChatW" : "LabelChatB";
		mb_color_selecter = !mb_color_selecter;
		if (my_message) style = "LabelChatM";
		
		guiStyle = StyleSkinManager.GetStyle(style, guiStyle);
		
		// Builds a clickable name token that carries the sender id; brackets are stripped from the
		// name first so it cannot break the token.
		str_name_from = "[bc:LabelChatName&p:" + id_from.ToString() + "&t:"+ StripMarkup(nameFrom.Trim()) +"]";
		str_name_to = string.Empty;
		// A recipient token is added only for a positive id, so an id of 0 or less means a message
		// with no addressee.
		if (id_to > 0) {
			str_name_to = " ## [bc:LabelChatName&p:" + id_to.ToString() + "&t:" + StripMarkup(nameTo.Trim()) + "] ";
		}
		width_w = chatView.ScrollGroupChat.ScreenRect.width;
		cont.HtmlText = 
			"<v style="+style+";width=100%;expheight=true>"
			+"<f>"
			+"<l>"
			+"<t text="+ (is_new ? "[i:green_point] " : string.Empty) + _time + " " + str_name_from + str_name_to + " : "+StripMarkup(msg) + ">"
			+"<f>"
			+"</v>";
		
		// Height is estimated from an uppercased plain-text copy with 25-pixel rows, not from the
		// markup. For example, a 450-pixel line with 10 spaces in a 300-wide view gives
		// ceil(490/300) = 2 rows, or 50 pixels.
		_cont = new GUIContent(_time +" .... "+nameFrom.ToUpper()+nameTo.ToUpper()+" : "+msg.ToUpper());
		guiStyle.wordWrap = false;
		size = guiStyle.CalcSize(_cont);
		int spaceCount = 0;
		for(int j=0; j<_cont.text.Length; ++j){
			if (_cont.text[j] == ' ') {
				spaceCount++;
			}
		}
		guiStyle.wordWrap = true;
		height = Mathf.CeilToInt((size.x + (spaceCount*4)) / width_w)*25;
		
		// Older messages are placed at the current bottom of the chat group; new ones start at y
		// 0.
		if (old_mess) {
			cont.ScreenRect = cont.Rect = new Rect(3, chatView.ScrollGroupChat.GetMaxY(), width_w-6, height);
		} else {
			cont.ScreenRect = cont.Rect = new Rect(3,0, width_w-6, height);
		}
		
		if (clickHandler != null) {
			cont.BtnClikEvent = clickHandler;
		}
		// On the messages screen every element goes through AddElement. Other screens append older
		// messages to the end and add newer ones through AddElement.
		if (is_my == ChatScreen.messages) {
			chatView.ScrollGroupChat.AddElement(cont);
		} else {
			if (old_mess) {
				chatView.ScrollGroupChat.AddElementToEnd(cont);
			} else {
				chatView.ScrollGroupChat.AddElement(cont);
			}
		}
	}
}
