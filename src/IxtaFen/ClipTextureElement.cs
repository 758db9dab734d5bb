/*
 * Shows a window of a texture inside the element's ScreenRect. The texture is drawn at Offset, in
 * pixels from the element's top-left, and the GUI group clips whatever falls outside the rect. The
 * Texture setter also sets the background of boxStyle, which every constructor creates first.
 */
using IxtaFen;
using UnityEngine;
namespace IxtaFen
{
	public class ClipTextureElement : ElementBase
	{
		private string m_Name = "ClipTexture";
		private Texture2D m_Texture;
		private Vector2 m_Offset = Vector2.zero;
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
				return "ClipTexture";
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
		public Vector2 Offset
		{
			get
			{
				return this.m_Offset;
			}
			set
			{
				this.m_Offset = value;
			}
		}
		//create basic instance
		public ClipTextureElement() : base()
		{
			this.boxStyle = new GUIStyle();
		}
		public ClipTextureElement(Canvas parentCanvas)
		{
			this.ParentCanvas = parentCanvas;
			this.boxStyle = new GUIStyle();
		}
		/// <summary>
		/// Shares the same Texture object as the original; a fresh boxStyle is made first because
		/// the Texture setter writes into it.
		/// </summary>
		public ClipTextureElement(ClipTextureElement original) : base(original)
		{
			this.boxStyle = new GUIStyle();
			this.Offset = original.Offset;
			if (original.Texture != null)
			{
				this.Texture = original.Texture;
			}
		}
		//creating the element shell
		public override ElementBase GetNewInstance()
		{
			return new ClipTextureElement();
		}
		//copying
		public override ElementBase Copy()
		{
			return new ClipTextureElement(this);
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
				base.DrawPreproccess();
				if (this.eventLock && Event.current.type != EventType.Repaint)
				{
					return;
				}
				// The group makes Offset relative to ScreenRect and clips to it; Offset (-50, -20)
				// shows the texture from pixel column 50, row 20.
				GUI.BeginGroup(this.ScreenRect);
				// Without a texture the group is still opened and closed but stays empty.
				if (this.m_Texture != null)
				{
					GUI.Box(new Rect(this.m_Offset.x, this.m_Offset.y, this.m_Texture.width, this.m_Texture.height), new GUIContent(string.Empty), this.boxStyle);
				}
				GUI.EndGroup();
				base.DrawFinalize();
			}
		}
	}
}
