/*
 * Builds a 360x336 inventory panel with tabs along the top, a button with a label over it and a
 * framed area for HTML text. The constructor calls Init, which creates each element, sets its
 * rect, colours, fonts and styles, and passes it to AddElement in the order written. The tabbed
 * window fills the upper 58.57 percent, and the button, label, box and HTML area share the lower
 * part. Styles come from StyleSkinManager by name and the label's font from ResourceCache.Load
 * with a callback.
 */
using UnityEngine;
using IxtaFen;

public partial class HeroInventoryCanvas : Canvas
{
	
		public WindowEx HeroTabInventory;
		public Button Button;
		public Label Label;
		public DesignRect DesignRect;
		public Box Box;
		public HTMLContent HTMLContent;
	
		public HeroInventoryCanvas()
		{
				Init();
		}

		public void Init()
		{
				//Init self Properies
				Rect = new Rect(0, 0, 360, 336);
				CanvasName = "HeroInventory";

				HeroTabInventory = new WindowEx(this);
				HeroTabInventory.ElementName = "HeroTabInventory";
				// Full width and 58.57% of the 336 px height, about 197 px, leaving the lower part
				// for the button and text area.
				HeroTabInventory.Rect = new Rect(0, 0, 100, 58.57f);
				HeroTabInventory.LayoutMode = ElementBase.ElementLayoutMode.Relative;
				HeroTabInventory.Text = "WindowEx";
				HeroTabInventory.Color = new Color(1, 1, 1, 1);
				HeroTabInventory.ParentRect = new Rect(653, 308, 360, 336);

				HeroTabInventory.StyleBackground = StyleSkinManager.GetStyle("WindowBackgroundInventory", HeroTabInventory.StyleBackground);
				HeroTabInventory.StyleFrame = StyleSkinManager.GetStyle("WindowBorderInventory", HeroTabInventory.StyleFrame);
				HeroTabInventory.StyleButtons = StyleSkinManager.GetStyle("ToggleTabUpper", HeroTabInventory.StyleButtons);

				HeroTabInventory.TitleText = string.Empty;
				// The title is hidden; TabStyle Top places the tab buttons along the upper edge.
				HeroTabInventory.ShowTitle = false;
				HeroTabInventory.TitleWidth = 50;
				HeroTabInventory.TitleMarignY = 0;
				HeroTabInventory.TabStyle = WindowEx.TabSide.Top;
				HeroTabInventory.ButtonPadding = 9;
				HeroTabInventory.ButtonSize = 16.48f;
				HeroTabInventory.WinOverButtonsPxl = 7;
				HeroTabInventory.Rotation = 0;

				HeroTabInventory.HandleClick = false;
				AddElement(HeroTabInventory);

				Button = new Button(this);
				Button.ElementName = "Button";
				// 23.61111% of 360 and 28.57143% of 336 give an 85x96 px button in the lower right
				// corner.
				Button.Rect = new Rect(75.98f, 66.1f, 23.61111f, 28.57143f);
				Button.LayoutMode = ElementBase.ElementLayoutMode.Relative;
				Button.Text = string.Empty;
				Button.Color = new Color(1, 1, 1, 1);
				Button.ParentRect = new Rect(653, 308, 360, 336);

				// Click handling is off on the button while the label drawn over it has it on.
				Button.HandleClick = false;
				Button.AudioClipName = "ui_click";
				Button.Rotation = 0;
				Button.Style = StyleSkinManager.GetStyle("ButtonEquip", Button.Style);
				AddElement(Button);

				Label = new Label(this);
				Label.ElementName = "Label";
				// Sits inside the button's rect, 78.5 to 96.7 across and 85.2 to 90.91 down, so it
				// reads as the button's caption.
				Label.Rect = new Rect(78.5f, 85.2f, 18.2f, 5.714286f);
				Label.LayoutMode = ElementBase.ElementLayoutMode.Relative;
				Label.Text = "Oдеть";
				Label.Color = new Color(1, 1, 1, 1);
				Label.ParentRect = new Rect(653, 308, 360, 336);

				ResourceCallback labelFontCallback = new ResourceCallback(new LoadCallback(OnLabelFontLoaded), null);
				Label.Font = (Font)ResourceCache.Load("font_6", labelFontCallback);
				Label.TextColor = new Color(1, 1, 1, 1);
				Label.Alignment = UnityEngine.TextAnchor.MiddleCenter;
				// A LocaleID is set alongside the literal Text.
				Label.LocaleID = ClientTextId.LBL_EQUIP;
				Label.Rotation = 0;
				Label.Style = StyleSkinManager.GetStyle("label", Label.Style);

				Label.HandleClick = true;
				AddElement(Label);

				DesignRect = new DesignRect(this);
				DesignRect.ElementName = "DesignRect";
				// Lies below the tab strip and ends at 56.46, inside the window's 58.57 bottom
				// edge; only a name, rect, layout mode and click flag are set.
				DesignRect.Rect = new Rect(1.2f, 12.49f, 97.4f, 43.97f);
				DesignRect.LayoutMode = ElementBase.ElementLayoutMode.Relative;
				DesignRect.HandleClick = false;
				AddElement(DesignRect);

				Box = new Box(this);
				Box.ElementName = "Box";
				// Spans 3.89 to 75.49 across and 59.59 to 98.28 down, the backing for the HTML
				// area.
				Box.Rect = new Rect(3.888889f, 59.59f, 71.6f, 38.69048f);
				Box.LayoutMode = ElementBase.ElementLayoutMode.Relative;
				Box.Text = string.Empty;
				Box.Color = new Color(1, 1, 1, 1);
				Box.ParentRect = new Rect(653, 308, 360, 336);

				Box.Rotation = 0;
				Box.Style = StyleSkinManager.GetStyle("labelwinbackground", Box.Style);
				Box.HandleClick = false;
				AddElement(Box);

				HTMLContent = new HTMLContent(this);
				HTMLContent.ElementName = "HTMLContent";
				// Slightly larger than the Box, 57.92 to 97.62 down, and added after it over the
				// same region.
				HTMLContent.Rect = new Rect(3.4f, 57.92f, 73.3f, 39.7f);
				HTMLContent.LayoutMode = ElementBase.ElementLayoutMode.Relative;
				HTMLContent.Text = "HTMLContent";
				HTMLContent.Color = new Color(1, 1, 1, 1);
				HTMLContent.ParentRect = new Rect(653, 308, 360, 336);

				// Starts with empty HTML.
				HTMLContent.HtmlText = string.Empty;
				HTMLContent.Rotation = 0;
				HTMLContent.HandleClick = true;
				AddElement(HTMLContent);
		}

}
