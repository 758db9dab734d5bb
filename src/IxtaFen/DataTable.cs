/*
 * Holds a grid of ElementContent cells, each row a dictionary keyed by column index from 0.
 * AddColumn records the name and adds a title cell and a default cell for the new index, and
 * AddRow builds rows with one empty cell per column counted at that time. The titles row is a
 * single shared dictionary placed at index 0 while shown, so row indexes shift by one when titles
 * are visible.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
namespace IxtaFen
{
	public class DataTable
	{
		internal List<Dictionary<int, ElementContent>> rows;
		private Dictionary<int, ElementContent> m_CBoxValues;
		private Dictionary<int, ElementContent> m_CBoxTitles;
		internal ArrayList columnNames;
		private int m_iColCount;
		private int m_iRowCount;
		public int ColCount
		{
			get
			{
				return this.m_iColCount;
			}
			set
			{
				this.m_iColCount = value;
			}
		}
		public int RowCount
		{
			get
			{
				return this.m_iRowCount;
			}
			set
			{
				this.m_iRowCount = value;
			}
		}
		public DataTable()
		{
			this.rows = new List<Dictionary<int, ElementContent>>();
			this.m_CBoxValues = new Dictionary<int, ElementContent>();
			this.m_CBoxTitles = new Dictionary<int, ElementContent>();
			this.columnNames = new ArrayList();
		}
		public void AddColumn(string colName)
		{
			this.columnNames.Add(colName);
			this.m_CBoxTitles.Add(this.m_iColCount, new ElementContent(new GUIContent(colName)));
			this.m_CBoxValues.Add(this.m_iColCount, new ElementContent(new GUIContent()));
			this.m_iColCount++;
		}
		public void ShowTitles()
		{
			// Compared by reference, so repeated calls insert the titles row only once.
			if (this.rows.Count == 0 || this.rows[0] != this.m_CBoxTitles)
			{
				this.rows.Insert(0, this.m_CBoxTitles);
				this.m_iRowCount++;
			}
		}
		public void HideTitles()
		{
			if (this.rows.Count > 0 && this.rows[0] == this.m_CBoxTitles)
			{
				this.rows.RemoveAt(0);
				this.m_iRowCount--;
			}
		}
		//create new defult row values
		private Dictionary<int, ElementContent> CreateNewDicRow()
		{
			Dictionary<int, ElementContent> dictionary = new Dictionary<int, ElementContent>();
			for (int i = 0; i < this.m_iColCount; i++)
			{
				dictionary.Add(i, new ElementContent(new GUIContent()));
			}
			return dictionary;
		}
		/// <summary>
		/// Row index counts the titles row when shown: with titles visible, GetValues(1, 0) is the
		/// first data row.
		/// </summary>
		public ElementContent GetValues(int row, int col)
		{
			return this.rows[row][col];
		}
		/// <summary>
		/// Recounts from the stored rows; needs at least one row, since an empty list makes rows[0]
		/// throw.
		/// </summary>
		public void Refresh()
		{
			this.RowCount = this.rows.Count;
			this.ColCount = this.rows[0].Keys.Count;
		}
		/// <summary>
		/// The returned RowData wraps the same dictionary stored in rows, so edits through Values
		/// change the table.
		/// </summary>
		public DataTable.RowData AddRow()
		{
			DataTable.RowData newRow = new DataTable.RowData();
			newRow.Values = this.CreateNewDicRow();
			this.rows.Add(newRow.Values);
			this.m_iRowCount++;
			return newRow;
		}
		public class RowData
		{
			public Dictionary<int, ElementContent> Values;
		}
	}
}
