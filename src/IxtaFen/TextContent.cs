/*
 * Pairs a string with an optional GUIStyle; Text starts as an empty string, and Style stays null
 * unless a constructor or the setter gives one.
 */
using UnityEngine;
namespace IxtaFen
{
	public class TextContent
	{
		private string m_Text;
		private GUIStyle m_Style;
		public string Text
		{
			get
			{
				return this.m_Text;
			}
			set
			{
				this.m_Text = value;
			}
		}
		public GUIStyle Style
		{
			get
			{
				return this.m_Style;
			}
			set
			{
				this.m_Style = value;
			}
		}
		public TextContent()
		{
			this.m_Text = string.Empty;
		}
		/// <summary>
		/// Passing null leaves Text null, since the later assignment replaces the empty default.
		/// </summary>
		public TextContent(string text)
		{
			this.m_Text = string.Empty;
			this.m_Text = text;
		}
		public TextContent(string text, GUIStyle style)
		{
			this.m_Text = string.Empty;
			this.m_Text = text;
			this.m_Style = style;
		}
	}
}
