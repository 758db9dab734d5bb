/*
 * Builds a fixed 270x320 panel from a texture, a styled window and three text labels. Each element
 * is created, configured and passed to AddElement in the order written. The constructor calls
 * Init, so every element field is filled once the object exists, and calling Init again runs
 * AddElement on a fresh set of elements. Fonts and the texture come from ResourceCache.Load with a
 * callback per element, and styles come from StyleSkinManager by name. HeroRecord, below, is a
 * separate plain holder of one hero's data.
 */
using UnityEngine;
using IxtaFen;

public partial class HeroInActivityCanvas : Canvas
{
	
		public DrawTexture DrawTexture;
		public WindowEx WindowEx;
		public Label Label;
		public Label Label_1;
		public Label Label_2;
	
		public HeroInActivityCanvas()
		{
				Init();
		}

		public void Init()
		{
				//Init self Properies
				Rect = new Rect(0, 0, 270, 320);
				CanvasName = "HeroInActivity";
				Description = "Hero in activity table";

				DrawTexture = new DrawTexture(this);
				DrawTexture.ElementName = "DrawTexture";
				// With Relative layout the numbers fit percentages of the 270x320 canvas: 12.59259
				// of 270 is 34 px wide and 90.3125 of 320 is 289 px tall, starting 30 px down.
				DrawTexture.Rect = new Rect(43.14815f, 9.375f, 12.59259f, 90.3125f);
				DrawTexture.LayoutMode = ElementBase.ElementLayoutMode.Relative;
				DrawTexture.Text = "DrawTexture";
				DrawTexture.Color = new Color(1, 1, 1, 1);
				// Repeats the canvas size of 270x320 set at the top of Init; the offset differs
				// from the canvas's own zero origin.
				DrawTexture.ParentRect = new Rect(690, 279.5f, 270, 320);

				ResourceCallback textureCallback = new ResourceCallback(new LoadCallback(OnStickTextureLoaded), null);
				// The loaded object is cast with a direct cast, so anything other than a Texture2D
				// or null throws InvalidCastException here.
				DrawTexture.Texture = (Texture2D)ResourceCache.Load("stick_arena", textureCallback);
				DrawTexture.ScaleMode = UnityEngine.ScaleMode.ScaleToFit;
				DrawTexture.Rotation = 0;

				DrawTexture.HandleClick = false;
				AddElement(DrawTexture);

				WindowEx = new WindowEx(this);
				WindowEx.ElementName = "WindowEx";
				// Spans 7.59 to 92.39 across and 20.94 to 53.44 down, so the three labels below
				// sit inside it.
				WindowEx.Rect = new Rect(7.592593f, 20.9375f, 84.80014f, 32.5f);
				WindowEx.LayoutMode = ElementBase.ElementLayoutMode.Relative;
				WindowEx.Text = "WindowEx";
				WindowEx.Color = new Color(1, 1, 1, 1);
				WindowEx.ParentRect = new Rect(690, 279.5f, 270, 320);

				// Each style lookup passes the element's current style along with the style name.
				WindowEx.StyleBackground = StyleSkinManager.GetStyle("WindowArenaBg", WindowEx.StyleBackground);
				WindowEx.StyleFrame = StyleSkinManager.GetStyle("WindowArenaFrame", WindowEx.StyleFrame);
				WindowEx.StyleButtons = StyleSkinManager.GetStyle("button", WindowEx.StyleButtons);

				WindowEx.TitleText = string.Empty;
				WindowEx.ShowTitle = true;
				WindowEx.TitleWidth = 50;
				WindowEx.TitleMarignY = 0;
				WindowEx.TabStyle = WindowEx.TabSide.None;
				WindowEx.ButtonPadding = 10;
				WindowEx.ButtonSize = 10;
				WindowEx.WinOverButtonsPxl = 10;
				WindowEx.Rotation = 0;

				WindowEx.HandleClick = false;
				AddElement(WindowEx);

				Label = new Label(this);
				Label.ElementName = "Label";
				Label.Rect = new Rect(60.55556f, 41.25f, 25.92593f, 6.25f);
				Label.LayoutMode = ElementBase.ElementLayoutMode.Relative;
				// The placeholder text stays until other code replaces it.
				Label.Text = "--:--";
				Label.Color = new Color(1, 1, 1, 1);
				Label.ParentRect = new Rect(690, 279.5f, 270, 320);

				ResourceCallback labelFontCallback = new ResourceCallback(new LoadCallback(OnLabelFontLoaded), null);
				Label.Font = (Font)ResourceCache.Load("font_5", labelFontCallback);
				// Light red text, unlike the white of the other two labels.
				Label.TextColor = new Color(0.977612f, 0.4742148f, 0.4742148f, 1);
				Label.Alignment = UnityEngine.TextAnchor.MiddleCenter;
				Label.Rotation = 0;
				Label.Style = StyleSkinManager.GetStyle("label", Label.Style);

				Label.HandleClick = true;
				AddElement(Label);

				Label_1 = new Label(this);
				Label_1.ElementName = "Label_1";
				// Ends at 13.44218 + 46.66667 = 60.10885, just left of Label at 60.55556 on the
				// same 41.25 row, so the two read as one line.
				Label_1.Rect = new Rect(13.44218f, 41.25f, 46.66667f, 6.25f);
				Label_1.LayoutMode = ElementBase.ElementLayoutMode.Relative;
				Label_1.Text = string.Empty;
				Label_1.Color = new Color(1, 1, 1, 1);
				Label_1.ParentRect = new Rect(690, 279.5f, 270, 320);

				ResourceCallback label1FontCallback = new ResourceCallback(new LoadCallback(OnLabel1FontLoaded), null);
				Label_1.Font = (Font)ResourceCache.Load("font_5", label1FontCallback);
				Label_1.TextColor = new Color(1, 1, 1, 1);
				Label_1.Alignment = UnityEngine.TextAnchor.MiddleCenter;
				// Text is left empty and a LocaleID is given instead.
				Label_1.LocaleID = ClientTextId.LBL_WIIL_BACK;
				Label_1.Rotation = 0;
				Label_1.Style = StyleSkinManager.GetStyle("label", Label_1.Style);

				Label_1.HandleClick = true;
				AddElement(Label_1);

				Label_2 = new Label(this);
				Label_2.ElementName = "Label_2";
				// Covers 26.5625 to 39.3125 down, ending above the 41.25 row of the other two
				// labels.
				Label_2.Rect = new Rect(14.25926f, 26.5625f, 72.22222f, 12.75f);
				Label_2.LayoutMode = ElementBase.ElementLayoutMode.Relative;
				Label_2.Text = string.Empty;
				Label_2.Color = new Color(1, 1, 1, 1);
				Label_2.ParentRect = new Rect(690, 279.5f, 270, 320);

				ResourceCallback label2FontCallback = new ResourceCallback(new LoadCallback(OnLabel2FontLoaded), null);
				Label_2.Font = (Font)ResourceCache.Load("font_5", label2FontCallback);
				Label_2.TextColor = new Color(1, 1, 1, 1);
				Label_2.Alignment = UnityEngine.TextAnchor.MiddleCenter;
				Label_2.Rotation = 0;
				Label_2.Style = StyleSkinManager.GetStyle("label", Label_2.Style);

				Label_2.HandleClick = true;
				AddElement(Label_2);
		}

}

/// <summary>
/// Plain data for one hero: name, id, level, an array of positions, texture data and an origin
/// point.
/// </summary>
internal class HeroRecord
{
	internal string name;
	internal int Id;
	internal int level;
	internal Vector3[] Positions;
	internal TextureData Texture;

	internal Vector3 Origin;

	/// <summary>
	/// Sets name to an empty string and Origin to zero; Id and level stay 0 and Positions and
	/// Texture stay null until assigned.
	/// </summary>
	public HeroRecord()
	{
	        name = string.Empty;
	        Origin = Vector3.zero;
	}
}
