// The game's other scenes, as Unity loads them: the objects their scripts look up, made before the scripts start.
// match3: the match-3 board (MatchBoard2, its Tiles); match3-table: the first board (MatchBoard, laid out by UITables,
// its BoardItems); emblem: the guild emblem editor (EmblemEditor, the Flag's FlagDesigner, ColorSelector panels);
// exit: the scene holding Exit. The NGUI ones have their camera (orthographic, a pixel a unit, NGUI's UICamera) and
// the atlas their sprites are cut from.
using System;
using UnityEngine;

public static class Scenes
{
	public static readonly string[] Names = { "match3", "match3-table", "emblem", "exit" };

	public static bool Build(string name)
	{
		switch (name) {
		case "match3":
			Transform root = Ui();
			MatchBoard2 board2 = Object("Board", root, new Vector3(-240f, -220f, 0f), typeof(MatchBoard2)).GetComponent<MatchBoard2>();
			board2.atlas = Atlas();
			board2.LabelResult = Object("LabelResult", root, new Vector3(0f, 300f, 0f), typeof(UILabel)).GetComponent<UILabel>();
			board2.LabelResult.transform.localScale = new Vector3(40f, 40f, 1f);
			return true;
		case "match3-table":
			GameObject board = Object("Board", Ui(), new Vector3(-200f, -150f, 0f), typeof(MatchBoard));
			board.GetComponent<MatchBoard>().atlas = Atlas();
			Object("Table", board.transform, Vector3.zero, typeof(UITable)).GetComponent<UITable>().columns = 6;
			return true;
		case "emblem":
			Emblem(Ui());
			return true;
		case "exit":
			new GameObject("Exit", typeof(Exit));
			return true;
		}
		return false;
	}

	// The editor first (its Start fills the grids before they lay out), the flag, three menus, four colour buttons,
	// each opening its colour panel (NGUI's UIButtonActivate); the emblem colour's panel is the one the editor finds.
	static void Emblem(Transform ui)
	{
		UIBaseAtlas atlas = Atlas();
		Object("EmblemEditor", ui, Vector3.zero, typeof(EmblemEditor)).GetComponent<EmblemEditor>().mAtlas = atlas;
		GameObject flag = Object("Flag", ui, new Vector3(-150f, 200f, 0f), typeof(FlagDesigner));
		foreach (string part in new[] { "SpriteLayer1", "SpriteLayer2", "SpriteLayer3", "SpriteEmblem" }) {
			UISprite s = (UISprite)Object(part, flag.transform, Vector3.zero, part == "SpriteEmblem" ? typeof(UISprite) : typeof(UIFilledSprite)).GetComponent<UIWidget>();
			s.atlas = atlas;
			s.transform.localScale = part == "SpriteEmblem" ? new Vector3(100f, 100f, 1f) : new Vector3(200f, 200f, 1f);
		}
		string[] menus = { "ScrollForms", "ScrollStyle", "ScrollEmb" };
		for (int i = 0; i < menus.Length; i++) {
			UIGrid grid = Object("Grid", Object(menus[i], ui, new Vector3(-480f, -40f - 70f * i, 0f)).transform, Vector3.zero, typeof(UIGrid)).GetComponent<UIGrid>();
			grid.cellWidth = grid.cellHeight = 60f;
			grid.maxPerLine = 12;
		}
		string[] colours = { "Emb", "Layer1", "Layer2", "Layer3" };
		for (int i = 0; i < colours.Length; i++) {
			GameObject button = Object("ButtonColor" + colours[i], ui, new Vector3(150f, 320f - 60f * i, 0f), typeof(UIButtonActivate));
			UISlicedSprite face = NGUITools.AddWidget<UISlicedSprite>(button);
			face.atlas = atlas;
			face.spriteName = "fled_istyle_5";
			face.transform.localScale = new Vector3(120f, 50f, 1f);
			NGUITools.AddWidgetCollider(button);
			GameObject panel = Object(i == 0 ? "ColorSelectorPanel" : "ColorSelectorPanel" + colours[i], ui, new Vector3(380f, 350f, -5f), typeof(ColorSelector));
			ColorSelector selector = panel.GetComponent<ColorSelector>();
			selector.mAtlas = atlas;
			selector.parentObject = GameObject.Find("EmblemEditor");
			selector.functionName = "OnSelectColor" + (i == 0 ? "Emblem" : colours[i]);
			selector.spriteButton = face;
			UIGrid list = Object("Grid", panel.transform, Vector3.zero, typeof(UIGrid)).GetComponent<UIGrid>();
			list.cellWidth = 0f;
			list.cellHeight = 46f;
			button.GetComponent<UIButtonActivate>().target = panel;
			if (i > 0) panel.SetActive(false);
		}
	}

	// The camera NGUI draws and takes touches through, and the root of the widgets.
	static Transform Ui()
	{
		GameObject camera = new GameObject("Camera", typeof(Camera), typeof(UICamera));
		camera.tag = "MainCamera";
		Camera cam = camera.GetComponent<Camera>();
		cam.orthographic = true;
		cam.orthographicSize = Screen.height / 2f;
		camera.transform.position = new Vector3(0f, 0f, -100f);
		return new GameObject("UI Root").transform;
	}

	static UIBaseAtlas Atlas()
	{
		return new GameObject("Atlas", typeof(UIBaseAtlas)).GetComponent<UIBaseAtlas>();
	}

	static GameObject Object(string name, Transform parent, Vector3 position, params Type[] components)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = position;
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}
}
