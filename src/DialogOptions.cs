/*
 * Carries the settings DialogController reads when opening a dialog. Defaults mean "use the
 * template": an empty Caption, a null ButtonList or HtmlOverride, and a zero MinSize.
 */
using System.Collections;
using System.Collections.Generic;
using IxtaFen;
using UnityEngine;

internal class DialogOptions : DialogBase
{
	internal ArrayList ButtonList = null;
	internal string Caption = string.Empty;
	internal string BragText;
	internal string HtmlOverride;
	/// <summary>
	/// Stays -1 until set; OpenDialog looks up layout data by this id when no Template is given.
	/// </summary>
	internal int WindowId = -1;
	internal bool ShowButton = true;
	internal bool IsReplace;
	private DialogCallback host;
	internal object Tag;
	internal Dictionary<string, object> HtmlParams;
	internal bool UseHtmlParams;
	internal Dictionary<int, ElementClickInfo> HtmlElements;
	internal bool UseHtmlElements;
	internal Vector2 MinSize = Vector2.zero;
	internal ElementBase.ClickEventDelegate ClickHandler;
	internal DialogWindowData Template = null;
	internal List<Effect> OpenEffects;
	internal List<Effect> CloseEffects;

	internal DialogCallback Host
	{
		get
		{
			return host;
		}
		set
		{
			host = value;
		}
	}
}
