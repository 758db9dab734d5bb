internal partial class ServerDataInitAction
{
	/// <summary>Tells the sender where the game starts: hero creation for a player without a hero, else the village.</summary>
	private void ReportStartScreen()
	{
		if (callback != null)
		{
			// Only a temp user gets startScreen; every other player gets the village.
			callback(isTempUser ? startScreen : ScreenId.village, null);
		}
	}
}
