/*
 * Holds one chat contact read from a server dictionary: its name, its online flag and its numeric
 * id (kept as the string Tag), plus an HTML layout template with color, name and user id
 * placeholders.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using MfString = System.String;

partial class ChatMessage
{
	internal MfString Tag = string.Empty;
	
	internal MfString Name = string.Empty;
	
	internal MfString Note = string.Empty;
	
	internal bool IsOnline;
	
	
	string m_tbl = "<h style = LabelChatB; expheight=true;>" +
		"\r\n        <v>\r\n        <f>\r\n        <l>\r\n        <t color=&color;text=&name;>\r\n        <f>\r\n        </v>\r\n        <v width=20%> \r\n        <f>\r\n        " +
		"<b width=17%; height=90%; style=ButtonInfRating; parametr=&userID;>\r\n        <f>\r\n        </v>\r\n        </h>";
	
	internal ChatMessage(Dictionary<string,object> tbl)
	{
		Name = (string)tbl["name"];
		IsOnline = (bool)tbl["is_online"];
		// The id must be boxed as an int, or the cast throws. Its string form becomes the Tag that
		// ChatPanel uses as the cache and element key.
		int tmp = (int)tbl["id"];
		Tag = tmp.ToString();
	}

	internal void Destroy()
	{
		
	}
}
