using System;
using IxtaFen;
using UnityEngine;

// The tutorial object (PlaceholderType.GetName()): holds the steps and runs them one after another from the step
// World asks for (NextStep). Those who want it ready register with AddReadyListener and are called from its next frame.
internal class TutorialHandler : MonoBehaviour
{
	internal static int NextStep = -1;
	internal static EventHandler ObjectMissingHandler = new EventHandler(OnObjectMissing);
	private static EventHandler ready;

	public ElementTutorial[] m_Steps = new ElementTutorial[0];
	private TBaseAction action;
	private int step = -1;

	internal static void AddReadyListener(EventHandler handler)
	{
		// A listener stays combined until it is removed, and Update calls it on every frame until
		// then.
		ready = (EventHandler)Delegate.Combine(ready, handler);
	}

	internal static void RemoveReadyListener(EventHandler handler)
	{
		ready = (EventHandler)Delegate.Remove(ready, handler);
	}

	// No tutorial object could be had: the tutorial cannot run, so it ends here and the server is told (as a cancelled one).
	private static void OnObjectMissing(object sender, EventArgs e)
	{
		if (World.Instance.Player.inTutorial)
		{
			ServerHandler.SendPacketWithHandler(new EndTutorialRequest(), null);
		}
		// All waiting listeners are dropped as well.
		ready = null;
		World.IsModalOpen = false;
		ElementBase.NamedLocks.Remove("tutorial");
		World.Instance.Player.inTutorial = false;
	}

	private void Update()
	{
		if (ready != null)
		{
			ready(this, null);
		}
	}

	private void OnGUI()
	{
		if (action != null)
		{
			action.Draw();
		}
	}

	// Starts the given step (stopping the one running).
	internal void StartStep(int index)
	{
		StopStep();
		step = index;
		// An out-of-range index ends the run: the modal flag is cleared and no action is made,
		// though step keeps the index.
		if (step < 0 || step >= m_Steps.Length)
		{
			World.IsModalOpen = false;
			return;
		}
		World.IsModalOpen = true;
		action = TBaseAction.Create(m_Steps[step].m_UserAction);
		action.Run(m_Steps[step], new EventHandler(OnStepDone));
	}

	// Stops the running step.
	internal void StopStep()
	{
		if (action != null)
		{
			// The field is cleared before Close, so a completion raised during Close fails the
			// sender check in OnStepDone.
			TBaseAction running = action;
			action = null;
			running.Close();
		}
		World.IsModalOpen = false;
	}

	private void OnStepDone(object sender, EventArgs e)
	{
		// Completions from a step that was already stopped or replaced are ignored.
		if (sender != action)
		{
			return;
		}
		ElementTutorial done = m_Steps[step];
		action = null;
		World.IsModalOpen = false;
		// A closing step ends the tutorial, and NextStep is not advanced.
		if (done.m_CloseTutor)
		{
			ServerHandler.SendPacketWithHandler(new EndTutorialRequest(), null);
			return;
		}
		// When WaitScreen is set the next step is not started here; NextStep only records it.
		NextStep = step + 1;
		if (done.m_DlgID > 0)
		{
			ScreenBase.OpenDialogWindow(done.m_DlgID);
		}
		if (!done.WaitScreen)
		{
			StartStep(NextStep);
		}
	}
}
