/*
 * Draws a grid of strings inside a scroll view: row 0 of ContentTable is the title row, and every
 * later row r is level r-1. Each Draw fills in column shares if there are none, recomputes the
 * content height and lays cells out left to right. Each column is either the fixed CellsWidth or
 * its percent share of the view width. RowStyle picks the style from _curLevel, so setting that
 * field restyles the rows on the next repaint. HTMLContentTable fills the same rows from titles
 * and a level dictionary, and draws each cell as centred inline markup runs.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace IxtaFen
{
	/// <summary>
	/// A scrolled table of text cells: an optional title row, then one row per level; the row of the current
	/// level (_curLevel) takes CurCellsStyle and the next one UpdatedCellsStyle.
	/// </summary>
	[ElementAttribute]
	public class Table : ElementBase
	{
		private string elementName = "Table";
		private List<string[]> contentTable = new List<string[]>();
		/// <summary>
		/// Percent of the view width for each column; ColumnWidth gives 0 to any column past the
		/// end of this list.
		/// </summary>
		protected List<float> columnShares;
		protected Vector2 scrollPosition;
		protected float contentHeight;
		/// <summary>
		/// At -1 no row matches this level, but level 0 still matches _curLevel + 1 and takes
		/// UpdatedCellsStyle.
		/// </summary>
		public int _curLevel = -1;
		public bool ShowTitle = true;
		public float CellsWidth;
		public float CellsHeigth = 30f;
		public int Padding;
		public GUIStyle TitleStyle;
		public GUIStyle CellsStyle;
		public GUIStyle CurCellsStyle;
		public GUIStyle UpdatedCellsStyle;
		public GUIStyle HorizontalStyle;
		public GUIStyle VerticalStyle;

		public Table()
		{
			HandleClick = false;
			TitleStyle = StyleFactory.GetStyle("label", null);
			CellsStyle = TitleStyle;
		}

		public Table(Canvas canvas) : this()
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
			get { return "Table"; }
		}

		/// <summary>Rows of cells; the first row holds the titles.</summary>
		public List<string[]> ContentTable
		{
			get { return contentTable; }
			set { contentTable = value ?? new List<string[]>(); }
		}

		/// <summary>Reads a table file: one row a line, cells separated by ';'.</summary>
		public static List<string[]> OpenFromFile(string path)
		{
			List<string[]> rows = new List<string[]>();
			foreach (string line in File.ReadAllLines(path))
			{
				// Lines that are blank after trimming are dropped; cells keep their spaces, which
				// DrawRows trims as it draws.
				if (line.Trim() != string.Empty)
					rows.Add(line.Split(';'));
			}
			return rows;
		}

		/// <summary>Column widths from the shares given (or equal shares).</summary>
		public void RecalcArrayContent()
		{
			int columns = 0;
			foreach (string[] row in contentTable)
				columns = Mathf.Max(columns, row.Length);
			// Shares are rebuilt only when their count differs from the widest row's length: a
			// 4-column table gets 25 each.
			if (columnShares == null || columnShares.Count != columns)
			{
				columnShares = new List<float>();
				for (int i = 0; i < columns; i++)
					columnShares.Add(100f / Mathf.Max(1, columns));
			}
		}

		public void CalcContentHeigth()
		{
			// Counts the title row even when ShowTitle hides it: 5 rows of height 30 with padding
			// 2 give 160.
			contentHeight = contentTable.Count * (CellsHeigth + Padding);
		}

		protected GUIStyle RowStyle(int level)
		{
			// The current level wins over the next-level style; when either style is null, the row
			// falls through to CellsStyle.
			if (level == _curLevel && CurCellsStyle != null)
				return CurCellsStyle;
			if (level == _curLevel + 1 && UpdatedCellsStyle != null)
				return UpdatedCellsStyle;
			return CellsStyle ?? GUIStyle.none;
		}

		protected float ColumnWidth(int column, float width)
		{
			if (CellsWidth > 0f)
				return CellsWidth;
			if (columnShares == null || column >= columnShares.Count)
				return 0f;
			return width * columnShares[column] / 100f;
		}

		protected virtual void DrawCell(Rect rc, string text, GUIStyle style)
		{
			GUI.Label(rc, text, style);
		}

		protected virtual void DrawRows(Rect area)
		{
			float y = 0f;
			for (int r = 0; r < contentTable.Count; r++)
			{
				bool title = r == 0;
				// A hidden title row also skips the y step, so level 0 is drawn at the top of the
				// view.
				if (title && !ShowTitle)
					continue;
				GUIStyle style = title ? TitleStyle : RowStyle(r - 1);
				float x = 0f;
				string[] row = contentTable[r];
				for (int c = 0; c < row.Length; c++)
				{
					float w = ColumnWidth(c, area.width);
					DrawCell(new Rect(x, y, w, CellsHeigth), row[c].Trim(), style ?? GUIStyle.none);
					x += w;
				}
				y += CellsHeigth + Padding;
			}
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
			Rect area = ScreenRect;
			// Shares are filled in only when absent, so a TitlesWidthList of the wrong length is
			// kept as given.
			if (columnShares == null || columnShares.Count == 0)
				RecalcArrayContent();
			CalcContentHeigth();
			// The view is 20 pixels narrower than the area and at least as tall as it.
			Rect view = new Rect(0f, 0f, area.width - 20f, Mathf.Max(area.height, contentHeight));
			scrollPosition = GUI.BeginScrollView(area, scrollPosition, view, HorizontalStyle ?? GUIStyle.none, VerticalStyle ?? GUIStyle.none);
			DrawRows(view);
			GUI.EndScrollView();
			DrawFinalize();
		}
	}

	/// <summary>
	/// A table whose cells are texts with the inline marks of HTMLContent ([i:icon], [c:#colour]...):
	/// Titles, rows by level (Table) and column shares (TitlesWidthList); the row of Level is marked.
	/// </summary>
	[ElementAttribute]
	public class HTMLContentTable : Table
	{
		public HTMLContentTable()
		{
			ElementName = "HTMLContentTable";
		}

		public HTMLContentTable(Canvas canvas) : this()
		{
			ParentCanvas = canvas;
		}

		public override string ElementType
		{
			get { return "HTMLContentTable"; }
		}

		public int Level
		{
			get { return _curLevel; }
			set { _curLevel = value; }
		}

		public List<float> TitlesWidthList
		{
			get { return columnShares; }
			set { columnShares = value; }
		}

		public List<string> Titles
		{
			set
			{
				SetRow(0, value);
			}
		}

		/// <summary>Rows by level: row i of the table is level i.</summary>
		public Dictionary<int, List<string>> Table
		{
			set
			{
				foreach (KeyValuePair<int, List<string>> kvp in value)
					SetRow(kvp.Key + 1, kvp.Value);
			}
		}

		private void SetRow(int index, List<string> cells)
		{
			// Rows missing in between are filled with empty arrays, which draw nothing.
			while (ContentTable.Count <= index)
				ContentTable.Add(new string[0]);
			ContentTable[index] = cells.ToArray();
		}

		protected override void DrawCell(Rect rc, string text, GUIStyle style)
		{
			Vector2 size;
			List<MarkupTag> runs = HTMLContent.LayoutInline(text, style, rc.width, out size);
			// The laid-out block is centred in the cell: a text 60 wide in a cell 100 wide starts
			// 20 in, and a wider one starts at the left edge.
			float dx = rc.x + Mathf.Max(0f, (rc.width - size.x) / 2f);
			float dy = rc.y + Mathf.Max(0f, (rc.height - size.y) / 2f);
			foreach (MarkupTag run in runs)
			{
				Rect r = new Rect(run._rect.x + dx, run._rect.y + dy, run._rect.width, run._rect.height);
				if (run._tegType == LayoutElement.Image)
				{
					if (run._content.image != null)
						GUI.DrawTexture(r, run._content.image, ScaleMode.ScaleToFit);
				}
				else
				{
					GUI.Label(r, run._content, run.Style);
				}
			}
		}
	}
}
