/*
 * Editor-only placeholder rectangle that shows its name as a label and can host a child Canvas.
 * EditorDraw keeps that canvas sized to this element's screen rectangle and draws it inside the
 * same pass. The ChildCanvas setter caches a typed Canvas so that drawing needs no cast.
 */
using UnityEngine;

namespace IxtaFen
{
	[Element]
	public class DesignRect : ElementBase
	{
		string elementName = "DesignRect";

		object childCanvas;
		Canvas mchildCanvas;
		/// <summary>
		/// Counts forced child-rect assignments. The first five EditorDraw calls always push
		/// ScreenRect to the child canvas; later calls do so only when the two rects differ.
		/// </summary>
		int count=0;

		public DesignRect()
		{
			HandleClick=false;
		}
		public DesignRect(Canvas parentCanvas)
		{
			
			ParentCanvas= parentCanvas;
			ParentRect=parentCanvas.Rect;
			HandleClick=false;
		}
		public DesignRect(DesignRect original)
		: base(original)
		{
			
			this.Rect=original.Rect;
			ParentRect=original.ParentRect;
			HandleClick=false;
		}

		public override string ElementName
		{ 
			get { 
				return elementName; 
			} 
			set{
				elementName = value;
			}	}

		public object ChildCanvas
		{
			set{
				childCanvas=value;
				if(value != null)
				{
					// A value that is not a Canvas throws at this cast, while null clears both
					// references.
					mchildCanvas = (Canvas)childCanvas;
				}else
				{
					mchildCanvas =null;
				}
			}

			get{
				return childCanvas;
			}
		}

		public override string ElementType { get { return "DesignRect"; } }

		internal void UpdateParentRect()
		{
			ParentRect=ScreenRect;
		}

		public override void EditorDraw()
		{
			HandleClick=false;
			DrawPreproccess(true,true);

			GUI.Label(ScreenRect, elementName, GUI.skin.label);

			if(mchildCanvas!=null)
			{
				if(count < 5 || mchildCanvas.Rect != ScreenRect)
				{
					count++;

					mchildCanvas.Rect=ScreenRect;
				}
				mchildCanvas.Draw();
			}
			
			DrawFinalize();
		}


		public override ElementBase GetNewInstance()
		{
			return new DesignRect();
		}
		public override ElementBase Copy()
		{
			return new DesignRect(this);
		}

	}

}
