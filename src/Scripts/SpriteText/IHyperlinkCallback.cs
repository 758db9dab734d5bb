/*
 * Notifications for entering, activating and leaving a hyperlink, each passing the hyperlink
 * string.
 */
using UnityEngine;

public interface IHyperlinkCallback
{
	void onHyperlinkEnter(string hyperlink);
	void onHyperLinkActivated(string hyperlink);
	void onHyperlinkLeave(string hyperlink);
}
