/*
 * The mansion's road building screen. Init records the mansion as the last location, which
 * Scene.Start reads to pick the mansion's camera positions, and loads the PointRoad interior. When
 * the interior is ready, OnInteriorReady builds the BuildingManager window and only then allows
 * the fade-in. GetContent fills the values the layout's placeholders need from the road's current
 * level data.
 */
using IxtaFen;
using System.Collections.Generic;


internal class Road : ScreenBase
{
	private string contentLayout;

	private string footerLayout;

	public Road()
	{
		contentLayout = "   <v style = LabelWinBackGround;>\r\n                         <f>\r\n                         <t text=[loc:752];>\r\n                         <f>\r\n                         </v>\r\n                     <p space=10>\r\n                         <v style = LabelWinBackGround;>\r\n                         <f>\r\n                         <t text= [loc:753] &reach;>\r\n                         <f>\r\n                         </v>\r\n                        <f>";
		footerLayout = " <t text=[loc:759];>\r\n                         <v style = LabelWinBackGround;height=15%>\r\n                         <f>\r\n                         <t  text= [loc:754];>\r\n                         <f>\r\n                         </v>\r\n                     ";
	}

	internal override ScreenId ScreenID
	{
		get
		{
			return ScreenId.road;
		}
	}

	internal override void Show(bool bShow)
	{
	}

	internal override int GetStartStepTutorial(int step)
	{
		return -1;
	}

	internal override void Draw()
	{
		if (m_UpdateWnd != null)
		{
			m_UpdateWnd.Draw();
		}
		base.Draw();
	}

	internal override void ShowHUD()
	{
	}

	internal override void Init(object state)
	{
		if (World.lastLocation != ScreenId.mansion)
		{
			World.lastLocation = ScreenId.mansion;
		}
		if (ScreenHandler.CurrentState == LoadState.done)
		{
			InitMusic(m_BgMusicClipName);
		}
		// Fade-in is held off until OnInteriorReady has built the window.
		EnableFinalizeFadeIn = false;
		m_Interior = new InteriorView(new System.EventHandler(OnScreenGameObject), "PointRoad", new System.EventHandler(OnInteriorReady));
	}

	private void OnInteriorReady(object sender, System.EventArgs e)
	{
		m_UpdateWnd = new BuildingManager(this, Locale.GetText(ClientTextId.BTN_HIGHROAD));
		m_BackBtn.Rect = m_UpdateWnd.GetBackRect();
		EnableFinalizeFadeIn = true;
	}

	internal override Scene GetScene()
	{
		return m_ScreenGameObject.GetComponent<Scene>();
	}

	internal override void CloseDlg(bool escape)
	{
		base.CloseDlg(escape);
		if (m_UpdateWnd != null)
			m_UpdateWnd.CloseDlg();
	}

	internal override bool IsShowBackGroundTxt()
	{
		return false;
	}

	internal override void UpdateMansion()
	{
		if (m_Interior != null)
			m_Interior.RefreshBuildingLevels();
	}

	public override string GetContent(Dictionary<string, string> dic)
	{
		int level = m_Char.GetBuildingLevel(BuildingType.road);
		Dictionary<string, string> levelData = BuildingLevelTable.GetLevelData(BuildingType.road, level);
		string content = MaxLevelParams(contentLayout, footerLayout, BuildingType.road);
		// dic must not already hold these keys, since Dictionary.Add throws on a duplicate.
		dic.Add("curr_lvl", level.ToString());
		// The next level shown is the current one plus one; for example, level 3 gives 4.
		dic.Add("m_lvl", (level + 1).ToString());
		// Without level data, the three values are still added as empty strings, so every key
		// exists.
		if (levelData == null)
		{
			dic.Add("prcnt_1", string.Empty);
			dic.Add("prc", string.Empty);
			dic.Add("cost", string.Empty);
			return content;
		}
		dic.Add("prcnt_1", levelData["additional_gold_percent"] + "%");
		dic.Add("prc", levelData["chance_to_disable_opponent_wall_percent"] + "%");
		// A money1 of "0" means the upgrade costs shrooms: money2 15 gives
		// [c:#dc66c2ff]15[i:i_shroo]. Otherwise the gold price is shown in the gold colour.
		dic.Add("cost", levelData["money1"] == "0" ? "[c:#dc66c2ff]" + levelData["money2"] + "[i:i_shroo]" : "[c:#dea613ff]" + levelData["money1"] + "[i:i_gold]");
		return content;
	}

	public override Canvas GetScreenCanvas()
	{
		if (m_UpdateWnd != null)
		{
			// The building window exists only once the interior is ready; before that, null is
			// returned.
			return m_UpdateWnd.GetCanvas();
		}
		return null;
	}

	protected override void OnDestroy()
	{
		m_Interior = null;
	}
}
