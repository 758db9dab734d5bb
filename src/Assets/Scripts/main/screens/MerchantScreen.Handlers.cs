using System;
using System.Collections.Generic;
using IxtaFen;
using UnityEngine;

internal partial class MerchantScreen
{
	internal override void Show(bool bShow)
	{
	}
}
