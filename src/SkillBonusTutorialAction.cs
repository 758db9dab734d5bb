/*
 * Skill-bonus tutorial step. Start builds a one-pixel, translucent black shadow texture. When a
 * target is named, it finds that element on the canvas, HUD or screen and points an arrow at it.
 * It opens the skills tab when the current screen is a MerchantScreen, then shows the tutorial
 * window and marks start done. Stop notifies listeners and drops the window.
 */
using UnityEngine;
using IxtaFen;


internal partial class SkillBonusTutorialAction : TBaseAction
{
	private bool isDone;

	private Texture2D shadowTexture;

	private ArrowTutorialElement arrow;

	private ElementBase targetElement;

	private MerchantScreen merchantScreen;

	public SkillBonusTutorialAction()
	{
	}

	internal override void Draw()
	{
		if (m_Window != null)
		{
			m_Window.Draw();
		}
		base.Draw();
	}

	protected override void Start(ElementTutorial et)
	{
		shadowTexture = new Texture2D(1, 1, TextureFormat.ARGB32, false);
		shadowTexture.name = "TSkillBonus";
		// Alpha comes from ALPHA_SHADOW; Apply uploads the changed pixel.
		shadowTexture.SetPixel(0, 0, new Color(0f, 0f, 0f, ALPHA_SHADOW));
		shadowTexture.Apply();
		if (et.m_GUIArrowTarget != string.Empty)
		{
			switch (et.m_PlacementGUITarget)
			{
			case PlacementTarget.canva:
			{
				// FindElement's result is used without a null check, so the named target must
				// exist on the canvas.
				targetElement = World.GetCurrentScreen().GetScreenCanvas().FindElement(et.m_GUIArrowTarget);

				Rect rect = targetElement.Rect;
				// Canvas targets are shifted by the base window offset, taken as a percentage of
				// its size. An x offset of 40 over a width of 800 moves the rect left by 5. The
				// element's own Rect is changed.
				rect.x -= World.BaseWindowRect.x * 100f / World.BaseWindowRect.width;
				rect.y -= World.BaseWindowRect.y * 100f / World.BaseWindowRect.height;
				targetElement.Rect = rect;
			}

				break;
			case PlacementTarget.hud:
				targetElement = World.GetCurrentScreen().GetHud().FindElement(et.m_GUIArrowTarget);
				break;
			case PlacementTarget.screenbase:
				targetElement = World.GetCurrentScreen().GetScreenSpecific(et.m_GUIArrowTarget);
				break;
			}
			arrow = new ArrowTutorialElement();
			arrow.ArrowType = m_et.m_ArrowToObject;
			// When no target is found, the arrow gets an empty rect.
			arrow.TargetRect = targetElement != null ? targetElement.ScreenRect : new Rect();
		}
		ScreenBase ScreenBase = World.GetCurrentScreen();
		if (ScreenBase is MerchantScreen)
		{
			merchantScreen = (MerchantScreen)ScreenBase;
			merchantScreen.ShowSkillsTab();
		}
		InitWindow("label", new UnityEngine.GUI.WindowFunction(DrawTutorialWindow), false);
		BringToFront(et);
		StartDone();
	}

	protected override void Stop()
	{
		Notify(null, null);
		m_Window = null;
	}

	internal override void ResetLocks()
	{
		m_Stop = true;
	}
}
