/*
 * Serializable pairing of a placement target with a name that starts empty, not null.
 */
using System;
using UnityEngine;

[System.Serializable]
internal class HideElement
{
	public HideElement()
	{
		this.name = string.Empty;
	}

	public string name;

	public PlacementTarget m_Placement;
}
