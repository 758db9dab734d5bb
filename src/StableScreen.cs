/*
 * Stable building screen. Init records the mansion as the last location and starts music once
 * loading is done. It also builds an InteriorView at PointStable with callbacks for the scene
 * object and readiness. Draw, CloseDlg and GetScreenCanvas work through the update window.
 * GetContent fills the level, quest and cost placeholders from the BuildingCostTable row for the
 * current level. OnDestroy asks the current scene to reinit its hot spots and deletes the update
 * window.
 */
using IxtaFen;
using System.Collections.Generic;


internal partial class StableScreen : ScreenBase
{
	private string contentLayout;

	private string footerLayout;

	public StableScreen()
	{
		contentLayout = " <v style = LabelWinBackGround;>\r\n                            <f>\r\n                            <t text=[loc:768];>\r\n                            <f>\r\n                            </v>\r\n                        <p space=10>\r\n                            <v style = LabelWinBackGround;>\r\n                            <f>\r\n                            <t text= [loc:769] &reach;>\r\n                            <f>\r\n                            </v>\r\n                          <f>";
		footerLayout = "<t text=[loc:771];>\r\n                        <v style = LabelWinBackGround;height=15%>\r\n                            <f>\r\n                            <t  text= [loc:770];>\r\n                            <f>\r\n                        </v>\r\n                        ";
	}

	internal override ScreenId ScreenID
	{
		get
		{
			return ScreenId.stable;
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
		m_Interior = new InteriorView(new System.EventHandler(OnScreenGameObject), "PointStable", new System.EventHandler(OnInteriorReady));
	}

	internal override void ShowHUD()
	{
	}

	internal override void CloseDlg(bool escape)
	{
		base.CloseDlg(escape);
		// m_UpdateWnd is used without a null check, so it must exist whenever a dialog closes.
		m_UpdateWnd.CloseDlg();
	}

	internal override Scene GetScene()
	{
		return m_ScreenGameObject.GetComponent<Scene>();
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
		int num = m_Char.GetBuildingLevel(BuildingType.stable);
		Dictionary<int, string> tableValues = BuildingCostTable.GetTableValues(BuildingType.stable, num);
		string result = string.Empty;
		// A null row means there is no next level, so the next-level entries are empty strings.
		if (tableValues == null)
		{
			result = base.MaxLevelParams(contentLayout, footerLayout, BuildingType.stable);
			// Add throws on a duplicate key, so dic must arrive without these keys.
			dic.Add("curr_lvl", num.ToString());
			dic.Add("m_lvl", string.Empty);
			dic.Add("quest", string.Empty);
			dic.Add("cost", string.Empty);
		}
		else
		{
			// At level 1 with a row, m_lvl becomes "2", quest comes from key 1 and cost from key
			// 4.
			result = base.MaxLevelParams(contentLayout, footerLayout, BuildingType.stable);
			dic.Add("curr_lvl", num.ToString());
			dic.Add("m_lvl", (num + 1).ToString());
			dic.Add("quest", tableValues[1].ToString());
			dic.Add("cost", tableValues[4].ToString());
		}
		return result;
	}

	protected override void OnDestroy()
	{
		// With DontRequireReceiver, SendMessage does not fail when nothing handles ReinitHotSpots;
		// 1 is passed as the argument.
		World.GetCurrentScreen().GetScene().SendMessage("ReinitHotSpots", 1, UnityEngine.SendMessageOptions.DontRequireReceiver);
		if (m_UpdateWnd != null)
			m_UpdateWnd.Delete();
	}

	public override Canvas GetScreenCanvas()
	{
		if (m_UpdateWnd != null)
		{
			return m_UpdateWnd.GetCanvas();
		}
		return null;
	}
}
