using System;
using UnityEngine;
using IxtaFen;

// Token: 0x02000015 RID: 21
[Serializable]
internal abstract class SCWnd
{
	// Token: 0x060001E5 RID: 485 RVA: 0x00004D78 File Offset: 0x00002F78
	public SCWnd()
	{
		this.LastToolTip = string.Empty;
		// A new tooltip text shows after one second, counted down by UpdateToolTip.
		this.m_time_start_tooltip = 1f;
	}

	// Token: 0x060001E6 RID: 486
	internal abstract void Init(EventArgs obj);

	// Token: 0x060001E7 RID: 487
	internal abstract void Update();

	// Token: 0x060001E8 RID: 488 RVA: 0x00013C08 File Offset: 0x00011E08
	internal virtual void OnGUI()
	{
		// Only a change of text restarts the delay; the same text repeated does not.
		if (GUI.tooltip != string.Empty && GUI.tooltip != this.LastToolTip)
		{
			this.m_bToolTipShow = true;
			this.m_elasped_time_start_tooltip = this.m_time_start_tooltip;
			this.LastToolTip = GUI.tooltip;
		}
		if (this.m_bToolTipShow && this.m_elasped_time_start_tooltip == 0f)
		{
			int num = (int)Input.mousePosition.x;
			// Mouse y counts up from the bottom, GUI y down from the top.
			int num2 = Screen.height - (int)Input.mousePosition.y;
			int num3 = 20;
			// Near the bottom edge the label goes 20 pixels above the cursor instead of below it.
			if (num2 + num3 >= Screen.height)
			{
				num3 *= -1;
			}
			num2 += num3;
			GUI.Label(new Rect(num, num2, 100f, 100f), GUI.tooltip);
		}
	}

	// Token: 0x060001F0 RID: 496 RVA: 0x00013CE4 File Offset: 0x00011EE4
	public void UpdateToolTip()
	{
		if (this.m_elasped_time_start_tooltip > 0f)
		{
			this.m_elasped_time_start_tooltip -= Time.deltaTime;
			// Clamped to exactly 0 so the equality test in OnGUI can match.
			if (this.m_elasped_time_start_tooltip < 0f)
			{
				this.m_elasped_time_start_tooltip = 0f;
			}
		}
	}

	// Token: 0x060001F1 RID: 497
	internal abstract Rect GetWindowRect();

	private string LastToolTip;

	private float m_time_start_tooltip;

	private float m_elasped_time_start_tooltip;

	private bool m_bToolTipShow;
}
