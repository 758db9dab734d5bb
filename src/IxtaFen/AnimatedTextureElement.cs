/*
 * Animates a sprite sheet by drawing one tile of a TileX by TileY texture grid at a time, picking
 * the tile from elapsed time and FPS. The Texture setter writes the texture into the private
 * boxStyle as its background, so every constructor creates boxStyle before anything can assign
 * Texture. Draw clips to ScreenRect with a GUI group and shifts the whole texture up and left so
 * that only the current tile shows.
 */
using IxtaFen;
using UnityEngine;
namespace IxtaFen
{
	public class AnimatedTextureElement : ElementBase
	{
		private string m_Name = "AnimatedTexture";
		private Texture2D m_Texture;
		private int m_iFps = 10;
		private int m_TileX = 1;
		private int m_TileY = 1;
		private GUIStyle boxStyle;
		public override string ElementName
		{
			get
			{
				return this.m_Name;
			}
			set
			{
				this.m_Name = value;
			}
		}
		public override string ElementType
		{
			get
			{
				return "AnimatedTexture";
			}
		}
		public override Texture2D Texture
		{
			get
			{
				return this.m_Texture;
			}
			set
			{
				this.m_Texture = value;
				this.boxStyle.normal.background = this.m_Texture;
			}
		}
		public int FPS
		{
			get
			{
				return this.m_iFps;
			}
			set
			{
				this.m_iFps = value;
			}
		}
		public int TileX
		{
			get
			{
				return this.m_TileX;
			}
			set
			{
				this.m_TileX = value;
			}
		}
		public int TileY
		{
			get
			{
				return this.m_TileY;
			}
			set
			{
				this.m_TileY = value;
			}
		}
		//create basic instance
		public AnimatedTextureElement() : base()
		{
			this.boxStyle = new GUIStyle();
		}
		public AnimatedTextureElement(Canvas parentCanvas)
		{
			this.ParentCanvas = parentCanvas;
			this.boxStyle = new GUIStyle();
		}
		/// <summary>
		/// Copies the settings and points at the same Texture object; boxStyle is created first
		/// because the Texture setter writes into it.
		/// </summary>
		public AnimatedTextureElement(AnimatedTextureElement original) : base(original)
		{
			this.boxStyle = new GUIStyle();
			this.FPS = original.FPS;
			if (original.Texture != null)
			{
				this.Texture = original.Texture;
			}
			this.TileX = original.TileX;
			this.TileY = original.TileY;
		}
		//creating the element shell
		public override ElementBase GetNewInstance()
		{
			return new AnimatedTextureElement();
		}
		//copying
		public override ElementBase Copy()
		{
			return new AnimatedTextureElement(this);
		}
		//draws it on screen
		public override void Draw()
		{
			if (!this.IsVisible)
			{
				base.DrawPreproccess();
				base.DrawFinalize();
			}
			else
			{
				// A zero tile count would make the modulo below divide by zero, so nothing is
				// drawn unless both tile counts are positive and a texture is set.
				if (this.m_TileX > 0 && this.m_TileY > 0 && this.m_Texture != null)
				{
					base.DrawPreproccess();
					// When eventLock is set, only Repaint events reach the drawing code.
					if (this.eventLock && Event.current.type != EventType.Repaint)
					{
						return;
					}
					// Frame index grows with time; for example Time.time 2.35 at 10 FPS gives
					// frame 23.
					int num = (int)(Time.time * this.m_iFps);
					Vector2 a = Vector2.zero;
					// Wraps the frame into the grid: with 2 by 3 tiles, 23 % 6 gives tile 5.
					num %= this.m_TileX * this.m_TileY;
					a = new Vector2(this.m_Texture.width / (float)this.m_TileX, this.m_Texture.height / (float)this.m_TileY);
					// Tiles run left to right, then top to bottom: tile 5 with TileX 2 is column
					// 1, row 2 (integer division before the float conversion); on a 256x384
					// texture that is offset (128, 256).
					float num2 = num % this.m_TileX;
					float num3 = num / this.m_TileX;
					Vector2 vector = new Vector2(a.x * num2, a.y * num3);
					GUI.BeginGroup(this.ScreenRect);
					// The full texture is drawn at the negative tile offset so the group clips it
					// down to the one tile.
					GUI.Box(new Rect(-vector.x, -vector.y, this.m_Texture.width, this.m_Texture.height), new GUIContent(string.Empty), this.boxStyle);
					GUI.EndGroup();
					base.DrawFinalize();
				}
			}
		}
		//element delete
		public override void Delete()
		{
			this.m_Texture = null;
			this.boxStyle = null;
			base.Delete();
		}
	}
}
