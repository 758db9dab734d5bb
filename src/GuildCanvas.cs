/*
 * Builds the guild screen's layout on an 800 by 480 design canvas: a background with the "guild"
 * texture, a template rectangle, a WindowEx frame with tab buttons along its top, and a DesignRect
 * inside the frame. GuildScreen reads and sets the selected tab through WindowEx.GetValue and
 * SetValue, and places each tab's content canvas at DesignRect.ScreenRect, so those two fields are
 * what the screen depends on.
 */
using IxtaFen;
using UnityEngine;

public class GuildCanvas : IxtaFen.Canvas
{
	public DrawTextureAnimBgPlaneElement DrawTextureAnimBg;

	public DesignRect DesignRectTemplate;

	public WindowEx WindowEx;

	public DesignRect DesignRect;

	public GuildCanvas()
	{
		Init();
	}

	public void Init()
	{
		Rect = new Rect(0f, 0f, 800f, 480f);
		CanvasName = "Guild";

		DrawTextureAnimBg = new DrawTextureAnimBgPlaneElement(this);
		DrawTextureAnimBg.ElementName = "DrawTextureAnimBg";
		DrawTextureAnimBg.Rect = new Rect(0f, 0f, 100f, 100f);
		DrawTextureAnimBg.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		DrawTextureAnimBg.Text = "DrawTextureAnimBg";
		DrawTextureAnimBg.Color = new Color(1f, 1f, 1f, 1f);
		DrawTextureAnimBg.ScaleMode = ScaleMode.ScaleToFit;
		DrawTextureAnimBg.Rotation = 0f;
		DrawTextureAnimBg.TextureName = "guild";
		DrawTextureAnimBg.ParentRect = new Rect(0f, 0f, 800f, 480f);
		DrawTextureAnimBg.HandleClick = false;
		AddElement(DrawTextureAnimBg);

		DesignRectTemplate = new DesignRect(this);
		DesignRectTemplate.ElementName = "DesignRectTemplate";
		DesignRectTemplate.Rect = new Rect(0f, 0f, 9.09091f, 8.57143f);
		DesignRectTemplate.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		DesignRectTemplate.HandleClick = false;
		AddElement(DesignRectTemplate);

		WindowEx = new WindowEx(this);
		WindowEx.ElementName = "WindowEx";
		// The frame spans 3 to 97 across and about 9.7 to 97.9 down, in the same Relative units as
		// its siblings.
		WindowEx.Rect = new Rect(3f, 9.67261f, 94f, 88.2f);
		WindowEx.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		WindowEx.Text = "WindowEx";
		WindowEx.Color = new Color(1f, 1f, 1f, 1f);
		// Each style is looked up by name in the skin, with the element's current style passed as
		// the second argument.
		WindowEx.StyleBackground = StyleSkinManager.GetStyle("WindowBackground", WindowEx.StyleBackground);
		WindowEx.StyleFrame = StyleSkinManager.GetStyle("WindowDialog", WindowEx.StyleFrame);
		WindowEx.StyleTitle = StyleSkinManager.GetStyle("windowtitle", WindowEx.StyleTitle);
		WindowEx.StyleButtons = StyleSkinManager.GetStyle("ToggleButtonTabSmall", WindowEx.StyleButtons);
		WindowEx.TitleText = string.Empty;
		WindowEx.ShowTitle = true;
		WindowEx.TitleWidth = 70f;
		WindowEx.TitleMarignY = -3.5f;
		WindowEx.ButtonPadding = 10f;
		WindowEx.ButtonSize = 10f;
		WindowEx.WinOverButtonsPxl = 10f;
		WindowEx.Rotation = 0f;
		WindowEx.TabStyle = WindowEx.TabSide.Top;
		WindowEx.ParentRect = new Rect(0f, 0f, 800f, 480f);
		WindowEx.HandleClick = false;
		AddElement(WindowEx);

		// Content area, 5 to 95 across and 19 to 95 down, so it lies within the frame's 3 to 97 by
		// 9.7 to 97.9.
		DesignRect = new DesignRect(this);
		DesignRect.ElementName = "DesignRect";
		DesignRect.Rect = new Rect(5f, 19f, 90f, 76f);
		DesignRect.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		DesignRect.HandleClick = false;
		AddElement(DesignRect);

	}
}
