using System.Collections.Generic;

internal partial class GoldMineScreen
{
	/// <summary>The player moved the camera off the mine: its window closes, as Back would.</summary>
	private void OnCameraMoved(object sender, System.EventArgs e)
	{
		if (m_UpdateWnd != null && World.GetCurrentScreen() == this && !ScreenBase.isActiveModalDialog)
		{
			World.GoBack();
		}
	}

	/// <summary>mansion/index/ brought the buildings' tables afresh (the mine's, once the hero's level allows it): the window shows it.</summary>
	private void OnMansion(object sender, System.EventArgs e)
	{
		new BuildingLevelTable((Dictionary<string, object>)((Dictionary<string, object>)sender)["buildings"]);
		m_UpdateWnd.Refresh();
	}
}
