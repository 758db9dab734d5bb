using System;
using System.Collections.Generic;
using UnityEngine;

namespace IxtaFen
{
	/// <summary>
	/// A scroll view over ViewRect: its child elements are laid out in view coordinates (stacked from the top
	/// as they are added); dragging or the wheel moves ScrollPosition. It can also show a grid of item slots
	/// (CountButton/Dimension, Items of the holder given to SetHolder) like a SlotToolbar.
	/// </summary>
	[ElementAttribute]
	public class ScrollGroup : SlotToolbar
	{
		private List<ElementBase> elements = new List<ElementBase>();
		private Vector2 scrollPosition;
		private bool dragging;
		private bool dragged;
		public Rect ViewRect;
		public Vector2 ScrollIncrement;
		public bool m_DisableScroll;
		public GUIStyle HorizontalStyle;
		public GUIStyle VerticalStyle;
		public EventHandler EventResetPos;
		public EventHandler EventChangeScrollPos;
		public ElementBase.ClickEventDelegate MouseClickEvent;
		/// <summary>Items shown in the slots.</summary>
		public List<Item> Items;
		private HolderFilter holder;

		public ScrollGroup()
		{
			ElementName = "ScrollGroup";
			HorizontalStyle = StyleFactory.GetStyle("horizontalscrollbar", null);
			VerticalStyle = StyleFactory.GetStyle("verticalscrollbar", null);
		}

		public ScrollGroup(Canvas canvas) : this()
		{
			ParentCanvas = canvas;
		}

		public override string ElementType
		{
			get { return "ScrollGroup"; }
		}

		public Vector2 ScrollPosition
		{
			get { return scrollPosition; }
			set { scrollPosition = value; }
		}

		/// <summary>Shows the items of a holder (the bag, the merchant's goods...).</summary>
		public void SetHolder(HolderFilter filter)
		{
			holder = filter;
		}

		/// <summary>Adds an element to the view at its own rect (view coordinates).</summary>
		public virtual void AddElement(ElementBase element)
		{
			AddElementToEnd(element);
		}

		/// <summary>Adds an element after the others, at its own rect (e.g. placed at GetMaxY()).</summary>
		public void AddElementToEnd(ElementBase element)
		{
			// Absolute layout lets the child keep the rect it was given in view coordinates.
			element.LayoutMode = ElementLayoutMode.Absolute;
			elements.Add(element);
			FitView();
		}

		/// <summary>Puts an element first in the view, at its own rect; those already there move down by its height.</summary>
		protected void InsertAtTop(ElementBase element)
		{
			element.LayoutMode = ElementLayoutMode.Absolute;
			// Existing children move down by the new element's height, while the new one keeps its
			// own y.
			float shift = element.Rect.height;
			foreach (ElementBase el in elements)
			{
				Rect rc = el.Rect;
				rc.y += shift;
				el.Rect = rc;
			}
			elements.Insert(0, element);
			FitView();
		}

		public void ClearElementList()
		{
			elements.Clear();
			scrollPosition = Vector2.zero;
		}

		public ElementBase FindElementByTag(object tag)
		{
			foreach (ElementBase el in elements)
			{
				if (el.Tag != null && el.Tag.Equals(tag))
					return el;
			}
			return null;
		}

		/// <summary>The bottom of the lowest element in the view.</summary>
		public float GetMaxY()
		{
			float max = 0f;
			foreach (ElementBase el in elements)
				max = Mathf.Max(max, el.Rect.yMax);
			return max;
		}

		private void FitView()
		{
			float maxY = GetMaxY();
			// The view only grows, to fit the lowest child, and its width is never changed here.
			if (ViewRect.height < maxY)
				ViewRect.height = maxY;
		}

		private void MoveTo(Vector2 pos)
		{
			// Scrolling is clamped to the overflow: a view 500 high in a 200-high rect scrolls y
			// from 0 to 300. EventChangeScrollPos fires only when the position really changes.
			float maxX = Mathf.Max(0f, ViewRect.width - ScreenRect.width);
			float maxY = Mathf.Max(0f, ViewRect.height - ScreenRect.height);
			pos = new Vector2(Mathf.Clamp(pos.x, 0f, maxX), Mathf.Clamp(pos.y, 0f, maxY));
			if (pos == scrollPosition)
				return;
			scrollPosition = pos;
			if (EventChangeScrollPos != null)
				EventChangeScrollPos(this, EventArgs.Empty);
		}

		private void HandleScrollInput(Event e)
		{
			if (m_DisableScroll)
				return;
			bool inside = ScreenRect.Contains(e.mousePosition);
			if (e.type == EventType.MouseDown && inside)
			{
				dragging = true;
				dragged = false;
			}
			else if (e.type == EventType.MouseDrag && dragging)
			{
				// Subtracting the delta makes the content follow the pointer.
				MoveTo(scrollPosition - e.delta);
				dragged = true;
				e.Use();
			}
			else if (e.type == EventType.MouseUp && dragging)
			{
				dragging = false;
				// Only a real drag consumes the release and raises EventResetPos. The release of a
				// plain tap passes on to the slots and children.
				if (dragged)
				{
					dragged = false;
					if (EventResetPos != null)
						EventResetPos(this, EventArgs.Empty);
					e.Use();
				}
			}
			else if (e.type == EventType.ScrollWheel && inside)
			{
				// Only the wheel's direction counts. Each step moves by ScrollIncrement on both
				// axes, with both signed by the vertical delta.
				MoveTo(scrollPosition + new Vector2(ScrollIncrement.x * Mathf.Sign(e.delta.y), ScrollIncrement.y * Mathf.Sign(e.delta.y)));
				e.Use();
			}
		}

		internal override void DrawSlot(int idx, CellData cell)
		{
			base.DrawSlot(idx, cell);
			Item item = ItemAt(idx);
			if (item != null)
			{
				Texture2D icon = item.GetIcon();
				if (icon != null)
					GUI.DrawTexture(cell.rect_item, icon, ScaleMode.ScaleToFit);
			}
		}

		protected override void OnSelect(ElementEventArgs args)
		{
			base.OnSelect(args);
			if (MouseClickEvent != null)
				MouseClickEvent(this, args);
		}

		private Item ItemAt(int idx)
		{
			if (Items == null)
				return null;
			// Merchant goods are matched by list position. Other holders are matched by each
			// item's Holder and slot.
			if (holder == HolderFilter.merchant)
				return idx < Items.Count ? Items[idx] : null;
			foreach (Item item in Items)
			{
				if (item.Holder == holder && item.slot == idx)
					return item;
			}
			return null;
		}

		public override void Draw()
		{
			if (!IsVisible)
			{
				DrawPreproccess();
				DrawFinalize();
				return;
			}
			DrawPreproccess(true, true);
			Event e = Event.current;
			if (eventLock && e.type != EventType.Repaint)
				return;
			// Scroll input is handled before the slots and children. MouseDown is not used here,
			// so a press still reaches a slot.
			HandleScrollInput(e);
			if (CountButton > 0)
			{
				if (e.type == EventType.Repaint)
				{
					for (int i = 0; i < cells.Count; i++)
						DrawSlot(i, cells[i]);
				}
				else
				{
					HandleSlotClick(e);
				}
			}
			if (elements.Count > 0)
			{
				// The slots above are drawn in screen coordinates and do not scroll. Only the
				// child elements are inside the scroll view.
				scrollPosition = GUI.BeginScrollView(ScreenRect, scrollPosition, ViewRect, HorizontalStyle ?? GUIStyle.none, VerticalStyle ?? GUIStyle.none);
				for (int i = 0; i < elements.Count; i++)
					elements[i].Draw();
				GUI.EndScrollView();
			}
			DrawFinalize();
		}

		public override ElementBase GetNewInstance()
		{
			return new ScrollGroup();
		}

		public override void Delete()
		{
			foreach (ElementBase el in elements)
				el.Delete();
			elements.Clear();
			Items = null;
			EventResetPos = null;
			EventChangeScrollPos = null;
			MouseClickEvent = null;
			base.Delete();
		}
	}

	/// <summary>The chat's scroll view: a message added comes on top, the older ones move down.</summary>
	[ElementAttribute]
	public class ScrollGroupChat : ScrollGroup
	{
		public ScrollGroupChat()
		{
			ElementName = "ScrollGroupChat";
		}

		public ScrollGroupChat(Canvas canvas) : this()
		{
			ParentCanvas = canvas;
		}

		public override string ElementType
		{
			get { return "ScrollGroupChat"; }
		}

		public override void AddElement(ElementBase element)
		{
			InsertAtTop(element);
		}

		public override ElementBase GetNewInstance()
		{
			return new ScrollGroupChat();
		}
	}
}
