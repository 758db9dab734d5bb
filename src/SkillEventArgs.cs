/*
 * Event arguments that carry a skill type and an IsUp flag.
 */
using System;
using UnityEngine;
//=============================================================================

class SkillEventArgs : EventArgs
{
	public SkillType skillID;
	
	public bool IsUp;
}
