internal partial class LandscapeScreen
{
	/// <summary>The camera stands at the building: its upgrade window opens.</summary>
	private void OnInteriorReady(object sender, System.EventArgs e)
	{
		m_UpdateWnd = new BuildingManager(this, Locale.GetText(ClientTextId.BTN_LANDSCAPE));
		// The back button takes the place the upgrade window gives for it.
		m_BackBtn.Rect = m_UpdateWnd.GetBackRect();
		EnableFinalizeFadeIn = true;
	}
}
