/*
 * Builds an 800x480 board from a background texture that fills the whole canvas, a window with
 * tabs along its lower edge and two layout rectangles. The constructor calls Init, which creates
 * each element, sets its relative rect and styles, and passes it to AddElement in the order
 * written. The texture comes from ResourceCache.Load with a load callback, and the window's styles
 * come from StyleSkinManager by name.
 */
using UnityEngine;
using IxtaFen;

public partial class InformationBoardCanvas : Canvas
{
	
		public DrawTextureGraphics DrawTexture;
		public DesignRect DesignRectTemplate;
		public WindowEx WindowEx;
		public DesignRect DesignRect;
	
		public InformationBoardCanvas()
		{
				Init();
		}

		public void Init()
		{
				//Init self Properies
				Rect = new Rect(0, 0, 800, 480);
				CanvasName = "InformationBoard";

				DrawTexture = new DrawTextureGraphics(this);
				DrawTexture.ElementName = "DrawTexture";
				// 0,0,100,100 in Relative mode covers the full 800x480 canvas.
				DrawTexture.Rect = new Rect(0, 0, 100, 100);
				DrawTexture.LayoutMode = ElementBase.ElementLayoutMode.Relative;
				DrawTexture.Text = "DrawTexture";
				DrawTexture.Color = new Color(1, 1, 1, 1);
				DrawTexture.ParentRect = new Rect(276, 95, 800, 480);

				ResourceCallback textureCallback = new ResourceCallback(new LoadCallback(OnBoardTextureLoaded), null);
				// The result is cast with a direct cast, so a non-Texture2D result throws
				// InvalidCastException.
				DrawTexture.Texture = (Texture2D)ResourceCache.Load("inf_board_bg", textureCallback);
				DrawTexture.Rotation = 0;

				DrawTexture.HandleClick = false;
				AddElement(DrawTexture);

				DesignRectTemplate = new DesignRect(this);
				DesignRectTemplate.ElementName = "DesignRectTemplate";
				// 8.75% of 800 by 8.333333% of 480 gives a 70x40 px rectangle at the top left.
				DesignRectTemplate.Rect = new Rect(0, 0, 8.75f, 8.333333f);
				DesignRectTemplate.LayoutMode = ElementBase.ElementLayoutMode.Relative;
				DesignRectTemplate.HandleClick = false;
				AddElement(DesignRectTemplate);

				WindowEx = new WindowEx(this);
				WindowEx.ElementName = "WindowEx";
				// Starts 10% down and runs 88%, from 48 px to 470 px of the 480 px height.
				WindowEx.Rect = new Rect(0, 10, 100, 88);
				WindowEx.LayoutMode = ElementBase.ElementLayoutMode.Relative;
				WindowEx.Text = "WindowEx";
				WindowEx.Color = new Color(1, 1, 1, 1);
				WindowEx.ParentRect = new Rect(276, 95, 800, 480);

				WindowEx.StyleBackground = StyleSkinManager.GetStyle("WindowBackground", WindowEx.StyleBackground);
				WindowEx.StyleFrame = StyleSkinManager.GetStyle("WindowDialog", WindowEx.StyleFrame);
				WindowEx.StyleTitle = StyleSkinManager.GetStyle("windowtitle", WindowEx.StyleTitle);
				WindowEx.StyleButtons = StyleSkinManager.GetStyle("ToggleButtonTabSmall", WindowEx.StyleButtons);

				WindowEx.TitleText = string.Empty;
				WindowEx.ShowTitle = true;
				WindowEx.TitleWidth = 50;
				// The negative margin raises the title 3.5 above its default spot.
				WindowEx.TitleMarignY = -3.5f;
				// Tabs sit along the lower edge, unlike the top tabs of the inventory panel.
				WindowEx.TabStyle = WindowEx.TabSide.Bottom;
				WindowEx.ButtonPadding = 15;
				WindowEx.ButtonSize = 7.3f;
				WindowEx.WinOverButtonsPxl = 5;
				WindowEx.Rotation = 0;

				WindowEx.HandleClick = false;
				AddElement(WindowEx);

				DesignRect = new DesignRect(this);
				DesignRect.ElementName = "DesignRect";
				// 90.625% of 800 by 68.75% of 480 gives a 725x330 px area inside the window,
				// starting about 37 px from the left.
				DesignRect.Rect = new Rect(4.599998f, 19.77046f, 90.625f, 68.75f);
				DesignRect.LayoutMode = ElementBase.ElementLayoutMode.Relative;
				DesignRect.HandleClick = false;
				AddElement(DesignRect);
		}

}
