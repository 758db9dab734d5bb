using IxtaFen;

/// <summary>The tasks screen: nothing of its own is drawn (no canvas exists for it); it shows the village HUD and goes back.</summary>
internal class Tasks : ScreenBase
{
	internal override ScreenId ScreenID
	{
		get
		{
			return ScreenId.tasks;
		}
	}

	internal override void Show(bool bShow)
	{
	}

	internal override void ShowHUD()
	{
	}

	internal override int GetStartStepTutorial(int step)
	{
		return -1;
	}

	internal override void Init(object state)
	{
		if (ScreenHandler.CurrentState == LoadState.done)
		{
			InitMusic(m_BgMusicClipName);
		}
		m_BackBtn.Rect = WorkWindow.BackRect;
	}

	public override Canvas GetScreenCanvas()
	{
		return null;
	}
}
