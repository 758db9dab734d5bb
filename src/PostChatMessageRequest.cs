/*
 * Posts a chat message to chat/post_message/ as a form with the page, recipient id and name, and
 * the text. only_post and private are sent as 1 only when their flags are set and are left out
 * otherwise.
 */
using UnityEngine;

internal class PostChatMessageRequest : Packet
{
	internal PostChatMessageRequest(int id_to, string name_to, string message, int page, bool only_post, bool _private)
	{
		this.m_form.AddField("page", page);
		if (only_post)
		{
			this.m_form.AddField("only_post", 1);
		}
		this.m_form.AddField("id_to", id_to);
		if (_private)
		{
			this.m_form.AddField("private", 1);
		}
		this.m_form.AddField("name_to", name_to);
		this.m_form.AddField("message", message);
	}

	internal override string GetAddUrl()
	{
		return "chat/post_message/";
	}

	internal override string GetModelName()
	{
		return "chat_messages;user";
	}
}
