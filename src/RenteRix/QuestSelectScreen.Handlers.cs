using System;
using System.Collections.Generic;
using IxtaFen;
using UnityEngine;

internal partial class QuestSelectScreen
{
	internal override void Show(bool bShow)
	{
	}
}
