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
		/// <summary>The canvas's window (a GUI.Window over the canvas): what is added after it is drawn inside it.</summary>
		private Window window;

		/// <summary>The canvas on screen; its elements take it (or their parent element's rect) as parent rect.</summary>
		public Rect Rect
		{
			get { return rect; }
			set
			{
				rect = value;
				foreach (ElementBase el in elements)
				{
					if (el.Parent == null || el.Parent == window)
						el.ParentRect = LayoutRect(el);
				}
				foreach (ElementBase el in elements)
				{
					if (el.Parent != null && el.Parent != window)
						el.ParentRect = el.Parent.ScreenRect;
				}
			}
		}

		public void AddElement(ElementBase element)
		{
			element.ParentCanvas = this;
			if (window == null && element is Window)
			{
				window = (Window)element;
				window.WindowFunction = DrawWindow;
			}
			elements.Add(element);
			element.ParentRect = element.Parent != null && element.Parent != window ? element.Parent.ScreenRect : LayoutRect(element);
		}

		/// <summary>
		/// The canvas's rect, or for what lies in its window (the elements added after the window) the same rect seen from
		/// the window's corner: GUI.Window draws its contents in the window's own coordinates.
		/// </summary>
		private Rect LayoutRect(ElementBase el)
		{
			int at = elements.IndexOf(window);
			if (at < 0 || elements.IndexOf(el) <= at)
				return rect;
			Rect w = window.ScreenRect;
			return new Rect(rect.x - w.x, rect.y - w.y, rect.width, rect.height);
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
			{
				ElementBase el = (ElementBase)elements[i];
				el.Draw();
				if (el == window)
					break;
			}
		}

		/// <summary>The window's function: the elements after the window are drawn in it, over what lies under the window,
		/// and take the input before it.</summary>
		private void DrawWindow(int id)
		{
			for (int i = elements.IndexOf(window) + 1; i > 0 && i < elements.Count; i++)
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
