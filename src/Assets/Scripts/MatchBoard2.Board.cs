using System;
using System.Collections.Generic;
using UnityEngine;

public partial class MatchBoard2
{
	private const int VisibleRows = 6;

	/// <summary>The board: six columns of six tiles, each column taking the next kinds of its TileTypes row.</summary>
	private void BuildBoard()
	{
		boardRoot = new GameObject("Board");
		boardRoot.transform.parent = transform;
		boardRoot.transform.localScale = new Vector3(1, 1, 1);
		boardRoot.transform.localPosition = Vector3.zero;
		for (int x = 0; x <= Tiles.GetUpperBound(0); x++)
		{
			ColumnCounts[x] = 0;
			for (int y = 0; y < VisibleRows; y++)
			{
				CreateNext(x, y);
			}
		}
	}

	private void CreateNext(int x, int y)
	{
		int idx = ColumnCounts[x]++ % (TileTypes.GetUpperBound(1) + 1);
		CreateTile(x, y, tileSprites[TileTypes[x, idx]], idx);
	}

	private void ResetMarks()
	{
		foreach (Tile tile in Tiles)
		{
			if (tile != null)
			{
				tile.isChecked = false;
			}
		}
	}

	/// <summary>The marked tiles shrink away (OnZoomOut then clears them and refills their columns).</summary>
	private void RemoveMatches()
	{
		List<Tile> marked = new List<Tile>();
		foreach (Tile tile in Tiles)
		{
			if (tile != null && tile.isChecked)
			{
				marked.Add(tile);
			}
		}
		marked.ForEach(ZoomOut);
	}

	/// <summary>The tiles left in each column fall down; new ones fill the column from the top; then the board is checked again.</summary>
	private void RefillColumns(List<int> columns)
	{
		foreach (int x in columns)
		{
			List<Tile> left = new List<Tile>();
			for (int y = 0; y < VisibleRows; y++)
			{
				if (Tiles[x, y] != null)
				{
					left.Add(Tiles[x, y]);
				}
				Tiles[x, y] = null;
			}
			for (int y = 0; y < left.Count; y++)
			{
				left[y].GridY = y;
				Tiles[x, y] = left[y];
				left[y].MoveTo(left[y].TargetPosition());
			}
			for (int y = left.Count; y < VisibleRows; y++)
			{
				CreateNext(x, y);
			}
		}
		if (columns.Count > 0)
		{
			Invoke("Check", 0.35f);
		}
	}
}
