/*
 * Holds the state of a dialog for writing to one user: each constructor records the target id and
 * name, plus optional flags, a page and a callback, and then calls ShowWindow. SanitizeMessage is
 * a static helper that cleans message text and wraps long words.
 */
using IxtaFen;
using System;

internal partial class MessageDialog
{
	private TextField messageField;

	private TextField subjectField;

	private System.EventHandler callback;

	private int userId = -1;

	private string userName = string.Empty;

	private string messageText = string.Empty;

	private int page = -1;

	private bool isDirect;

	private bool isPrivateMessage = true;

	internal static bool isDialogOpen;

	private static int maxLetters = 256;

	private bool withFriendship = true;

	internal MessageDialog(bool withFriendsship, int id, string name)
	{
		withFriendship = withFriendsship;
		isDirect = true;
		userId = id;
		userName = name;
		ShowWindow();
	}

	internal MessageDialog(int id, string name)
	{
		isDirect = true;
		userId = id;
		userName = name;
		ShowWindow();
	}

	internal MessageDialog(int id, string name, bool isPrivateMessage)
	{
		isDirect = true;
		this.isPrivateMessage = isPrivateMessage;
		userId = id;
		userName = name;
		ShowWindow();
	}

	/// <summary>
	/// Unlike the other constructors, this one leaves isDirect false and stores a page and a
	/// callback.
	/// </summary>
	internal MessageDialog(int id, string name, int page, System.EventHandler eh, bool isPrivateMessage)
	{
		this.isPrivateMessage = isPrivateMessage;
		userId = id;
		userName = name;
		this.page = page;
		callback = eh;
		ShowWindow();
	}

	internal static string SanitizeMessage(string inputStr, int _lettersInMessage1)
	{
		// Characters are replaced and each '=' is doubled before the length cut, so a doubled '='
		// counts twice against the limit.
		string text = inputStr;
		text = text.Replace("[", "(").Replace("]", ")").Replace(";", ",")
			.Replace('\n', ' ')
			.Replace("=", "==");
		text = text.Replace("<", "(").Replace(">", ")").Replace('\t', ' ')
			.Replace('\r', ' ');
		if (text.Length > _lettersInMessage1)
		{
			text = text.Substring(0, _lettersInMessage1);
		}
		// Words over 15 characters get a space every 15. For a 20-character word, num is 2: a
		// space goes in at 15, then j = 2 stops because 30 is not below 21, leaving 15 + 5. Empty
		// pieces from repeated spaces are kept.
		string[] array = text.Split(' ');
		text = string.Empty;
		for (int i = 0; i < array.Length; i++)
		{
			string text2 = array[i];
			if (text2.Length > 15)
			{
				int num = UnityEngine.Mathf.CeilToInt(text2.Length / 15f);
				for (int j = 1; j <= num; j++)
				{
					if (j * 15 < text2.Length)
					{
						text2 = text2.Insert(j * 15, " ");
					}
				}
			}
			text = text + text2 + " ";
		}
		text = text.TrimEnd(' ');
		return text;
	}

	internal void Delete()
	{
		ScreenBase.RemoveDialog(131);
	}
}
