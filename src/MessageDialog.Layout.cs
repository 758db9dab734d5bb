/*
 * ShowWindow builds a text field capped at maxLetters and refilled with the last messageText,
 * binds it as HTML element 0 beside the user name, and hands OnButton the buttons; any button
 * clears isDialogOpen first.
 */
using System.Collections;
using System.Collections.Generic;
using IxtaFen;

// The half of MessageDialog that opens it (dialog 131: a text field for the message to the player) and sends
// what was written to the chat.
internal partial class MessageDialog
{
	private void ShowWindow()
	{
		messageField = new TextField();
		messageField.MaxLength = maxLetters;
		messageField.Style = StyleSkinManager.GetStyle("TextFieldHero", messageField.Style);
		messageField.Value = messageText;
		DialogOptions traits = new DialogOptions();
		traits.WindowId = 131;
		traits.HtmlParams = new Dictionary<string, object>();
		traits.HtmlParams.Add("name", userName);
		traits.UseHtmlParams = true;
		traits.HtmlElements = new Dictionary<int, ElementClickInfo>();
		ElementClickInfo field = new ElementClickInfo();
		field.element = messageField;
		traits.HtmlElements.Add(0, field);
		traits.UseHtmlElements = true;
		traits.ButtonList = new ArrayList { DialogButton.Send_Message, DialogButton.Back };
		traits.Host = new DialogCallback(OnButton);
		isDialogOpen = true;
		ScreenBase.OpenDialog(new DialogController(traits));
	}

	private bool OnButton(object sender, DialogButton button)
	{
		isDialogOpen = false;
		if (button != DialogButton.Send_Message)
		{
			return true;
		}
		// The sanitized text is kept in messageText before the blank check, so a reopened dialog
		// shows it again.
		messageText = SanitizeMessage(messageField.Value, maxLetters);
		if (messageText.Trim() == string.Empty)
		{
			// A message of only spaces is not sent: the handler returns false and isDialogOpen is
			// set back to true.
			isDialogOpen = true;
			return false;
		}
		ServerHandler.SendPacketWithHandler(new PostChatMessageRequest(userId, userName, messageText, page, !isDirect, isPrivateMessage), callback);
		return true;
	}
}
