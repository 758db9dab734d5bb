/*
 * Fills the element's screen rectangle with one color, drawn as a GUI box whose style background
 * is a 1x1 texture. Every constructor and each Color assignment rebuild that texture and style
 * through BoxColor.
 */
using UnityEngine;

namespace IxtaFen
{
	/// <summary>
	/// Graphic style box.
	/// </summary>
	[ElementAttribute]
	public class SolidColorElement : ElementBase
	{		
		private string _ElName="DrawSolidColor";
		private Texture2D _tex;
		private GUIStyle _st;
		
		public SolidColorElement():base()
		{
			HandleClick=false;
			BoxColor(Color);
		}
		
		public SolidColorElement(Canvas parentCanvas):base()
		{
			ParentCanvas=parentCanvas;
			HandleClick=false;
			BoxColor(Color);
		}
		
		public SolidColorElement(SolidColorElement original):base(original)
		{
			HandleClick=false;
			BoxColor(Color);
		}
		
		public override string ElementName 
		{
			get
			{
				return _ElName;
			}
			set
			{
				_ElName=value;
			}
		}
		
		public override string ElementType 
		{
			get
			{
				return "DrawSolidColor";
			}
		}
		
		public override Color Color 
		{
			get
			{
				return base.Color;
			}
			set
			{
				base.Color=value;
				BoxColor(Color);
			}
		}
		
		public override void Draw()
		{
			// Invisible elements still run DrawPreproccess and DrawFinalize, skipping only the
			// box.
			if(!IsVisible)
			{
				DrawPreproccess();
				DrawFinalize();
				return;
			}
			
			DrawPreproccess();
			
			// While eventLock is set, events other than repaint return before the box is drawn.
			if(eventLock&&Event.current.type!=EventType.repaint)
			{
				return;
			}
			
			if(_st!=null)
			{
				GUI.Box(ScreenRect,string.Empty,_st);
			}
			
			DrawFinalize();
		}
		
		/// <summary>
		/// Destroys the previous texture before making a new one, so repeated color changes do not
		/// pile up textures; RGB24 stores no alpha, so the color's alpha is dropped.
		/// </summary>
		private void BoxColor(Color color)
		{
			if(_tex!=null) Object.Destroy(_tex);
			_tex = new Texture2D(1, 1, TextureFormat.RGB24, false);
			_tex.SetPixel(0, 0, color);
			_tex.Apply();

			_st = new GUIStyle();
			_st.normal.background = _tex;
		}

        public override ElementBase GetNewInstance()
		{
			return new SolidColorElement();
		}
        public override ElementBase Copy()
		{
			return new SolidColorElement(this);
		}

    }
}
