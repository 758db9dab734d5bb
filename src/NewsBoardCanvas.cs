/*
 * Builds the 725 by 330 news board canvas, which holds a single scroll group. The constructor
 * calls Init, which sets the canvas size and name. It then creates the scroll group with
 * whole-canvas bounds and skin scrollbar styles, and adds it to the canvas.
 */
using UnityEngine;
using IxtaFen;

public class NewsBoardCanvas : IxtaFen.Canvas
{
	public ScrollGroup ScrollGroup;

	public NewsBoardCanvas()
	{
		Init();
	}


	public void Init()
	{
		Rect = new Rect(0, 0, 725, 330);
		CanvasName = "InformationBoardNews";
		
		ScrollGroup = new ScrollGroup(this);
		ScrollGroup.ElementName = "ScrollGroup";
		ScrollGroup.Rect = new Rect(0, 0, 100, 100);
		ScrollGroup.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		ScrollGroup.Text = "ScrollGroup";
		ScrollGroup.Color = new Color(1f, 1f, 1f, 1f);
		ScrollGroup.ParentRect = new Rect(462.5f, 274.5f, 725f, 330f);
		ScrollGroup.HorizontalStyle = StyleSkinManager.GetStyle("horizontalscrollbar", ScrollGroup.HorizontalStyle);
		ScrollGroup.VerticalStyle = StyleSkinManager.GetStyle("verticalscrollbar", ScrollGroup.VerticalStyle);
		ScrollGroup.HandleClick = false;
		ScrollGroup.Rotation = 0f;
		AddElement(ScrollGroup);
	}
}
