using System;
using System.Collections.Generic;
using IxtaFen;
using UnityEngine;

// What the tutorial steps draw in their window: the screen in shadow but for the place the player must touch,
// the arrows to it; touching it does what the element there does, and ends the step.
internal static class TutorialShade
{
	/// <summary>Shadow over the whole screen but the hole.</summary>
	internal static void Draw(Texture2D shadow, Rect hole)
	{
		// Only Repaint events draw. A null shadow draws nothing, which LabelTutorialAction relies
		// on.
		if (Event.current.type != EventType.Repaint || shadow == null)
		{
			return;
		}
		Rect b = World.BaseWindowRect;
		// With no target there is no hole, and the whole screen is shaded.
		if (hole.width <= 0f || hole.height <= 0f)
		{
			GUI.DrawTexture(new Rect(0f, 0f, b.width, b.height), shadow);
			return;
		}
		// Four strips surround the hole: the top and bottom ones are full width, and the sides
		// span only the hole's height, so no area is shaded twice. For a hole (100, 50, 200, 40)
		// on 800x480, the strips are 800x50 at top, 800x390 from y = 90, 100x40 on the left and
		// 500x40 from x = 300.
		GUI.DrawTexture(new Rect(0f, 0f, b.width, hole.y), shadow);
		GUI.DrawTexture(new Rect(0f, hole.yMax, b.width, b.height - hole.yMax), shadow);
		GUI.DrawTexture(new Rect(0f, hole.y, hole.x, hole.height), shadow);
		GUI.DrawTexture(new Rect(hole.xMax, hole.y, b.width - hole.xMax, hole.height), shadow);
	}

	/// <summary>A touch let go inside the rect (the event is used up).</summary>
	internal static bool Tapped(Rect rc)
	{
		Event e = Event.current;
		if (e.type == EventType.MouseUp && rc.Contains(e.mousePosition))
		{
			// The touch is used up, so windows and elements below do not also act on it.
			e.Use();
			return true;
		}
		return false;
	}

	/// <summary>Does what touching the element does.</summary>
	internal static void Press(ElementBase element)
	{
		if (element != null && element.ClickEvent != null)
		{
			element.ClickEvent(element, new ElementEventArgs(0, element.Text, element.ElementName));
		}
	}
}

internal partial class TutorialClickHighlight
{
	private void DrawHighlightWindow(int id)
	{
		if (!readyFlag)
		{
			return;
		}
		// The arrow's target rect is preferred: it is already shifted by the window offset, while
		// ScreenRect is not.
		Rect hole = arrow != null ? arrow.TargetRect : (targetElement != null ? targetElement.ScreenRect : new Rect());
		TutorialShade.Draw(shadowTexture, hole);
		if (arrow != null)
		{
			arrow.Draw();
		}
		if (secondArrow != null)
		{
			secondArrow.Draw();
		}
		// A hole of zero width never accepts a tap. clickFlag makes a second tap, before the step
		// has finished, do nothing.
		if (!clickFlag && hole.width > 0f && TutorialShade.Tapped(hole))
		{
			clickFlag = true;
			// The element's own action runs before the step ends.
			TutorialShade.Press(targetElement);
			Stop();
		}
	}

	/// <summary>The screen the step waits for came: the step begins.</summary>
	private void OnScreenChanged(object sender, EventArgs e)
	{
		// The listener is removed first, so the step begins only once.
		World.RemoveScreenChangedListener(new EventHandler(OnScreenChanged));
		SetReady();
		StartDone();
	}

	private void SetReady()
	{
		readyFlag = true;
		BringToFront(m_et);
	}
}

internal partial class TapScreenTutorialAction
{
	private void DrawTapWindow(int id)
	{
		TutorialShade.Draw(shadowTexture, arrow != null ? arrow.TargetRect : new Rect());
		if (arrow != null)
		{
			arrow.Draw();
		}
		// A tap anywhere on the screen ends this step.
		if (!tapFlag && TutorialShade.Tapped(World.BaseWindowRect))
		{
			tapFlag = true;
			TutorialShade.Press(targetElement);
			Stop();
		}
	}

	/// <summary>The elder's pane was closed: the step is over.</summary>
	private void OnTargetClicked(object sender, EventArgs e)
	{
		// This shares tapFlag with the window tap, so Stop runs once whichever comes first.
		if (!tapFlag)
		{
			tapFlag = true;
			Stop();
		}
	}
}

internal partial class LabelTutorialAction
{
	private void DrawLabelWindow(int id)
	{
		TutorialShade.Draw(null, new Rect());
		// Taps before isWaitDone is set are ignored.
		if (isWaitDone && !isClosed && TutorialShade.Tapped(World.BaseWindowRect))
		{
			isClosed = true;
			Stop();
		}
	}
}

internal partial class SkillBonusTutorialAction
{
	private void DrawTutorialWindow(int id)
	{
		Rect hole = targetElement != null ? targetElement.ScreenRect : new Rect();
		TutorialShade.Draw(shadowTexture, hole);
		if (arrow != null)
		{
			arrow.Draw();
		}
		if (!isDone && hole.width > 0f && TutorialShade.Tapped(hole))
		{
			isDone = true;
			TutorialShade.Press(targetElement);
			Stop();
		}
	}
}

partial class TutorialHighlightAction
{
	private Rect hole;

	/// <summary>The building's name spot, in shadow's hole; touching it opens the building.</summary>
	private void DrawWindow(int id)
	{
		TutorialShade.Draw(shadowTexture, hole);
		if (arrow != null)
		{
			arrow.Draw();
		}
		// No tap counts until the camera has placed the hole, which clears firstShow.
		if (!clicked && !firstShow && TutorialShade.Tapped(hole))
		{
			clicked = true;
			goToScreen = true;
			Stop();
		}
	}

	/// <summary>The camera settled: the hole follows the building's name; the first time, the step begins.</summary>
	private void OnCameraPosChanged(object sender, EventArgs e)
	{
		Vector3 p = Camera.main.WorldToScreenPoint(hotNameObject.transform.position);
		float w = World.BaseWindowRect.width * 0.16f;
		float h = World.BaseWindowRect.height * 0.1f;
		// WorldToScreenPoint counts y from the bottom, GUI from the top, hence Screen.height -
		// p.y. The hole is 16% by 10% of the window, centred on the name: 128x48 px on 800x480.
		hole = new Rect(p.x - w / 2f, Screen.height - p.y - h / 2f, w, h);
		if (arrow == null)
		{
			arrow = new ArrowTutorialElement();
			arrow.ArrowType = m_et.m_ArrowToObject;
		}
		arrow.TargetRect = hole;
		if (firstShow)
		{
			firstShow = false;
			BringToFront(m_et);
			StartDone();
		}
	}
}

internal partial class HandTraceTutorialAction
{
	private void DrawWindow(int id)
	{
		if (hand != null)
		{
			hand.Draw();
		}
	}

	/// <summary>The player swiped to the location the step asks for: the step is over.</summary>
	private void OnLocationChanged(object sender, EventArgs e)
	{
		Scene scene = sender as Scene;
		// Moving to any other location leaves the step running.
		if (scene != null && scene.CurrentLocation == targetLocation)
		{
			hand.Stop();
			Stop();
		}
	}

	/// <summary>The hand swipes from the start point to the end point, again and again.</summary>
	private void StartHandTrace()
	{
		hand = new HandTutorialElement();
		hand.LayoutMode = ElementBase.ElementLayoutMode.Absolute;
		// The hand is a square 15% of the window height, 72 px on a 480 px window.
		hand.Rect = new Rect(startPoint.x, startPoint.y, World.BaseWindowRect.height * 0.15f, World.BaseWindowRect.height * 0.15f);
		TrailSegment segment = new TrailSegment();
		segment.StartPosition = startPoint;
		segment.TargetPosition = endPoint;
		segment.timeDelay = 1.5f;
		segment.withTrace = true;
		hand.DataList = new List<TrailSegment>() { segment };
		// It repeats without end; only OnLocationChanged stops it.
		hand.RepeatCount = int.MaxValue;
		hand.SetDefaultTexture();
		hand.ResetPosition();
		hand.Start();
	}
}
