using System;
using IxtaFen;
using UnityEngine;

// A tutorial step at the merchant: the shelf is shown (the rest in shadow) with the item the step's text names (&item);
// touching the shelf ends the step.
internal class ScrollMerchantTutorialAction : TBaseAction
{
	/// <summary>The item the step speaks of: the first one on the merchant's shelf.</summary>
	internal class MerchantItem
	{
		internal Item item;

		/// <summary>The item's name (empty when there is none).</summary>
		internal string GetName()
		{
			return item == null ? string.Empty : item.GetName();
		}
	}

	internal MerchantItem tutorialHelper = new MerchantItem();

	private Texture2D shadowTexture;

	private ArrowTutorialElement arrow;

	private Rect hole;

	private bool done;

	protected override void Start(ElementTutorial et)
	{
		MerchantScreen merchant = World.GetCurrentScreen() as MerchantScreen;
		if (merchant != null)
		{
			tutorialHelper.item = merchant.FindItemInSlot(0, ItemCategory.weapon);
		}
		// A 1x1 texture holding one translucent black pixel; it is stretched over the screen to
		// shade everything outside the hole.
		shadowTexture = new Texture2D(1, 1, TextureFormat.ARGB32, false);
		shadowTexture.name = "TScrollMerchant";
		shadowTexture.SetPixel(0, 0, new Color(0f, 0f, 0f, ALPHA_SHADOW));
		shadowTexture.Apply();
		// The target is looked up only when the step names one and the screen has a canvas;
		// otherwise there is no hole and no arrow.
		ElementBase target = et.m_GUIArrowTarget != string.Empty && World.GetCurrentScreen().GetScreenCanvas() != null ? World.GetCurrentScreen().GetScreenCanvas().FindElement(et.m_GUIArrowTarget) : null;
		if (target != null)
		{
			hole = target.ScreenRect;
			arrow = new ArrowTutorialElement();
			arrow.ArrowType = et.m_ArrowToObject;
			arrow.TargetRect = hole;
		}
		InitWindow("label", new GUI.WindowFunction(DrawWindow), false);
		BringToFront(et);
		StartDone();
	}

	private void DrawWindow(int id)
	{
		TutorialShade.Draw(shadowTexture, hole);
		if (arrow != null)
		{
			arrow.Draw();
		}
		// With no target the hole has zero width, so a tap anywhere in the base window ends the
		// step. The done flag keeps later draws from calling Stop again.
		if (!done && TutorialShade.Tapped(hole.width > 0f ? hole : World.BaseWindowRect))
		{
			done = true;
			Stop();
		}
	}

	internal override void Draw()
	{
		if (m_Window != null)
		{
			m_Window.Draw();
		}
		base.Draw();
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
