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
}
