/*
 * Tutorial action that completes as soon as it starts. Stopping it notifies listeners and drops
 * the window reference, and resetting locks only sets the stop flag.
 */
using UnityEngine;
using IxtaFen;
class TutorialDelayAction : TBaseAction
{

    protected override void Start(ElementTutorial et)
    {
        // There is no wait: the action reports itself started and done at once.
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
