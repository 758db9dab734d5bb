/*
 * Opens a building cost table as a dialog. The constructor calls OpenDialog, which stores the
 * traits, creates the dialog, lays it out by screen type, sets the title and buttons, and fills
 * the HTML table with BuildingCostTable data and the traits' level. Sizes are in percent of the
 * base window; LayoutDialog centers the window and converts percent to pixels. Destroy removes the
 * named lock keyed by the window id and calls the close callback when one is set.
 */
using UnityEngine;

partial class CostTableDialogPolicy:DialogPolicy {
	DialogTraits traits;
	IxtaFen.HTMLContentTable table;
	internal CostTableDialogPolicy(DialogTraits traits){
		OpenDialog(traits);
	}
	internal override bool IsReplace(){
		return false;
	}
	void SetButtonStyle(IxtaFen.ButtonColored but,DialogButton bs,IxtaFen.ButtonStyleData st) {
		DialogController.SetButtonStyle(but, bs, st);
	}
	/// <summary>
	/// x and y are width and height in percent of World.BaseWindowRect; 90 by 77 places the window
	/// at 5, 11.5 percent.
	/// </summary>
	void LayoutDialog(float x,float y){
		// Taken before any resizing: pixel distance from the button's top to the window's bottom
		// edge, so the button keeps that gap after layout.
		float buttonOffset = m_dialog.WindowEx.get_ScreenRect().y + m_dialog.WindowEx.get_ScreenRect().height - m_dialog.GetButton().get_ScreenRect().y;
		float unitX = World.BaseWindowRect.width / 100f;
		float unitY = World.BaseWindowRect.height / 100f;
		m_dialog.Window.set_ScreenRect(World.BaseWindowRect);
		Rect windowRect=m_dialog.WindowEx.get_Rect();
		windowRect.width=x;
		windowRect.height=y;
		windowRect.x=50 - x/2;
		windowRect.y=50 - y/2;
		m_dialog.WindowEx.set_Rect(windowRect);
		Rect screenRect = m_dialog.WindowEx.get_ScreenRect();
		screenRect.x = windowRect.x*unitX;
		screenRect.y = windowRect.y*unitY;
		screenRect.width = x*unitX;
		screenRect.height = y*unitY;
		m_dialog.WindowEx.set_ScreenRect(screenRect);
		Rect tableRect=table.get_Rect();
		// Screen type 0 uses narrower side margins, 2.5 instead of 5 percent.
		if(ScreenScaler.GetScreenType()!=0){
			tableRect.x = windowRect.x+5;
			tableRect.y = windowRect.y+10;
			tableRect.width = windowRect.width-10;
		}else{
			tableRect.x = windowRect.x+2.5f;
			tableRect.y = windowRect.y+10;
			tableRect.width = windowRect.width-5;
		}
		tableRect.height = windowRect.height-20;
		table.set_Rect(tableRect);
		screenRect=m_dialog.GetButton().get_Rect();
		// Converts the stored pixel gap back to percent and measures it up from the new bottom
		// edge.
		screenRect.y = m_dialog.WindowEx.get_Rect().y + m_dialog.WindowEx.get_Rect().height - buttonOffset/unitY;
		m_dialog.GetButton().set_Rect(screenRect);
	}
	internal override int GetWindowID(){
		return m_dialog.Window.get_WindowID();
	}
	internal override int GetWndID(){
		return traits.WindowId;
	}
	internal void OpenDialog(DialogTraits _traits){
		traits=_traits;
		CreateDialog();
		// Screen type 0 takes the full width; other types get a 90 by 77 percent window.
		if(ScreenScaler.GetScreenType()==0) {
			this.LayoutDialog(100,85);
		} else {
			this.LayoutDialog(90,77);
		}
		ApplyTitle(traits.Title);
		InitButtons();
		BuildingCostTable.CostData costData=BuildingCostTable.GetCostData(traits.Building);
		table.Level=traits.Level;
		table.set_TitlesWidthList(BuildingCostTable.GetBuildingShares(traits.Building));
		table.set_Titles(costData.Titles);
		table.set_Table(costData.HTMLTable);
	}
	internal override void Draw(){
		if(m_dialog!=null){
			m_dialog.Draw();
		}
	}
	internal override void Destroy(){if(World.UseDebugLog) Debug.LogError("Destroy -- "+GetWndID()+" "+(close==null));
		IxtaFen.ElementBase.NamedLocks.Remove(GetWndID().ToString());
		if(close!=null){
			close(GetWndID(), null);
		}
	}
	internal override bool IsModal(){
		return m_dialog.get_Modal();
	}
}
