using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The scenes other than the game's start, built by the host's Scenes as Unity loads them, played through NGUI's
// event camera with clicks on what the widgets draw.
public class SceneObjectsTests
{
	static void Open(string scene)
	{
		PlayerLoop.Clear();
		// A fixed seed gives the same board every run, so the pairs found and the kinds compared
		// are reproducible.
		UnityEngine.Random.seed = 7;
		Assert.True(Scenes.Build(scene));
		PlayerLoop.RunFrames(2);
	}

	static void Click(string name)
	{
		Assert.True(PlayerLoop.Click(name), "nothing drawn as '" + name + "'");
		PlayerLoop.RunFrames(5);
	}

	static string[,] Kinds()
	{
		// The board is 6 by 6; every loop here assumes that size.
		string[,] kinds = new string[6, 6];
		for (int x = 0; x < 6; x++)
			for (int y = 0; y < 6; y++)
				kinds[x, y] = MatchBoard2.Tiles[x, y].Kind;
		return kinds;
	}

	// Two neighbouring tiles whose swap makes a line of three or not, as the board's own rule says.
	static Tile[] Neighbours(bool matching, bool across = false)
	{
		for (int x = 0; x < 6; x++)
			for (int y = 0; y < 6; y++)
				foreach (int[] d in across ? new[] { new[] { 1, 0 } } : new[] { new[] { 1, 0 }, new[] { 0, 1 } }) {
					// A neighbour past column or row 5 is off the board.
					if (x + d[0] > 5 || y + d[1] > 5) continue;
					Tile a = MatchBoard2.Tiles[x, y], b = MatchBoard2.Tiles[x + d[0], y + d[1]];
					// Tiles of the same kind are skipped, since swapping them changes nothing.
					if (a.Kind == b.Kind) continue;
					// The swap is tried and then undone, so the board is the same whatever
					// WouldFormMatch answers.
					Tile.SwapCells(a, b);
					bool match = Tile.WouldFormMatch(a, b);
					Tile.SwapCells(a, b);
					if (match == matching) return new[] { a, b };
				}
		return null;
	}

	// Match-3: tapping two neighbours whose swap makes a line swaps them, the lines go, the score shows and the
	// columns fill again; a swap that makes no line goes back; tiles that are not neighbours are not swapped.
	[Fact]
	public void Match3SwapScoresAndRefillsElseTheTilesGoBack()
	{
		Open("match3");
		Tile[] pair = Neighbours(true);
		Click(pair[0].name);
		Click(pair[1].name);
		// 300 frames let the swap, the removal and the refill finish, so every tile rests at its
		// target position.
		PlayerLoop.RunFrames(300);
		UILabel score = GameObject.Find("LabelResult").GetComponent<UILabel>();
		Assert.True(int.Parse(score.text) > 0);
		for (int x = 0; x < 6; x++)
			for (int y = 0; y < 6; y++)
				Assert.Equal(MatchBoard2.Tiles[x, y].TargetPosition(), MatchBoard2.Tiles[x, y].transform.localPosition);
		// A name index of 6 or more is taken as a tile the refill added.
		Assert.Contains(UnityEngine.Object.FindObjectsOfType<Tile>(), t => NGUITools.ParseIndex(t.name) >= 6);

		string[,] before = Kinds();
		pair = Neighbours(false);
		Click(pair[0].name);
		Click(pair[1].name);
		PlayerLoop.RunFrames(60);
		Assert.Equal(before, Kinds());
		Assert.Equal(pair[0].TargetPosition(), pair[0].transform.localPosition);

		// Tiles (0,0) and (5,5) are not neighbours, so the second tap only drops the selection.
		Click(MatchBoard2.Tiles[0, 0].name);
		Click(MatchBoard2.Tiles[5, 5].name);
		PlayerLoop.RunFrames(60);
		Assert.Equal(before, Kinds());
		Assert.Null(Tile.Selected);
		Assert.Equal(score.text, GameObject.Find("LabelResult").GetComponent<UILabel>().text);

		// A tile a swap moved, then dragged a few pixels, swaps with nothing.
		pair = Neighbours(true, true);
		Click(pair[0].name);
		Click(pair[1].name);
		PlayerLoop.RunFrames(300);
		Tile moved = pair[0] != null ? pair[0] : pair[1];
		GuiRecord at = PlayerLoop.Find(moved.name);
		PlayerLoop.Drag(at.Rect.center.x, at.Rect.center.y, at.Rect.center.x + 4, at.Rect.center.y, 2);
		PlayerLoop.RunFrames(4);
		for (int x = 0; x < 6; x++)
			for (int y = 0; y < 6; y++)
				if (MatchBoard2.Tiles[x, y] != moved)
					Assert.Equal(MatchBoard2.Tiles[x, y].TargetPosition(), MatchBoard2.Tiles[x, y].transform.localPosition);
	}

	// The first board (UITables of BoardItems): two taps swap the items, names, columns and board positions.
	[Fact]
	public void TableBoardSwapsTheTwoTappedItems()
	{
		Open("match3-table");
		// Item names give column then row: Item_01_00 sits in Col_1 at position (1, 0).
		BoardItem a = GameObject.Find("Item_00_00").GetComponent<BoardItem>(), b = GameObject.Find("Item_01_00").GetComponent<BoardItem>();
		string kindA = a.elementName, kindB = b.elementName;
		Click("Item_00_00");
		Click("Item_01_00");
		PlayerLoop.RunFrames(30);
		Assert.Equal("Item_01_00", a.name);
		Assert.Equal("Col_1", a.transform.parent.name);
		Assert.Equal(new Vector2(1, 0), a.position);
		Assert.Equal("Item_00_00", b.name);
		Assert.Equal(new Vector2(0, 0), b.position);
		Assert.Equal(kindA, GameObject.Find("Item_01_00").GetComponent<BoardItem>().elementName);
		Assert.Equal(kindB, GameObject.Find("Item_00_00").GetComponent<BoardItem>().elementName);
	}

	// The emblem editor: form, colour style and emblem picked from the menus, colours from the panel each colour
	// button opens (it closes on the pick and takes the colour); the flag's code follows (FlagDesigner.FlagName).
	[Fact]
	public void EmblemEditorComposesTheFlag()
	{
		Open("emblem");
		FlagDesigner flag = GameObject.Find("Flag").GetComponent<FlagDesigner>();
		Click("Item_fled_fform_3");
		Click("Item_fled_istyle_2");
		Click("Item_fled_emb_05");
		// The colour panel exists only while its button has it open.
		Assert.Null(PlayerLoop.Find("Color_4"));
		Click("ButtonColorEmb");
		Click("Color_4");
		Assert.Equal("32234054", flag.FlagName);
		Assert.Null(PlayerLoop.Find("Color_4"));
		Assert.Equal((Color)ColorSelector.GetColorById(4), GameObject.Find("ButtonColorEmb").GetComponentInChildren<UISlicedSprite>().color);
		UISprite emblem = GameObject.Find("SpriteEmblem").GetComponent<UISprite>();
		Assert.Equal("fled_emb_05", emblem.spriteName);
		Assert.Equal(UIFilledSprite.FillDirection.Vertical, GameObject.Find("SpriteLayer2").GetComponent<UIFilledSprite>().fillDirection);

		Click("ButtonColorLayer1");
		Click("Color_8");
		// Only the layer-one colour differs between this code and the one above.
		Assert.Equal("32834054", flag.FlagName);
		Assert.Equal("fled_fform_3", GameObject.Find("SpriteLayer1").GetComponent<UISprite>().spriteName);
	}

	// Where a building's picture of the village panorama (LevelHolder's mesh, one quad a layer) shows on the screen.
	static Vector2 PictureOnScreen(LevelHolder holder, string picture)
	{
		int layer = holder.data.FindIndex(d => d.m_Name == picture);
		Mesh mesh = holder.GetComponent<MeshFilter>().sharedMesh;
		Vector3 centre = Vector3.zero;
		// Each layer is one quad, so its four distinct vertices, each weighted a quarter, average
		// to its centre.
		foreach (int v in mesh.GetTriangles(layer).Distinct())
			centre += holder.transform.TransformPoint(mesh.vertices[v]) / 4f;
		Vector3 p = Camera.main.WorldToScreenPoint(centre);
		// Screen points count y from the bottom, and the clicks count from the top, hence the
		// flip.
		return new Vector2(p.x, Screen.height - p.y);
	}

	// The village's buildings are one mesh (LevelHolder): a click on a building's picture (the ray through the
	// pointer meets the mesh on an opaque pixel of that layer) opens the building's screen; a click on the sky opens nothing.
	[Fact]
	public void VillagePictureClickOpensTheBuilding()
	{
		using (GameHarness g = new GameHarness()) {
			g.RegisterToVillage("village@example.com", "Villager");
			LevelHolder holder = UnityEngine.Object.FindObjectOfType<LevelHolder>();
			Assert.True(g.RunUntil(() => holder.Rdata != null));
			// A click at the top centre lands on the sky, so the screen must stay village.
			g.Click(Screen.width / 2f, 40f);
			Assert.Equal(ScreenId.village, GameHarness.Screen);

			Vector2 at = PictureOnScreen(holder, "vlg_forge");
			g.Click(at.x, at.y);
			Assert.Equal(ScreenId.forge, GameHarness.Screen);
		}
	}
}
