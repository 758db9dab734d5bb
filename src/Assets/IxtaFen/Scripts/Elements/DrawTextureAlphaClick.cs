/*
 * Clickable image element that reacts only where the clicked texture pixel is visibly opaque. A
 * mouse-down inside the drawn image on a pixel with alpha above 0.01 sets a pressed flag. While
 * that flag is set the texture is drawn, and the next mouse-up raises ClickEvent, consumes the
 * event and clears the flag. GetPixelAt maps screen positions to texture pixels by recomputing the
 * area that GUI.DrawTexture fills for the current scale mode.
 */
using UnityEngine;
namespace IxtaFen
{
	[Element]
	public class DrawTextureAlphaClick : ElementBase
	{
		string elementName = "DrawTextureAlphaClick";
		Texture2D texture=null;
		ScaleMode scaleMode = ScaleMode.ScaleToFit;
		bool alphaBlend=true ;
		float imgAspect =0.0f;
		/// <summary>
		/// Pressed state, also exposed as Value. In editor mode the canvas constructor starts it
		/// true so the texture stays visible while designing.
		/// </summary>
		bool val;

		public DrawTextureAlphaClick()
		{
			alphaBlend=true;
			scaleMode = ScaleMode.ScaleToFit;
			HandleClick=true;
			ThroughClick=true;
		}
		public DrawTextureAlphaClick(Canvas parentCanvas)
		{
			
			alphaBlend=true;
			ParentCanvas= parentCanvas;
			scaleMode = ScaleMode.ScaleToFit;
			ThroughClick=true;
			HandleClick=true;

			if(ElementBase.EditorMode)
			{
				val=true;
			}
		}
		public DrawTextureAlphaClick(DrawTextureAlphaClick original)
		: base(original)
		{
			
			alphaBlend=true;
			
			if(original.Texture!=null)
			{
				this.Texture=original.Texture;
				
			}else
			{
				this.Texture = new Texture2D(1, 1); //make dummy Buttontexture

			}
			ScaleMode=original.ScaleMode;
			AlphaBlend=original.AlphaBlend ;
			ImageAspect = original.ImageAspect;
			ThroughClick=true;
			HandleClick=true;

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
				return "DrawTextureAlphaClick"; 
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
		public bool Value
		{ 
			get { 
				return val; 
			}
			set 
			{
				val = value;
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

				// While eventLock is set, each non-repaint event returns here, before any drawing
				// or click handling.
				if(eventLock && Event.current.type != EventType.repaint)
				{
					return;
				}


				if(texture != null && val)
				{
					GUI.DrawTexture(ScreenRect, texture,scaleMode,alphaBlend,imgAspect);
				}


				if(Event.current.type == EventType.mouseDown)
				{
					if(Texture != null && ScreenRect.Contains(Event.current.mousePosition))
					{
						Color p = GetPixelAt(Event.current.mousePosition);

						if(p.a > 0.01f)
						{
							val =true;
						}
					}
				}

				else if(Event.current.type == EventType.mouseUp)
				{

					// Mouse-up does not recheck the position, so releasing anywhere completes a
					// press that began on an opaque pixel.
					if(ClickEvent != null && val)
					{

						ClickEvent(this, new ElementEventArgs(0, "DrawTextureAlphaClick", ElementName));
						Event.current.Use();

					}
					val = false;
				}




				DrawFinalize();
			}
		}
		
		public override void EditorDraw()
		{
			HandleClick=false;
			DrawPreproccess(true,true);
			
			if(texture != null && val)
			{
				GUI.DrawTexture(ScreenRect, texture,scaleMode,alphaBlend,imgAspect);
			}
			DrawFinalize();
		}
		
		public override ElementBase GetNewInstance()
		{
			return new DrawTextureAlphaClick();
		}

		private Color GetPixelAt(Vector2 pos)
		{
			Rect r = ScreenRect;
			// A zero imgAspect falls back to the texture's own ratio, matching how GUI.DrawTexture
			// treats it.
			float aspect = imgAspect > 0.0f ? imgAspect : (float)Texture.width / Texture.height;
			if(scaleMode != ScaleMode.StretchToFill && r.height > 0.0f)
			{
				bool wider = (r.width / r.height) > aspect;
				// Example: a 200x100 rect showing a square texture is wider (2 > 1). ScaleToFit
				// narrows the width to 100, starting at x+50. ScaleAndCrop takes the else branch,
				// growing the height to 200 and starting at y-50.
				if(wider == (scaleMode == ScaleMode.ScaleToFit))
				{
					float w = r.height * aspect;
					r = new Rect(r.x + (r.width - w) * 0.5f, r.y, w, r.height);
				}
				else
				{
					float h = r.width / aspect;
					r = new Rect(r.x, r.y + (r.height - h) * 0.5f, r.width, h);
				}
			}
			float u = (pos.x - r.x) / r.width;
			// v is flipped because GUI y grows downward while texture rows count from the bottom.
			// A point outside the fitted image returns Color.clear, so letterbox margins never
			// count as hits.
			float v = 1.0f - (pos.y - r.y) / r.height;
			if(u < 0.0f || u > 1.0f || v < 0.0f || v > 1.0f)
			{
				return Color.clear;
			}
			return Texture.GetPixel((int)(u * Texture.width), (int)(v * Texture.height));
		}
		public override ElementBase Copy()
		{
			return new DrawTextureAlphaClick(this);
			
		}
	}
}
