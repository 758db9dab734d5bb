/*
 * Landscape building screen. Init records the mansion as the last location and starts music once
 * loading is done. It also builds an InteriorView at PointRoad with callbacks for the scene object
 * and readiness. Draw, CloseDlg and GetScreenCanvas work through the update window. GetContent
 * fills the level, battle, road and cost placeholders from the BuildingCostTable row for the
 * current level.
 */
using IxtaFen;
using System.Collections.Generic;


internal partial class LandscapeScreen : ScreenBase
{
	private Scene scene;

	private string contentLayout;

	private string footerLayout;

	public LandscapeScreen()
	{
		contentLayout = "   <v style = LabelWinBackGround;>\r\n                         <f>\r\n                         <t text=[loc:775];>\r\n                         <f>\r\n                         </v>\r\n                     <p space=10>\r\n                         <v style = LabelWinBackGround;>\r\n                         <f>\r\n                         <t text= [loc:776] &reach;>\r\n                         <f>\r\n                         </v>\r\n                        <f>";
		footerLayout = " <t text=[loc:777];>\r\n                         <v style = LabelWinBackGround;height=15%>\r\n                         <f>\r\n                         <t  text= [loc:778];>\r\n                         <f>\r\n                         </v>\r\n                     ";
	}

	internal override ScreenId ScreenID
	{
		get
		{
			return ScreenId.landscape;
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
		// lastLocation always ends as mansion; the check only skips a redundant write.
		if (World.lastLocation != ScreenId.mansion)
		{
			World.lastLocation = ScreenId.mansion;
		}
		if (ScreenHandler.CurrentState == LoadState.done)
		{
			InitMusic(m_BgMusicClipName);
		}
		EnableFinalizeFadeIn = false;
		m_Interior = new InteriorView(new System.EventHandler(OnScreenGameObject), "PointRoad", new System.EventHandler(OnInteriorReady));
	}

	internal override Scene GetScene()
	{
		return m_ScreenGameObject.GetComponent<Scene>();
	}

	internal override void CloseDlg(bool escape)
	{
		base.CloseDlg(escape);
		// m_UpdateWnd is used without a null check, so it must exist whenever a dialog closes.
		m_UpdateWnd.CloseDlg();
	}

	internal override bool IsShowBackGroundTxt()
	{
		return false;
	}

	internal override void UpdateMansion()
	{
		// Refreshes building levels only once an interior exists.
		if (m_Interior != null)

			m_Interior.RefreshBuildingLevels();
	}

	public override string GetContent(Dictionary<string, string> dic)
	{
		int num = m_Char.GetBuildingLevel(BuildingType.landscape);
		Dictionary<int, string> tableValues = BuildingCostTable.GetTableValues(BuildingType.landscape, num);
		string result = string.Empty;
		// A null row means there is no next level, so the next-level entries are empty strings.
		if (tableValues == null)
		{
			result = base.MaxLevelParams(contentLayout, footerLayout, BuildingType.landscape);
			// Add throws on a duplicate key, so dic must arrive without these keys.
			dic.Add("curr_lvl", num.ToString());
			dic.Add("m_lvl", string.Empty);
			dic.Add("battle", string.Empty);
			dic.Add("road", string.Empty);
			dic.Add("cost", string.Empty);
		}
		else
		{
			result = base.MaxLevelParams(contentLayout, footerLayout, BuildingType.landscape);
			dic.Add("curr_lvl", num.ToString());
			dic.Add("m_lvl", (num + 1).ToString());
			// Keys 2, 1 and 5 of the row feed battle, road and cost. At level 2, m_lvl becomes
			// "3".
			dic.Add("battle", tableValues[2].ToString());
			dic.Add("road", tableValues[1].ToString());
			dic.Add("cost", tableValues[5].ToString());
		}
		return result;
	}

	public override Canvas GetScreenCanvas()
	{
		if (m_UpdateWnd != null)
		{
			return m_UpdateWnd.GetCanvas();
		}
		return null;
	}

	protected override void OnDestroy()
	{
		// Dropping the interior makes any later UpdateMansion call do nothing.
		m_Interior = null;
	}
}
