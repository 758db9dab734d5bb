/*
 * Cage building screen. Init starts music once loading has finished and creates a BuildingManager
 * update window. The back button then takes its rectangle from that window. Draw and
 * GetScreenCanvas go through the window whenever it exists. GetContent reads the cage's current
 * level and its BuildingCostTable row, returns the layout from MaxLevelParams and fills the
 * placeholder dictionary.
 */
using IxtaFen;
using System.Collections.Generic;


internal class CageScreen : ScreenBase
{
	private string contentLayout;

	private string footerLayout;

	public CageScreen()
	{
		// Markup kept for GetContent, which passes both strings to MaxLevelParams.
		contentLayout = "<h>\r\n                            <v style = LabelWinBackGround;>\r\n                            <f>\r\n                            <t text=[loc:764];>\r\n                            <f>\r\n                            </v>\r\n                        </h>\r\n                        <f>\r\n                        <h>\r\n                            <v style = LabelWinBackGround;>\r\n                            <s>\r\n                            <f>\r\n                            <t  text= [loc:765] &reach;>\r\n                            <f>\r\n                            </s>\r\n                            </v>\r\n                        <f>\r\n                        </h>";
		footerLayout = "<h>\r\n                     <f><f>\r\n                     <t font=font_4;text=[loc:766];>\r\n                     <f><f>\r\n                     </h>\r\n                     <h>\r\n                     <v style = LabelWinBackGround;>\r\n                     <f>\r\n                     <t  text= [loc:763];>\r\n                     <f>\r\n                     </v>\r\n                     </h>\r\n                     <f>";
	}

	internal override ScreenId ScreenID
	{
		get
		{
			return ScreenId.cage;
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

	internal override Scene GetScene()
	{
		return m_ScreenGameObject.GetComponent<Scene>();
	}

	internal override void ShowHUD()
	{
	}

	internal override void Init(object state)
	{
		// Music starts here only when the screen loader already reports done.
		if (ScreenHandler.CurrentState == LoadState.done)
		{
			InitMusic(m_BgMusicClipName);
		}
		m_UpdateWnd = new BuildingManager(this, Locale.GetText(ClientTextId.BTN_CAGE));
		// Must come after the BuildingManager is created, because the back rectangle is read from
		// that new window.
		m_BackBtn.Rect = m_UpdateWnd.GetBackRect();
	}

	public override string GetContent(Dictionary<string, string> dic)
	{
		int num = m_Char.GetBuildingLevel(BuildingType.cage);
		Dictionary<int, string> tableValues = BuildingCostTable.GetTableValues(BuildingType.cage, num);
		string result = string.Empty;
		// A null row means there is no next level, so the next-level entries are set to empty
		// strings.
		if (tableValues == null)
		{
			result = base.MaxLevelParams(contentLayout, footerLayout, BuildingType.cage);
			// Add throws on a duplicate key, so dic must not already hold any of these keys.
			dic.Add("curr_lvl", num.ToString());
			dic.Add("m_lvl", string.Empty);
			dic.Add("skill", string.Empty);
			dic.Add("pet", string.Empty);
			dic.Add("cost", string.Empty);
		}
		else
		{
			// Both branches build the same layout; only the dictionary values differ. At level 3
			// with a row, m_lvl becomes "4" and cost comes from key 1.
			result = base.MaxLevelParams(contentLayout, footerLayout, BuildingType.cage);
			dic.Add("curr_lvl", num.ToString());
			dic.Add("m_lvl", (num + 1).ToString());
			dic.Add("skill", tableValues[2].ToString());
			dic.Add("pet", tableValues[2].ToString());
			dic.Add("cost", tableValues[1].ToString());
		}
		return result;
	}

	public override Canvas GetScreenCanvas()
	{
		// Stays null until Init has created the update window.
		if (m_UpdateWnd != null)
		{
			return m_UpdateWnd.GetCanvas();
		}
		return null;
	}
}
