/*
 * Shows a full-window intro picture with a skip button and hides the top panel, then moves to the
 * craft_hero screen when skip or back is used. Init builds both elements. The texture can arrive
 * from the load call or later through its callback. Draw and OnDestroy act only after Init has
 * run.
 */
using IxtaFen;
using UnityEngine;

/// <summary>The story shown to a new player before the hero is made: the intro picture until it is skipped.</summary>
internal class Intro : ScreenBase
{
	private DrawTextureGraphics picture;

	private ButtonColored skipButton;

	internal override ScreenId ScreenID
	{
		get
		{
			return ScreenId.intro;
		}
	}

	protected override bool IsContainsBackBtn()
	{
		return false;
	}

	protected override bool IsContainsHelpBtn()
	{
		return false;
	}

	internal override void Show(bool bShow)
	{
	}

	internal override void ShowHUD()
	{
		World.Instance.EventController.SetTopPanelVisible(false);
	}

	internal override int GetStartStepTutorial(int step)
	{
		return -1;
	}

	internal override void Init(object state)
	{
		Rect b = World.BaseWindowRect;
		picture = new DrawTextureGraphics();
		picture.LayoutMode = ElementBase.ElementLayoutMode.Absolute;
		picture.Rect = b;
		// The returned value is used at once, and OnPictureLoaded assigns the texture again when
		// the load callback fires.
		picture.Texture = (Texture2D)ResourceCache.Load("intro_mat", new ResourceCallback(OnPictureLoaded, null));
		skipButton = new ButtonColored();
		skipButton.LayoutMode = ElementBase.ElementLayoutMode.Absolute;
		// Sizes are fractions of the window: on 1000x800 the button sits at (800, 704), 180x80,
		// near the bottom-right corner.
		skipButton.Rect = new Rect(b.width * 0.8f, b.height * 0.88f, b.width * 0.18f, b.height * 0.1f);
		skipButton.LocaleID = ClientTextId.BTN_SKIP_INTRO;
		skipButton.ClickEvent = OnSkip;
		DialogButtonManager.SetButtonStyle(skipButton, DialogButton.Skip);
	}

	private void OnPictureLoaded(Object assign, ResourceCallback wd)
	{
		if (picture != null)
		{
			picture.Texture = (Texture2D)assign;
		}
	}

	private void OnSkip(object sender, ElementEventArgs e)
	{
		World.ChangeScreen(ScreenId.craft_hero, (ScreenState2)null);
	}

	/// <summary>
	/// Back leads to the same place as skip.
	/// </summary>
	protected override void Back(object sender, ElementEventArgs e)
	{
		OnSkip(sender, e);
	}

	internal override void Draw()
	{
		// Init creates the picture and the button together, so checking one covers both.
		if (picture != null)
		{
			picture.Draw();
			skipButton.Draw();
		}
		base.Draw();
	}

	protected override void OnDestroy()
	{
		if (picture != null)
		{
			picture.Delete();
			skipButton.Delete();
		}
	}

	public override Canvas GetScreenCanvas()
	{
		return null;
	}
}
