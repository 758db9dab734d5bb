using System;

internal partial class CostTableScreen
{
	/// <summary>The building was bought up a level: the table marks the new level.</summary>
	void OnUpgradeDone(object sender, EventArgs e)
	{
		// Does nothing until Init has built the canvas.
		if (this.canvas == null)
		{
			return;
		}
		// The level is read again and the table rebuilt, so the new level shows.
		this.canvas.Table._curLevel = m_Char.GetBuildingLevel(World.GetBuildingForScreen(CurrentScreenID));
		this.canvas.Table.RecalcArrayContent();
	}
}
