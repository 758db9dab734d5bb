/*
 * Ends the tutorial on the client as soon as the request is constructed, before any reply, and
 * targets player/end_tutorial/. Creating it drops the "tutorial" named lock and clears the modal
 * flag.
 */
using IxtaFen;
using UnityEngine;

internal class EndTutorialRequest : Packet
{
	internal EndTutorialRequest()
	{
		ElementBase.NamedLocks.Remove("tutorial");
		World.IsModalOpen = false;
		World.Instance.Player.inTutorial = false;
		World.Instance.Player.tutorialStep = -2;
	}

	internal override string GetAddUrl()
	{
		return "player/end_tutorial/";
	}

	internal override string GetModelName()
	{
		return "current_user;user";
	}
}
