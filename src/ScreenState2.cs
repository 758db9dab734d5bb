/// <summary>
/// Pairs a screen id with its state; the parameterless constructor captures the current screen's id
/// and state.
/// </summary>
internal class ScreenState2
{
	internal ScreenId Screen;

	internal object State;

	internal ScreenState2(ScreenId id)
	{
		Screen = id;
		State = null;
	}

	internal ScreenState2(ScreenId id, object tg)
	{
		Screen = id;
		State = tg;
	}

	internal ScreenState2()
	{
		Screen = World.GetCurrentScreenId();
		State = World.GetCurrentScreen().GetState();
	}
}
