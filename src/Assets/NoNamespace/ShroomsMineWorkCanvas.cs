/*
 * Builds a 270 × 320 canvas in Init, which the constructor runs once. It holds one large picture
 * and, above it, a row made of a clock icon and a coloured progress bar. Textures come from
 * ResourceCache with a load callback per texture, and every element gets a ParentRect of 690,
 * 279.5, 270, 320, whose size matches the canvas rect.
 */
using IxtaFen;
using UnityEngine;

//------------------------------------------------------------------------------------------------
public partial class ShroomsMineWorkCanvas : Canvas
{
	//------------------------
	// Graphics Elements 
	//------------------------
	public DrawTextureGraphics DrawTexture;
	public DrawTextureGraphics ClockIcon;
	public ProgressBarColored ProgressBarShrooms;
	
	public ShroomsMineWorkCanvas ()
	{
		Init ();
	}
		
	//--------------------------------
	//  Init Methods
	//--------------------------------
	public void Init ()
	{
		#region Element Creation


		Rect = new   Rect (0f, 0f, 270f, 320f);
		CanvasName = "ShroomsMineWork";
		
		DrawTexture = new   DrawTextureGraphics (this);
		DrawTexture.ElementName  = "DrawTexture";
		// The picture spans x 14.81 to 84.17 and y 22.5 to 91.5, below the clock and progress bar
		// row.
		DrawTexture.Rect  = new   Rect (14.81481f, 22.5f, 69.35181f, 69f);
		DrawTexture.LayoutMode  =   ElementBase.ElementLayoutMode.Relative;
		DrawTexture.Text  = "DrawTexture";
		DrawTexture.Color  = new   Color (1f, 1f, 1f, 1f);
		DrawTexture.ParentRect  = new   Rect (690f, 279.5f, 270f, 320f);
		ResourceCallback badLuckCallback = new ResourceCallback (new LoadCallback (OnBadLuckTextureLoaded), null);
		DrawTexture.Texture  = (Texture2D)(object)ResourceCache.Load ("ib_badluck", badLuckCallback);
		DrawTexture.Rotation  = 0f;
		DrawTexture.HandleClick  = false;
		AddElement(DrawTexture);
		
		ClockIcon = new   DrawTextureGraphics (this);
		ClockIcon.ElementName  = "DrawTexture_1";
		// The clock spans x 2.41 to 11.91 and shares y 10.3125 with the progress bar, which starts
		// at 15.37, so the icon sits to the bar's left.
		ClockIcon.Rect  = new   Rect (2.407408f, 10.3125f, 9.500006f, 7.5f);
		ClockIcon.LayoutMode  =   ElementBase.ElementLayoutMode.Relative;
		ClockIcon.Text  = "DrawTexture";
		ClockIcon.Color  = new   Color (1f, 1f, 1f, 1f);
		ClockIcon.ParentRect  = new   Rect (690f, 279.5f, 270f, 320f);
		ResourceCallback clockCallback = new ResourceCallback (new LoadCallback (OnClockIconLoaded), null);
		ClockIcon.Texture  = (Texture2D)(object)ResourceCache.Load ("clock", clockCallback);
		ClockIcon.Rotation  = 0f;
		ClockIcon.HandleClick  = false;
		AddElement(ClockIcon);
		
		ProgressBarShrooms = new   ProgressBarColored (this);
		ProgressBarShrooms.ElementName  = "ProgressBarShrooms";
		ProgressBarShrooms.Rect  = new   Rect (15.37037f, 10.3125f, 81.50003f, 8f);
		ProgressBarShrooms.LayoutMode  =   ElementBase.ElementLayoutMode.Relative;
		ProgressBarShrooms.Text  = "00:00";
		ProgressBarShrooms.Color  = new   Color (1f, 1f, 1f, 1f);
		ProgressBarShrooms.ParentRect  = new   Rect (690f, 279.5f, 270f, 320f);
		// A starting Value of 58.10023 over a MaxValue of 100 gives a ratio of 0.581. With
		// WriteValue and WriteValueInPercent both false, the bar starts with Text "00:00" and
		// neither value-writing flag set.
		ProgressBarShrooms.Value  = 58.10023f;
		ProgressBarShrooms.MaxValue  = 100f;
		ProgressBarShrooms.WriteValueInPercent  = false;
		ProgressBarShrooms.Padding  = 0f;
		ProgressBarShrooms.BorderLeft  = 5;
		ProgressBarShrooms.BorderRight  = 5;
		ProgressBarShrooms.BorderTop  = 5;
		ProgressBarShrooms.BorderBottom  = 5;
		ProgressBarShrooms.LabelStyle  = StyleSkinManager.GetStyle("LabelHeroPet", ProgressBarShrooms.LabelStyle );
		ProgressBarShrooms.PaddingStyle  =   ElementBase.EPaddingStyle.Both;
		ProgressBarShrooms.WriteValue  = false;
		ProgressBarShrooms.EColor  =   PlayerAttribute.shrooms;
		ProgressBarShrooms.Rotation  = 0f;
		ProgressBarShrooms.Style  = StyleSkinManager.GetStyle("ProgressBarColored", ProgressBarShrooms.Style );
		ProgressBarShrooms.HandleClick  = false;
		AddElement(ProgressBarShrooms);

		#endregion
	}
} // class ShroomsMineWorkCanvas
