/*
 * Builds a 650 by 260 canvas with relative layout. The constructor calls Init, which adds a Box
 * styled BoxChat first and then a ScrollGroupChat that has the horizontal and vertical scrollbar
 * styles.
 */
using UnityEngine;
using IxtaFen;

public class ChatRoom : IxtaFen.Canvas
{
	public Box Box;
	public ScrollGroupChat ScrollGroupChat;
	public ChatRoom()
	{
		Init();
	}
	public void Init()
	{
		Rect = new Rect(0f, 0f, 650f, 260f);
		CanvasName = "ChatRoomCanva";
		Box = new Box(this);
		{
			Box.ElementName = "Box";
			Box.Rect = new Rect(0f, 0f, 100f, 100f);
			Box.LayoutMode =ElementBase.ElementLayoutMode.Relative;
			Box.Text = string.Empty;
			Box.Color = new Color(1f, 1f, 1f, 1f);
			// The width and height repeat the canvas Rect's 650 by 260.
			Box.ParentRect = new Rect(392f, 292f, 650f, 260f);
			Box.Rotation = 0f;
			Box.Style = StyleSkinManager.GetStyle("BoxChat",Box.Style);
			Box.HandleClick = false;
			AddElement(Box);
		}
		ScrollGroupChat = new ScrollGroupChat(this);
		{
			ScrollGroupChat.ElementName = "ScrollGroup";
			// This has the same 100 by 100 size as the Box, shifted down by 1 (y 1 versus 0).
			ScrollGroupChat.Rect = new Rect(0f, 1f, 100f, 100f);
			ScrollGroupChat.LayoutMode =ElementBase.ElementLayoutMode.Relative;
			ScrollGroupChat.Text = "ScrollGroup";
			ScrollGroupChat.Color = new Color(1f, 1f, 1f, 1f);
			ScrollGroupChat.ParentRect = new Rect(392f, 292f, 650f, 260f);
			ScrollGroupChat.HorizontalStyle = StyleSkinManager.GetStyle("horizontalscrollbar",ScrollGroupChat.HorizontalStyle);
			ScrollGroupChat.VerticalStyle = StyleSkinManager.GetStyle("verticalscrollbar",ScrollGroupChat.VerticalStyle);
			ScrollGroupChat.HandleClick = false;
			ScrollGroupChat.Rotation = 0f;
			AddElement(ScrollGroupChat);
		}
	}
}
