/*
 * Plain data holder pairing a screen id, a notification code and an event handler, with no logic
 * of its own.
 */
using System;
using IxtaFen;

internal class ScreenState
{
	internal ScreenId PrimaryElement;
	internal NotificationCode SecondaryElement;
	internal System.EventHandler ChangeHandler;
}
