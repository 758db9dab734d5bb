/*
 * Tutorial step that shows a label window. Start creates the window, brings the step forward and
 * marks the start done. It then begins a one-second wait whose end sets isWaitDone and releases
 * the tutorial lock. Stop runs the step's close function on the current screen if one is named,
 * notifies listeners and drops the window.
 */
using IxtaFen;
using System.Collections.Generic;


internal partial class LabelTutorialAction : TBaseAction
{
	private bool isClosed;

	private bool isWaitDone;

	private List<ElementBase> lockedElements;

	internal LabelTutorialAction()
	{
		lockedElements = new List<ElementBase>();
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
		InitWindow("label", new UnityEngine.GUI.WindowFunction(DrawLabelWindow), false);
		BringToFront(et);
		isWaitDone = false;
		ResourceCallback a = new ResourceCallback(new LoadCallback(OnWaitDone), 1f);
		StartDone();
		World.Instance.StartNamedCoroutine("WaitForTime", a);
	}

	private void OnWaitDone(UnityEngine.Object sender, ResourceCallback e)
	{
		isWaitDone = true;
		ElementBase.NamedLocks.Remove("tutorial");
	}

	protected override void Stop()
	{
		// An empty CallFuncClose means there is no close function to call.
		if (m_et.CallFuncClose != string.Empty)
		{

				World.GetCurrentScreen().CallFunc(m_et.CallFuncClose);
		}
		Notify(null, null);
		m_Window = null;
	}

	internal override void ResetLocks()
	{
		// Only flags the step as stopped; no locks are removed here.
		m_Stop = true;
	}
}
