/*
 * Wraps a Button, drawn in a tooltip label style, that fades in and sizes itself to its text.
 * SetText stores the text and flags a remeasure, which the next Draw performs through the style's
 * CalcSize before drawing. SetPosition centers the button on a point using the last measured size.
 * The fade flag is static and shared by all instances: each constructor turns it on, and the first
 * instance to reach full alpha turns it off for all of them.
 */
using IxtaFen;
using UnityEngine;

[ExecuteInEditMode]
class HotButton
{
	#region HotButton Internal Class Members
	#region HotButton's  Static Members
    internal Button m_button;

	/// <summary>
	/// Buttons start as fully transparent white and fade in from here.
	/// </summary>
	static Color start_color = new Color(1, 1, 1, 0);
	internal static bool use_alpha = true;
	#endregion

	#region HotButton's Non-Stattic Members
	Color old_color;

	bool m_ClickEnable = true;
	internal bool m_Recalced = false;
	internal int LocaleID;
	Rect m_rect = new Rect(-1000, -1000, 0, 0);
	GUIContent content;
	internal bool m_HideTutor = false;
	#endregion

	#region HotButton's Constructors
	/// <summary>
	/// right_style picks one of the two tooltip label styles. The button is placed absolutely
	/// inside the base window rect and raises OnClick when clicked.
	/// </summary>
	internal HotButton(ElementBase.ClickEventDelegate OnClick, bool right_style)
	{
		m_button = new Button();
		m_button.Color = start_color;
		m_button.HandleClick = true;
		string styleName;
		if (right_style)
			styleName = "ToolTipLabelNew";
		else
			styleName = "ToolTipLabelNewLeft";

		m_button.Style = StyleSkinManager.GetStyle(styleName, m_button.Style);
		m_button.LayoutMode = ElementBase.ElementLayoutMode.Absolute;
		m_button.ParentRect = World.BaseWindowRect;
		m_button.ClickEvent = OnClick;
		use_alpha = true;
	}
	#endregion

	#region HotButton's Non-Static Methods
	internal bool IsText()
	{
		return m_button.Text != null && m_button.Text != string.Empty;
	}

	#region HotButton's Properties
    internal bool IsEnableClick
    {
        get { return m_ClickEnable; }
        set { m_ClickEnable = value; }
    }
	#endregion

	/// <summary>
	/// Replaces the text with the localized string for LocaleID. Unlike SetText, it does not
	/// remeasure the button.
	/// </summary>
	internal void UpdateLocale ()
	{
		m_button.Text = Locale.GetText(LocaleID);
	}

	#region HotButton's Draw Method
	[ExecuteInEditMode]
	internal void Draw()
	{
		// When clicks are disabled, mouse presses and releases inside the button are consumed
		// before it draws, so it never receives them.
		if (!m_ClickEnable)
		{
			if (Event.current.type == EventType.MouseDown || Event.current.type == EventType.MouseUp)
			{
				if (m_button.ScreenRect.Contains(Event.current.mousePosition))
				{
					Event.current.Use();
				}
			}
		}

		// Remeasures once after SetText. The height is the text height plus 10% of the width, so a
		// measured size of 100x20 gives a 100x30 rect.
		if ((m_Recalced) && (content != null))
		{
			m_Recalced = false;

			Vector2 v = m_button.Style.CalcSize(content);
			content = null;
			m_rect.width = v.x;
			m_rect.height = v.y + m_rect.width * 0.1f;

			m_button.Rect = m_rect;
		}

		if (use_alpha)
		{
			// Alpha rises by 0.05 per Draw call, so a button starting at 0 reaches full opacity
			// after about 20 draws.
			if (m_button.Color.a < 1)
			{
				m_button.Color = new Color(1, 1, 1, m_button.Color.a + 0.05f);
			}
			else
			{
				m_button.Color = new Color(1, 1, 1, 1);
				use_alpha = false;
			}

			// The fade is applied through GUI.color, which is restored afterwards so later
			// controls are not tinted.
			old_color = GUI.color;
			GUI.color = m_button.Color;
			m_button.Draw();
			GUI.color = old_color;
		}
		else
		{
			m_button.Draw();
		}
	}
	#endregion

	internal void SetText(string name)
	{
		content = new GUIContent(name);
		m_button.Text = name;
		m_Recalced = true;
	}

	/// <summary>
	/// Treats (x, y) as the button's center, using the size from the last remeasure. Before the
	/// first Draw after SetText, that is still the previous size.
	/// </summary>
	internal void SetPosition(float x, float y)
	{
		m_button.SetPosition(x -  m_rect.width / 2f, y - m_rect.height / 2f);
	}

	/// <summary>
	/// Changes only the alpha of the style's normal text color and keeps its RGB.
	/// </summary>
	internal void Transparent(float alpha)
	{
		m_button.Style.normal.textColor = new Color(m_button.Style.normal.textColor.r,
												  m_button.Style.normal.textColor.g,
												  m_button.Style.normal.textColor.b,
												  alpha);
	}
	#endregion
	#endregion
}
