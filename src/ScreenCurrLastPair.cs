using System;
using IxtaFen;
using UnityEngine;

// Token: 0x02000013 RID: 19
[Serializable]
public class ScreenCurrLastPair
{
	// Token: 0x040000DE RID: 222
	public ScreenId m_ScreenCurr;

	// Token: 0x040000DF RID: 223
	public ScreenId m_ScreenLast;
}
