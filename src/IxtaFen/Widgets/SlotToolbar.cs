using System.Collections.Generic;
using UnityEngine;

namespace IxtaFen
{
	/// <summary>
	/// A grid of CountButton slots in Dimension rows laid over its rect. A click selects a slot (Value, ClickEvent);
	/// a second click on the selected slot within WaitTime is a DoubleClick; with UseExpand the last slot is an
	/// "expand" slot that raises m_EventExpandClick. Slots show Contents; SelectedTexture is drawn over the selected slot.
	/// </summary>
	[ElementAttribute]
	public class SlotToolbar : ElementBase
	{
		private string elementName = "SlotToolbar";
		private int countButton;
		private int dimension = 1;
		/// <summary>
		/// -1 means no slot is selected.
		/// </summary>
		public int Value = -1;
		public float WaitTime = 0.25f;
		public ContentElement[] Contents;
		public ElementBase.ClickEventDelegate DoubleClick;
		public ElementBase.ClickEventDelegate m_EventExpandClick;
		/// <summary>Slots are kept square.</summary>
		public bool SquareSlots;
		/// <summary>The last slot expands the bag.</summary>
		public bool UseExpand;
		public ScrollMode ScrollMode;
		/// <summary>Picture over the selected slot.</summary>
		public Texture2D SelectedTexture;
		internal List<CellData> cells = new List<CellData>();
		private float lastClickTime = -1f;
		private int lastClickSlot = -1;

		public SlotToolbar()
		{
			HandleClick = false;
		}

		public SlotToolbar(Canvas canvas) : this()
		{
			ParentCanvas = canvas;
		}

		public override string ElementName
		{
			get { return elementName; }
			set { elementName = value; }
		}

		public override string ElementType
		{
			get { return "SlotToolbar"; }
		}

		public int CountButton
		{
			get { return countButton; }
			set
			{
				countButton = value;
				_calcScreenRect = true;
			}
		}

		public int Dimension
		{
			get { return dimension; }
			set
			{
				// There is at least one row, since the layout divides by this value.
				dimension = Mathf.Max(1, value);
				_calcScreenRect = true;
			}
		}

		protected override void DoCalculateElementRect()
		{
			cells.Clear();
			if (countButton <= 0)
				return;
			Rect area = ScreenRect;
			// Slots fill row by row. 10 slots in 2 rows make 5 columns, so a 300x100 rect gives
			// 60x50 slots. With SquareSlots they become 50x50, leaving the right 50 px empty.
			int columns = Mathf.CeilToInt((float)countButton / dimension);
			float width = area.width / columns;
			float height = area.height / dimension;
			if (SquareSlots)
				width = height = Mathf.Min(width, height);
			for (int i = 0; i < countButton; i++)
			{
				CellData cell = new CellData();
				cell.rect = new Rect(area.x + (i % columns) * width, area.y + (i / columns) * height, width, height);
				cell.rect_item = cell.rect;
				cell.expand = UseExpand && i == countButton - 1;
				cells.Add(cell);
			}
		}

		/// <summary>Screen rect of slot idx; false when there is no such slot.</summary>
		public bool TryGetCellRect(int idx, out Rect rc)
		{
			Rect screen = ScreenRect;
			if (idx < 0 || idx >= cells.Count)
			{
				rc = default(Rect);
				return false;
			}
			rc = cells[idx].rect;
			return true;
		}

		/// <summary>The slot under a screen point, or -1.</summary>
		internal int SlotAt(Vector2 point)
		{
			for (int i = 0; i < cells.Count; i++)
			{
				if (cells[i].rect.Contains(point))
					return i;
			}
			return -1;
		}

		internal virtual void DrawSlot(int idx, CellData cell)
		{
			GUIStyle style = Style ?? GUIStyle.none;
			if (Contents != null && idx < Contents.Length && Contents[idx] != null)
			{
				ContentElement content = Contents[idx];
				if (content.Style != null)
					style = content.Style;
				Color color = GUI.color;
				GUI.color = content.Color;
				GUI.Label(cell.rect, content.Content, style);
				GUI.color = color;
				if (content.GetTexture() != null)
					GUI.DrawTexture(cell.rect_item, content.GetTexture(), ScaleMode.ScaleToFit);
			}
			else
			{
				GUI.Label(cell.rect, GUIContent.none, style);
			}
			if (cell.txt != null)
				GUI.DrawTexture(cell.rect_item, cell.txt, ScaleMode.ScaleToFit);
			// The selection picture is drawn last and stretched over the whole slot, so it lies on
			// top of the slot's content.
			if (idx == Value && SelectedTexture != null)
				GUI.DrawTexture(cell.rect, SelectedTexture, ScaleMode.StretchToFill);
		}

		/// <summary>A slot was clicked: expand, double click or selection.</summary>
		protected void ClickSlot(int idx)
		{
			ElementEventArgs args = new ElementEventArgs(idx, string.Empty, ElementName, idx);
			// The expand slot neither selects nor counts toward a double click.
			if (cells[idx].expand)
			{
				if (m_EventExpandClick != null)
					m_EventExpandClick(this, args);
				return;
			}
			bool dbl = idx == lastClickSlot && lastClickTime >= 0f && Time.time - lastClickTime <= WaitTime;
			lastClickSlot = idx;
			// After a double click the timer restarts, so a third quick click is a plain click
			// again. With WaitTime 0.25, clicks at 1.00 and 1.20 make a double click, but a
			// further one at 1.30 does not.
			lastClickTime = dbl ? -1f : Time.time;
			// With no DoubleClick handler, a double click falls through to an ordinary selection.
			if (dbl && DoubleClick != null)
			{
				DoubleClick(this, args);
				return;
			}
			Value = idx;
			OnSelect(args);
		}

		protected virtual void OnSelect(ElementEventArgs args)
		{
			if (ClickEvent != null)
				ClickEvent(this, args);
		}

		/// <summary>Handles a press on a slot (the slot is taken as the finger comes down, so an item can be dragged from
		/// it and let go elsewhere); true when it took the press.</summary>
		internal bool HandleSlotClick(Event e)
		{
			if (e.type != EventType.MouseDown || !IsEnabled)
				return false;
			int idx = SlotAt(e.mousePosition);
			if (idx < 0)
				return false;
			ClickSlot(idx);
			// The press is used so that no other element also takes it.
			e.Use();
			return true;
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
			if (eventLock && Event.current.type != EventType.Repaint)
				return;
			if (Event.current.type == EventType.Repaint)
			{
				for (int i = 0; i < cells.Count; i++)
					DrawSlot(i, cells[i]);
			}
			else
			{
				HandleSlotClick(Event.current);
			}
			DrawFinalize();
		}

		public override ElementBase GetNewInstance()
		{
			return new SlotToolbar();
		}

		public override void Delete()
		{
			cells.Clear();
			Contents = null;
			SelectedTexture = null;
			DoubleClick = null;
			m_EventExpandClick = null;
			base.Delete();
		}
	}
}
