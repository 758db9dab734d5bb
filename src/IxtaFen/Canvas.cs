using System;
using System.Collections;
using UnityEngine;

namespace IxtaFen
{
	/// <summary>
	/// A designed screen area: holds elements laid out in its Rect and draws them in the order they were added.
	/// </summary>
	public class Canvas : IDisposable
	{
		public enum ePositionPoint
		{
			TopLeft
		}

		private Rect rect;
		private ArrayList elements = new ArrayList();
		public string CanvasName = string.Empty;
		public string Description = string.Empty;
		public bool Visible = true;
		/// <summary>A dialog canvas that keeps the input while open.</summary>
		public bool Modal;

		/// <summary>The canvas on screen; its elements take it (or their parent element's rect) as parent rect.</summary>
		public Rect Rect
		{
			get { return rect; }
			set
			{
				rect = value;
				foreach (ElementBase el in elements)
				{
					if (el.Parent == null)
						el.ParentRect = rect;
				}
				foreach (ElementBase el in elements)
				{
					if (el.Parent != null)
						el.ParentRect = el.Parent.ScreenRect;
				}
			}
		}

		public void AddElement(ElementBase element)
		{
			element.ParentCanvas = this;
			element.ParentRect = element.Parent != null ? element.Parent.ScreenRect : rect;
			elements.Add(element);
		}

		public void RemoveElement(ElementBase element)
		{
			elements.Remove(element);
		}

		public ArrayList GetElementList()
		{
			return elements;
		}

		public ElementBase FindElement(string name)
		{
			foreach (ElementBase el in elements)
			{
				if (el.ElementName == name)
					return el;
			}
			return null;
		}

		public virtual void Draw()
		{
			if (!Visible)
				return;
			for (int i = 0; i < elements.Count; i++)
				((ElementBase)elements[i]).Draw();
		}

		public virtual void Delete()
		{
			foreach (ElementBase el in elements)
				el.Delete();
			elements.Clear();
		}

		public virtual void Dispose()
		{
			Delete();
		}
	}
}
