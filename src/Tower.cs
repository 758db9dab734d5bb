/*
 * The tower building's screen. Init starts the music only once loading is done, creates a
 * BuildingManager window titled with the tower label and moves the back button to the rect that
 * window gives. Draw draws that window before the base screen. GetContent supplies the values for
 * the window's markup from the character's tower level and the building cost table.
 */
using IxtaFen;
using System.Collections.Generic;


internal class Tower : ScreenBase
{
	private string contentLayout;

	private string footerLayout;

	public Tower()
	{
		// Markup in the h/v/t/f tag language, with [loc:…] tokens and an entity that are kept
		// verbatim.
		contentLayout = "<h>\r\n                            <v style = LabelWinBackGround;>\r\n                            <f>\r\n                            <t text=[loc:755];>\r\n                            <f>\r\n                            </v>\r\n                        </h>\r\n                        <f>\r\n                        <h>\r\n                            <v style = LabelWinBackGround;>\r\n                            <s>\r\n                            <f>\r\n                            <t  text= [loc:756] &reach;>\r\n                            <f>\r\n                            </s>\r\n                            </v>\r\n                        <f>\r\n                        </h>";
		footerLayout = "<h>\r\n                     <f><f>\r\n                     <t font=font_4;text=[loc:760];>\r\n                     <f><f>\r\n                     </h>\r\n                     <h>\r\n                     <v style = LabelWinBackGround;>\r\n                     <f>\r\n                     <t  text= [loc:758];>\r\n                     <f>\r\n                     </v>\r\n                     </h>\r\n                     <f>";
	}

	internal override ScreenId ScreenID
	{
		get
		{
			return ScreenId.tower;
		}
	}

	internal override void Show(bool bShow)
	{
	}

	internal override int GetStartStepTutorial(int step)
	{
		// No tutorial step starts on this screen, whatever step is passed.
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
		if (ScreenHandler.CurrentState == LoadState.done)
		{
			InitMusic(m_BgMusicClipName);
		}
		// Each Init builds a new window and replaces the earlier one.
		m_UpdateWnd = new BuildingManager(this, Locale.GetText(ClientTextId.BTN_TOWER));
		m_BackBtn.Rect = m_UpdateWnd.GetBackRect();
	}

	internal override void CloseDlg(bool escape)
	{
		base.CloseDlg(escape);
		// Needs m_UpdateWnd from Init, since it is called without a null check.
		m_UpdateWnd.CloseDlg();
	}

	public override string GetContent(Dictionary<string, string> dic)
	{
		int num = m_Char.GetBuildingLevel(BuildingType.tower);
		// A null table means there are no next-level values: the branch below still adds the four
		// keys, with empty strings.
		Dictionary<int, string> tableValues = BuildingCostTable.GetTableValues(BuildingType.tower, num);
		string result = MaxLevelParams(contentLayout, footerLayout, BuildingType.tower);
		// Dictionary.Add throws on a duplicate key, so dic must arrive without any of these five
		// keys.
		dic.Add("curr_lvl", num.ToString());
		if (tableValues == null)
		{
			dic.Add("m_lvl", string.Empty);
			dic.Add("slots_item", string.Empty);
			dic.Add("slot_potions", string.Empty);
			dic.Add("cost", string.Empty);
		}
		else
		{
			// The next level is the current one plus one (level 3 gives "4"). Item slots, potion
			// slots and cost are read from table keys 1, 2 and 5.
			dic.Add("m_lvl", (num + 1).ToString());
			dic.Add("slots_item", tableValues[1].ToString());
			dic.Add("slot_potions", tableValues[2].ToString());
			dic.Add("cost", tableValues[5].ToString());
		}
		return result;
	}

	public override Canvas GetScreenCanvas()
	{
		if (m_UpdateWnd != null)
		{
			// Null until Init has created the window.
			return m_UpdateWnd.GetCanvas();
		}
		return null;
	}
}
