using System;
using System.Collections.Generic;
using IxtaFen;
using UnityEngine;

internal partial class BattleReportScreen
{
	internal override void Show(bool bShow)
	{
	}
}
