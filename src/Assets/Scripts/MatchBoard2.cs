/*
 * Runs a six-column match-three board built from NGUI sprites. Start rolls random tile types and
 * builds the board, and CreateTile places each tile and routes its clicks to OnElementClick. Check
 * scans columns and rows for runs of three or more equal kinds, adjusts the combo level and passes
 * the runs to AddScore, which merges runs that share a tile before scoring. ZoomOut and OnZoomOut
 * count running shrink tweens, and once the last one ends they destroy the checked tiles and
 * refill the emptied columns. The static grids are shared state, indexed by column first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class MatchBoard2 : MonoBehaviour {
	internal static float TileWidth = 70;
	internal static float TileHeight = 70;
	internal static float SpacingX = 10;
	internal static float SpacingY  = 5;
	 
	 
	internal static Vector3 BoardOrigin;
	/// <summary>
	/// Indexed [x, y]: six columns by twelve rows, with null marking an empty cell.
	/// </summary>
	internal static Tile[,] Tiles = new Tile[6, 12];
	public UIBaseAtlas atlas;
	 
	 
	internal static int[] ColumnCounts  = new int[6];
	private List<string> tileSprites;
	private GameObject boardRoot;
	private int score;
	private int level;
	public UILabel LabelResult;
	private int pendingAnimations;
	/// <summary>
	/// Random sprite indices per column, rolled once in Start.
	/// </summary>
	internal static int[,] TileTypes  = new int[6, 100];
	
	private void Start () {
		BoardOrigin = transform.localPosition;
		// The z value is kept from the transform, while x and y become half a cell (40 and 37.5),
		// so cell centres sit one half step in from the origin.
		BoardOrigin.x = (TileWidth + SpacingX) * 0.5f;
		BoardOrigin.y = (TileHeight + SpacingY) * 0.5f;
		 
		
		
		tileSprites = new List<string> {"i_agility", "i_attack", "i_br_heart", "i_damage_block", "i_defence", "i_exper"};
		for (int row = 0; row <= TileTypes.GetUpperBound(0) ; row++) {
			for (int col = 0; col <= TileTypes.GetUpperBound(1); col++) {
				TileTypes[row, col] = UnityEngine.Random.Range(0, tileSprites.Count);
			}
		}
		BuildBoard();
		// Registered after BuildBoard, on Tile's static fields, so the name "Check" matches the
		// method below.
		Tile.CallbackTarget = gameObject;
		Tile.CallbackMessage = "Check";
	}

	internal void CreateTile (int x, int y, string ellName, int idx)
	{
		// The name pads x to two digits and idx to three, so x=3 and idx=7 give "Item_03_007".
		GameObject item = new GameObject("Item_" + x.ToString().PadLeft(2, '0') + "_" + idx.ToString().PadLeft(3, '0'));
		item.transform.parent = boardRoot.transform;
		item.transform.localScale = new Vector3(1, 1, 1);
		// Each cell is 80 by 75 units, so x=2 lands at 40 + 160 = 200.
		item.transform.localPosition = new Vector3(BoardOrigin.x + (TileWidth + SpacingX) * x, BoardOrigin.y + (TileHeight + SpacingY) * y, BoardOrigin.z);
		UISprite sprite = NGUITools.AddWidget<UISprite>(item);
		sprite.atlas = atlas;
		sprite.spriteName = ellName;
		sprite.transform.localScale = new Vector3(TileWidth, TileWidth, 1);
		NGUITools.AddWidgetCollider(item);
		item.collider.isTrigger = false;
		Tile tile = item.AddComponent<Tile>();
		Tiles[x, y] = tile;
		tile.Kind = sprite.spriteName;
		tile.GridX = x;
		tile.GridY = y;
		UIButtonMessage message = item.AddComponent<UIButtonMessage>();
		message.target = gameObject;
		message.functionName = "OnElementClick";
	}
	private void OnElementClick (GameObject sender)
	{
		Tile tile = sender.GetComponent<Tile>();
		// Only tiles with GridY up to 5, the first bound of Tiles, can be selected.
		if (tile.GridY <= Tiles.GetUpperBound(0)) {
			tile.Select();
		}
	}
	
	private void Check ()
	{
		ResetMarks();		
		List<List<Tile>> matches = new List<List<Tile>>();
		for (int col = 0; col <= Tiles.GetUpperBound(0) ; col++) {
			int count = 0;
			List<Tile> group = new List<Tile>();
			for (int row = 0; row < Tiles.GetUpperBound(0) ; row++) {
				// A group of n tiles has count n-1, so count >= 2 keeps runs of three or more. For
				// example, A A A B adds both A's (count 1), then the third A (count 2), and B
				// flushes the group.
				if (Tiles[col, row] != null && Tiles[col, row + 1] != null && Tiles[col, row].Kind == Tiles[col, row + 1].Kind) {
					
					if (!group.Contains(Tiles[col, row])) {
						group.Add(Tiles[col, row]);
					}
					group.Add(Tiles[col, row + 1]);
					count++;
				} else {
					if (count >= 2) {
						matches.Add(group);
					}
					group = new List<Tile>();
					count = 0;
				}
			}
					// Flushes a run that reaches the end of the scan.
					if (count >= 2) {
						matches.Add(group);
					}
		}
		for (int row2 = 0; row2 <= Tiles.GetUpperBound(0) ; row2++) {
			int count2 = 0;
			List<Tile> group2 = new List<Tile>();
			for (int col2 = 0; col2 < Tiles.GetUpperBound(0) ; col2++) {
				if (Tiles[col2, row2] != null && Tiles[col2 + 1, row2] != null && Tiles[col2, row2].Kind == Tiles[col2 + 1, row2].Kind) {
					
					if (!group2.Contains(Tiles[col2, row2])) {
						group2.Add(Tiles[col2, row2]);
					}
					group2.Add(Tiles[col2 + 1, row2]);
					count2++;
				} else {
					if (count2 >= 2) {
						matches.Add(group2);
					}
					group2 = new List<Tile>();
					count2 = 0;
				}
			}
				if (count2 >= 2) {
						matches.Add(group2);
					}
		}
		matches.ForEach(gel => gel.ForEach(age2 => age2.Refresh()));
		// Level is the combo counter. A pass with matches raises it before AddScore, so the first
		// pass scores at level 1, and a pass with no matches resets it.
		if (matches.Count == 0) {
			level = 0;
		}
		else {
			level++;
		}
		RemoveMatches();
		this.AddScore (matches);
	}

	private void ZoomOut (Tile age)
	{
		age.Refresh();
		TweenScale tween = TweenScale.Begin(age.gameObject, 0.3f, Vector3.zero);
		tween.eventReceiver = gameObject;
		tween.callWhenFinished = "OnZoomOut";
		tween.style = UITweener.Style.Once;
		// Each tween adds one here and takes one away in OnZoomOut, so cleanup waits for the last
		// tween.
		pendingAnimations++;
	}

	private void OnZoomOut (TweenScale sender)
	{
		pendingAnimations--;
		if (pendingAnimations == 0) {
			List<int> columns = new List<int>();
			for (int row = 0; row <= Tiles.GetUpperBound(0); row++) {
				for (int col = 0; col <= Tiles.GetUpperBound(0); col++) {
					if (Tiles[row, col] != null && Tiles[row, col].isChecked) {
						
						
						 
						
						// Collects each affected column once, for RefillColumns.
						if (!columns.Contains(row)) {
							columns.Add(row);
						}
						UnityEngine.Object.Destroy (Tiles[row, col].gameObject);
						Tiles[row, col] = null;
					}
				}
			}
			this.RefillColumns (columns);
		}
	}

	 
	private void AddScore (List<List<Tile>> lstAll)
	{
		List<List<Tile>> merged = new List<List<Tile>>();
		
		for (int index = lstAll.Count - 1; index >= 0; index--) {
			if (lstAll[index] != null) {
				for (int index2 = lstAll.Count - 1; index2 >= 0; index2--) {
					// Once lstAll[index] is set to null, Intersects returns false, so each group
					// merges with at most one other. This method also nulls entries in the
					// caller's list.
					if (lstAll[index2] != null && index != index2 && this.Intersects (lstAll[index], lstAll[index2])) {
						List<Tile> union = new List<Tile>();
						foreach (Tile item in lstAll[index]) {
							if (!union.Contains(item)) {
								union.Add(item);
							}
						}
						foreach (Tile age in lstAll[index2]) {
							if (!union.Contains(age)) {
								union.Add(age);
							}
						}
						merged.Add(union);
						lstAll[index] = null;
						lstAll[index2] = null;
					}
				}
			}
		}
		foreach (List<Tile> union in lstAll) {
			if (union != null) {
				merged.Add(union);
			}
		}
		foreach (List<Tile> union in merged) {
			// The score is round((n-2)^1.5) * 300 * level: 3 tiles give 300 and 4 tiles give
			// round(2.83) = 3, which is 900, each times level.
			Debug.LogWarning ("+" + (int)(Mathf.Round (Mathf.Pow (union.Count - 2, 1.5f)) * 300) * level);
			score += (int)(Mathf.Round (Mathf.Pow (union.Count - 2, 1.5f)) * 300) * level;
		}
		if (LabelResult != null) {
			LabelResult.text = score.ToString();
		}
	}

	 
	private bool Intersects (List<Tile> list1, List<Tile> list2)
	{
		if (list1 == null || list2 == null) {
			return false;
		}
		foreach (Tile age in list1) {
			foreach (Tile age2 in list2) {
				// Compares by reference, so only the same Tile object counts.
				if (age == age2) {
					return true;
				}
			}
		}
		return false;
	}
}
