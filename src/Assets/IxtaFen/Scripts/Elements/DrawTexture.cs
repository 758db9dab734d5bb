/*
 * Element that paints one Texture2D into its screen rectangle using a stored scale mode,
 * alpha-blend flag and image aspect. At runtime Draw paints only when the element is visible and
 * only on repaint events. EditorDraw paints whenever a texture exists and turns click handling
 * off. Copy builds a new element holding the same texture reference, or a 1x1 placeholder named
 * DrawTextureEmpty when the source has none. Delete unloads the texture before the base cleanup
 * runs.
 */
using UnityEngine;


namespace IxtaFen
{
	[Element]
	public class DrawTexture : ElementBase
	{

		string elementName = "DrawTexture";
		Texture2D texture=null;
		ScaleMode scaleMode = ScaleMode.ScaleToFit;
		bool alphaBlend=true ;
		/// <summary>
		/// Zero tells GUI.DrawTexture to use the texture's own width-to-height ratio.
		/// </summary>
		float imgAspect =0.0f;
		public DrawTexture()
		{
			alphaBlend=true;
			scaleMode = ScaleMode.ScaleToFit;
		}
		public DrawTexture(Canvas parentCanvas)
		{
			
			alphaBlend=true;
			ParentCanvas= parentCanvas;
			scaleMode = ScaleMode.ScaleToFit;
		}
		public DrawTexture(DrawTexture original)
		: base(original)
		{

			alphaBlend=true;
			
			if(original.Texture!=null)
			{
				this.Texture=original.Texture;

			}else
			{
				this.Texture = new Texture2D(1, 1); //make dummy Buttontexture
				this.Texture.name = "DrawTextureEmpty";
			}
			ScaleMode=original.ScaleMode;
			AlphaBlend=original.AlphaBlend ;
			ImageAspect = original.ImageAspect;
		}
		public override string ElementName
		{ 
			get { 
				return elementName; 
			} 
			set{
				elementName = value;
			}	}

		public override string ElementType
		{ 
			get { 
				return "DrawTexture"; 
			}
		}

		public override Texture2D Texture
		{ 
			get { 
				return texture; 
			}
			set 
			{
				texture = value;
			}
		}

		public ScaleMode ScaleMode
		{ 
			get { 
				return scaleMode; 
			}
			set 
			{
				scaleMode = value;
			}
		}
		public bool AlphaBlend
		{ 
			get { 
				return alphaBlend; 
			}
			set 
			{
				alphaBlend = value;
			}
		}
		
		public float ImageAspect
		{ 
			get { 
				return imgAspect; 
			}
			set 
			{
				imgAspect = value;
			}
		}

	

		public override void Draw()
		{
			if(!IsVisible)
			{
				DrawPreproccess();
				DrawFinalize();
			}else
			{
				DrawPreproccess();
				
				// Limiting drawing to repaint keeps layout and input passes from painting. A null
				// texture draws nothing, but the preprocess and finalize pair still runs.
				if(Event.current.type == EventType.repaint && texture != null)
					GUI.DrawTexture(ScreenRect, texture,scaleMode,alphaBlend,imgAspect);
				
				DrawFinalize();
			}
		}

		public override void EditorDraw()
		{
			HandleClick=false;
			DrawPreproccess(true,true);
			
			if(texture != null)
				GUI.DrawTexture(ScreenRect, texture,scaleMode,alphaBlend,imgAspect);
			DrawFinalize();
		}

		public override ElementBase GetNewInstance()
		{
			return new DrawTexture();
		}
		public override ElementBase Copy()
		{
			return new DrawTexture(this);

		}

		public override void Delete ()
		{
			Resources.UnloadAsset(texture);

			texture =null;

			base.Delete ();
		}
	}
}
