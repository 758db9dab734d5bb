using System;
using System.Collections.Generic;
using IxtaFen;
using UnityEngine;

// One tutorial step's action (TutorialHandler runs them in turn): a window over the screen, the elder's pane with
// the step's text, and the notice that the step is over.
internal abstract class TBaseAction
{
	protected const float ALPHA_SHADOW = 0.6f;
	protected ElementTutorial m_et;
	protected Window m_Window;
	protected bool m_Stop;
	protected bool m_Started;
	private PaneTutorial pane;
	private EventHandler finished;

	protected abstract void Start(ElementTutorial et);

	protected abstract void Stop();

	internal abstract void ResetLocks();

	internal static TBaseAction Create(UserActionType kind)
	{
		switch (kind)
		{
		case UserActionType.click:
			return new TutorialClickHighlight();
		case UserActionType.tap:
			return new TapScreenTutorialAction();
		case UserActionType.label:
			return new LabelTutorialAction();
		case UserActionType.highlight:
			return new TutorialHighlightAction();
		case UserActionType.hand_trace:
			return new HandTraceTutorialAction();
		case UserActionType.skill_bonus:
			return new SkillBonusTutorialAction();
		case UserActionType.scroll_merchant:
			return new ScrollMerchantTutorialAction();
		default:
			return new TutorialDelayAction();
		}
	}

	internal void Run(ElementTutorial et, EventHandler onFinished)
	{
		m_et = et;
		finished = onFinished;
		m_Stop = false;
		ElementBase.NamedLocks.Add("tutorial", 0);
		Start(et);
	}

	// The handler stops the step from outside (screen change, tutorial cancelled).
	internal void Close()
	{
		ResetLocks();
		Stop();
	}

	protected void StartDone()
	{
		m_Started = true;
	}

	protected void InitWindow(string style, GUI.WindowFunction func, bool modal)
	{
		Window.isModal = modal;
		m_Window = new Window();
		m_Window.Style = StyleSkinManager.GetStyle(style, m_Window.Style);
		m_Window.LayoutMode = ElementBase.ElementLayoutMode.Absolute;
		m_Window.Rect = World.BaseWindowRect;
		m_Window.WindowFunction = func;
	}

	// Shows the elder's pane with the step's text; closing it ends the step.
	protected void BringToFront(ElementTutorial et)
	{
		BringToFront(et, new EventHandler(OnPaneClosed));
	}

	protected void BringToFront(ElementTutorial et, EventHandler onClose)
	{
		pane = new PaneTutorial();
		pane.ParentRect = World.BaseWindowRect;
		pane.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		pane.ShowTutorial(et, this);
		pane.Closed = onClose;
	}

	private void OnPaneClosed(object sender, EventArgs e)
	{
		Stop();
	}

	internal virtual void Draw()
	{
		if (pane != null)
		{
			pane.Draw();
		}
	}

	// The step is over: what it saves is saved, the lock goes, the handler moves on.
	protected void Notify(Dictionary<string, object> data, EventArgs e)
	{
		if (pane != null)
		{
			pane.Delete();
			pane = null;
		}
		ElementBase.NamedLocks.Remove("tutorial");
		if (m_et != null && m_et.m_ClosePrefName != string.Empty)
		{
			PlayerPrefs.SetInt(m_et.m_ClosePrefName, 1);
			PlayerPrefs.Save();
		}
		EventHandler done = finished;
		finished = null;
		if (done != null && !m_Stop)
		{
			done(this, e);
		}
	}
}
