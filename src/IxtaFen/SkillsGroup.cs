/*
 * Displays a set of skills, each as an icon plus either a title or a value, and optionally a
 * second value, in one of three layouts chosen by ShowAsTable and RotateTable. AddSkill appends
 * the skill to SkillList, creates its SkillValueRow in m_Skills, starts an icon load whose
 * callback is TextureTakingCompleted, and recomputes the layout. CalculateStatsGroup turns
 * ScreenRect into per-skill rectangles stored in m_ItemsOffsets. Draw reads those rectangles in
 * SkillList order once DoCalculateElementRect has set m_RectCalculateFlag. RemoveSkill and
 * ClearSkillList change only SkillList, so rows for removed skills stay in m_Skills.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace IxtaFen
{
	[ElementAttribute]
	public class SkillsGroup : ElementBase
	{
		private string m_StrElementName = "SkillsGroup";
		private bool m_bShowAsTable;
		private bool m_bRotateTable;
		private Dictionary<SkillKind, SkillValueRow> m_Skills;
		/// <summary>
		/// Per skill, key 0 is the background cell, 1 the icon, 2 the title or value cell, 3 the
		/// row's own rect (only when titles are shown), and 4 the second-value rect (only in the
		/// unrotated table with UseSecondValue).
		/// </summary>
		private Dictionary<SkillKind, Dictionary<int, Rect>> m_ItemsOffsets;
		private bool m_bShowTitle;
		private bool m_bUseSecondValue;
		/// <summary>
		/// Holds boxed SkillKind values; insertion order is the layout and draw order, and Contains
		/// relies on boxed enum equality.
		/// </summary>
		private ArrayList SkillList;
		private GUIStyle m_TitleStyle;
		private GUIStyle m_ValueStyle;
		private GUIStyle m_SecondValueStyle;
		/// <summary>
		/// Used only in AddSkill when the icon path is requested, so changing IconSize later does
		/// not reload icons already added.
		/// </summary>
		private IconSize m_GenerateTex;
		private float m_fPadding;
		/// <summary>
		/// Until the first layout sets this, a visible Draw draws nothing and never reaches
		/// DrawFinalize.
		/// </summary>
		private bool m_RectCalculateFlag;

		public override string ElementName
		{
			get
			{
				return this.m_StrElementName;
			}
			set
			{
				this.m_StrElementName = value;
			}
		}

		public override string ElementType
		{
			get
			{
				return "SkillsGroup";
			}
		}

		/// <summary>
		/// Used by GetNewInstance; in editor mode it seeds five placeholder skills with value "0"
		/// and an empty second value, and each AddSkill lays them out again.
		/// </summary>
		public SkillsGroup()
		{
			this.m_bShowAsTable = true;
			this.m_Skills = new Dictionary<SkillKind, SkillValueRow>();
			this.m_ItemsOffsets = new Dictionary<SkillKind, Dictionary<int, Rect>>();
			this.m_bShowTitle = true;
			this.SkillList = new ArrayList();
			this.m_GenerateTex = IconSize.midle;
			this.HandleClick = false;
			this.m_ValueStyle = StyleFactory.GetCloneStyle("label", null);
			this.m_SecondValueStyle = StyleFactory.GetCloneStyle("label", null);
			this.m_TitleStyle = StyleFactory.GetCloneStyle("label", null);
			this.SkillList = new ArrayList();
			if (ElementBase.EditorMode)
			{
				this.AddSkill(SkillKind.attack, "0");
				this.AddSkill(SkillKind.defence, "0");
				this.AddSkill(SkillKind.agility, "0");
				this.AddSkill(SkillKind.health, "0");
				this.AddSkill(SkillKind.luck, "0");
			}
		}

		/// <summary>
		/// Sets ParentCanvas before the editor-mode seeding, which here also gives each placeholder
		/// a second value of "0".
		/// </summary>
		public SkillsGroup(Canvas parentCanvas)
		{
			this.m_bShowAsTable = true;
			this.m_Skills = new Dictionary<SkillKind, SkillValueRow>();
			this.m_ItemsOffsets = new Dictionary<SkillKind, Dictionary<int, Rect>>();
			this.m_bShowTitle = true;
			this.m_GenerateTex = IconSize.midle;
			this.HandleClick = false;
			this.m_ValueStyle = StyleFactory.GetCloneStyle("label", null);
			this.m_SecondValueStyle = StyleFactory.GetCloneStyle("label", null);
			this.m_TitleStyle = StyleFactory.GetCloneStyle("label", null);
			this.ParentCanvas = parentCanvas;
			this.SkillList = new ArrayList();
			if (ElementBase.EditorMode)
			{
				this.AddSkill(SkillKind.attack, "0", "0");
				this.AddSkill(SkillKind.defence, "0", "0");
				this.AddSkill(SkillKind.agility, "0", "0");
				this.AddSkill(SkillKind.health, "0", "0");
				this.AddSkill(SkillKind.luck, "0", "0");
			}
		}

		/// <summary>
		/// Only base(original) receives the source element; this class's own fields start from
		/// defaults, with a cloned "box" style as the background, plus the editor-mode
		/// placeholders.
		/// </summary>
		public SkillsGroup(SkillsGroup original) : base(original)
		{
			this.m_bShowAsTable = true;
			this.m_Skills = new Dictionary<SkillKind, SkillValueRow>();
			this.m_ItemsOffsets = new Dictionary<SkillKind, Dictionary<int, Rect>>();
			this.m_bShowTitle = true;
			this.m_GenerateTex = IconSize.midle;
			this.m_ValueStyle = StyleFactory.GetCloneStyle("label", null);
			this.m_SecondValueStyle = StyleFactory.GetCloneStyle("label", null);
			this.m_TitleStyle = StyleFactory.GetCloneStyle("label", null);
			this.Style = StyleFactory.GetCloneStyle("box", null);
			this.SkillList = new ArrayList();
			if (ElementBase.EditorMode)
			{
				this.AddSkill(SkillKind.attack, "0", "0");
				this.AddSkill(SkillKind.defence, "0", "0");
				this.AddSkill(SkillKind.agility, "0", "0");
				this.AddSkill(SkillKind.health, "0", "0");
				this.AddSkill(SkillKind.luck, "0", "0");
			}
		}

		public bool ShowTitle
		{
			get
			{
				return this.m_bShowTitle;
			}
			set
			{
				this.m_bShowTitle = value;
			}
		}

		public bool UseSecondValue
		{
			get
			{
				return this.m_bUseSecondValue;
			}
			set
			{
				this.m_bUseSecondValue = value;
			}
		}

		public GUIStyle TitleStyle
		{
			get
			{
				return this.m_TitleStyle;
			}
			set
			{
				this.m_TitleStyle = value;
			}
		}

		public GUIStyle ValueStyle
		{
			get
			{
				return this.m_ValueStyle;
			}
			set
			{
				this.m_ValueStyle = value;
			}
		}

		public GUIStyle SecondValueStyle
		{
			get
			{
				return this.m_SecondValueStyle;
			}
			set
			{
				this.m_SecondValueStyle = value;
			}
		}

		public bool ShowAsTable
		{
			get
			{
				return this.m_bShowAsTable;
			}
			set
			{
				this.m_bShowAsTable = value;
			}
		}

		public bool RotateTable
		{
			get
			{
				return this.m_bRotateTable;
			}
			set
			{
				this.m_bRotateTable = value;
			}
		}

		public float Padding
		{
			get
			{
				return this.m_fPadding;
			}
			set
			{
				this.m_fPadding = value;
			}
		}

		public IconSize IconSize
		{
			get
			{
				return this.m_GenerateTex;
			}
			set
			{
				this.m_GenerateTex = value;
			}
		}

		/// <summary>
		/// Returns before clearing when no skills are listed, which avoids dividing by a zero count
		/// and leaves the previous rectangles in place.
		/// </summary>
		public void CalculateStatsGroup()
		{
			if (this.SkillList.Count == 0)
			{
				return;
			}
			this.m_ItemsOffsets.Clear();
			if (this.m_bShowAsTable)
			{
				if (this.m_bRotateTable)
				{
					// Rotated table: one column per skill. Column width is the width shared out,
					// and the icon is square unless that would exceed the height. Example: 300x100
					// with 4 skills gives width 75, icon height 75, and title and value rows of
					// (100-75)/2 = 12.5 each.
					float num = this.ScreenRect.width / this.SkillList.Count;
					float num2 = num;
					if (num2 > this.ScreenRect.height)
					{
						num2 = this.ScreenRect.height / 2f;
					}
					float num3;
					if (this.m_bShowTitle)
					{
						num3 = this.ScreenRect.height - num2;
						num3 /= 2f;
					}
					else
					{
						// Without titles the icon and value rows each take half the height,
						// overriding the square icon size computed above.
						num2 = this.ScreenRect.height / 2f;
						num3 = this.ScreenRect.height / 2f;
					}
					for (int i = 0; i < this.SkillList.Count; i++)
					{
						Dictionary<int, Rect> dictionary = new Dictionary<int, Rect>();
						Rect rect = default(Rect);
						rect.x = this.ScreenRect.x + num * i;
						rect.y = this.ScreenRect.y;
						rect.width = num;
						rect.height = num2;
						dictionary[0] = rect;
						rect = default(Rect);
						// Padding shrinks the icon on every side, so a padding over half the cell
						// gives a negative size.
						rect.x = this.ScreenRect.x + num * i + this.m_fPadding;
						rect.y = this.ScreenRect.y + this.m_fPadding;
						rect.width = num - this.m_fPadding * 2f;
						rect.height = num2 - this.m_fPadding * 2f;
						dictionary[1] = rect;
						rect = default(Rect);
						rect.x = this.ScreenRect.x + num * i;
						rect.y = this.ScreenRect.y + num2;
						rect.width = num;
						rect.height = num3;
						dictionary[2] = rect;
						if (this.m_bShowTitle)
						{
							rect = default(Rect);
							rect.x = this.ScreenRect.x + num * i;
							rect.y = this.ScreenRect.y + num2 + num3;
							rect.width = num;
							rect.height = num3;
							dictionary[3] = rect;
						}
						this.m_ItemsOffsets[(SkillKind)this.SkillList[i]] = dictionary;
						if (this.m_bShowTitle) this.m_Skills[(SkillKind)this.SkillList[i]].SetRect(dictionary[3]);
					}
				}
				else
				{
					// Unrotated table: one row per skill, with a square icon at the left unless
					// that exceeds the width. Example: 200x120 with 3 skills gives row height 40,
					// icon width 40, and remaining width 160, halved to 80 when titles are shown.
					float num4 = this.ScreenRect.height / this.SkillList.Count;
					float num5 = num4;
					if (num5 > this.ScreenRect.width)
					{
						num5 = this.ScreenRect.width / 2f;
					}
					float num6 = this.ScreenRect.width - num5;
					if (this.m_bShowTitle)
					{
						num6 /= 2f;
					}
					for (int j = 0; j < this.SkillList.Count; j++)
					{
						Dictionary<int, Rect> dictionary2 = new Dictionary<int, Rect>();
						Rect rect = default(Rect);
						rect.x = this.ScreenRect.x;
						rect.y = this.ScreenRect.y + num4 * j;
						rect.width = num5;
						rect.height = num4;
						dictionary2[0] = rect;
						rect = default(Rect);
						rect.x = this.ScreenRect.x + this.m_fPadding;
						rect.y = this.ScreenRect.y + num4 * j + this.m_fPadding;
						rect.width = num5 - this.m_fPadding * 2f;
						rect.height = num4 - this.m_fPadding * 2f;
						dictionary2[1] = rect;
						rect = default(Rect);
						rect.x = this.ScreenRect.x + num5;
						rect.y = this.ScreenRect.y + num4 * j + this.m_fPadding;
						rect.width = num6;
						rect.height = num4 - this.m_fPadding * 2f;
						dictionary2[2] = rect;
						if (this.m_bShowTitle)
						{
							rect = default(Rect);
							// The row rect starts halfway across the space right of the icon, plus
							// padding. In the example above that is x+40+80+padding, with width
							// 80.
							rect.x = this.ScreenRect.x + num5 + (this.ScreenRect.width - num5) / 2f + this.m_fPadding;
							rect.y = this.ScreenRect.y + num4 * j + this.m_fPadding;
							rect.width = num6;
							rect.height = num4 - this.m_fPadding * 2f;
							dictionary2[3] = rect;
							if (this.m_bUseSecondValue)
							{
								// Rect is a struct, so both locals are copies. The first keeps the
								// left half and the second is moved right by that half, giving
								// widths of 40 each in the example.
								Rect rect2 = dictionary2[3];
								Rect rect3 = dictionary2[3];
								rect2.width = rect2.width / 2f;
								rect3.x += rect2.width;
								rect3.width = rect3.width / 2f;
								dictionary2[3] = rect2;
								dictionary2[4] = rect3;
							}
						}
						this.m_ItemsOffsets[(SkillKind)this.SkillList[j]] = dictionary2;
						if (this.m_bShowTitle) this.m_Skills[(SkillKind)this.SkillList[j]].SetRect(dictionary2[3]);
					}
				}
			}
			else
			{
				// Strip layout: skills sit side by side in one line, each a square icon of side
				// height, unless all squares together exceed the width. In that case each icon
				// shrinks to width/(count*2). Example: 300x40 with 5 skills gives 40-wide icons,
				// (300-200)/5 = 20 left per skill, and 10 each for title and row when titles are
				// shown.
				float height = this.ScreenRect.height;
				float num7 = height;
				if (this.SkillList.Count * height > this.ScreenRect.width)
				{
					num7 = this.ScreenRect.width / (this.SkillList.Count * 2);
				}
				float num8 = this.ScreenRect.width - num7 * this.SkillList.Count;
				num8 /= this.SkillList.Count;
				if (this.m_bShowTitle)
				{
					num8 /= 2f;
				}
				// The running x position advances past each cell in turn, so the background and
				// icon share one rect here with no padding.
				float num9 = this.ScreenRect.x;
				for (int k = 0; k < this.SkillList.Count; k++)
				{
					Dictionary<int, Rect> dictionary3 = new Dictionary<int, Rect>();
					Rect rect = default(Rect);
					rect.x = num9;
					rect.y = this.ScreenRect.y;
					rect.width = num7;
					rect.height = height;
					dictionary3[0] = rect;
					rect = default(Rect);
					rect.x = num9;
					num9 += num7;
					rect.y = this.ScreenRect.y;
					rect.width = num7;
					rect.height = height;
					dictionary3[1] = rect;
					rect = default(Rect);
					rect.x = num9;
					num9 += num8;
					rect.y = this.ScreenRect.y;
					rect.width = num8;
					rect.height = height;
					dictionary3[2] = rect;
					if (this.m_bShowTitle)
					{
						rect = default(Rect);
						rect.x = num9;
						num9 += num8;
						rect.y = this.ScreenRect.y;
						rect.width = num8;
						rect.height = height;
						dictionary3[3] = rect;
					}
					this.m_ItemsOffsets[(SkillKind)this.SkillList[k]] = dictionary3;
					if (this.m_bShowTitle) this.m_Skills[(SkillKind)this.SkillList[k]].SetRect(dictionary3[3]);
				}
			}
		}

		protected override void DoCalculateElementRect()
		{
			this.CalculateStatsGroup();
			this.m_RectCalculateFlag = true;
		}

		/// <summary>
		/// An invisible element still runs the preprocess/finalize pair. With eventLock set, every
		/// event except Repaint returns after preprocessing alone.
		/// </summary>
		public override void Draw()
		{
			if (!this.IsVisible)
			{
				this.DrawPreproccess();
				this.DrawFinalize();
				return;
			}
			this.DrawPreproccess();
			if (this.eventLock && (Event.current.type != EventType.Repaint))
			{
				return;
			}
			if (this.m_RectCalculateFlag)
			{
				for (int i = 0; i < this.SkillList.Count; i++)
				{
					if (this.Style != null)
					{
						GUI.Label(this.m_ItemsOffsets[(SkillKind)this.SkillList[i]][0], string.Empty, this.Style);
					}
					SkillKind skill = (SkillKind)this.SkillList[i];
					// The icon uses the default label style; its texture may be replaced later by
					// TextureTakingCompleted.
					GUI.Label(this.m_ItemsOffsets[(SkillKind)this.SkillList[i]][1], this.m_Skills[skill].txt);
					if (this.m_bShowTitle)
					{
						// In title mode, cell 2 gets the stat label and the row draws itself in
						// the rect given to it via SetRect; otherwise cell 2 shows base_value.
						GUI.Label(this.m_ItemsOffsets[(SkillKind)this.SkillList[i]][2], World.GetStatLabel((SkillKind)this.SkillList[i]), this.m_TitleStyle);
						this.m_Skills[skill].Draw();
					}
					else
					{
						GUI.Label(this.m_ItemsOffsets[(SkillKind)this.SkillList[i]][2], this.m_Skills[skill].base_value, this.m_ValueStyle);
					}
					// The ContainsKey check is needed because only the unrotated table layout
					// creates key 4.
					if (this.m_bUseSecondValue && this.m_bShowTitle && this.m_ItemsOffsets[(SkillKind)this.SkillList[i]].ContainsKey(4))
					{
						GUI.Label(this.m_ItemsOffsets[(SkillKind)this.SkillList[i]][4], this.m_Skills[skill].secondValue, this.m_SecondValueStyle);
					}
				}
				this.DrawFinalize();
			}
		}

		public void AddSkill(SkillKind skill, string value)
		{
			this.AddSkill(skill, value, string.Empty);
		}

		/// <summary>
		/// m_Params is the row passed to LoadRequest in AddSkill. The texture is written to
		/// whichever row m_Skills holds for that skill when the callback runs.
		/// </summary>
		private void TextureTakingCompleted(UnityEngine.Object assign, LoadRequest wd)
		{
			SkillValueRow skill_Item = (SkillValueRow)wd.m_Params;
			this.m_Skills[skill_Item.skill].txt = (Texture2D)assign;
		}

		/// <summary>
		/// For a new skill, whatever ResourceLoader.Load returns at once is stored as the icon, and
		/// the load callback may overwrite it. A skill already listed only gets its values updated,
		/// with no new layout. A skill re-added after RemoveSkill gets a fresh row that replaces
		/// the old one.
		/// </summary>
		public void AddSkill(SkillKind skill, string value, string secondValue)
		{
			if (!this.SkillList.Contains(skill))
			{
				this.SkillList.Add(skill);
				string text = TextureManager.GetTexture(skill, this.m_GenerateTex);
				SkillValueRow skill_Item = new SkillValueRow();
				skill_Item.skill = skill;
				skill_Item.base_value = value;
				skill_Item.secondValue = secondValue;
				this.m_Skills[skill] = skill_Item;
				LoadRequest dd = new LoadRequest(new LoadCallback(this.TextureTakingCompleted), skill_Item);
				Texture2D texture2D = (Texture2D)ResourceLoader.Load(text, dd);
				skill_Item.txt = texture2D;
				this.DoCalculateElementRect();
			}
			else
			{
				this.m_Skills[skill].base_value = value;
				this.m_Skills[skill].secondValue = secondValue;
			}
		}

		/// <summary>
		/// The skill's row stays in m_Skills; only the list and the layout change.
		/// </summary>
		public void RemoveSkill(SkillKind skill)
		{
			if (this.SkillList.Contains(skill))
			{
				this.SkillList.Remove(skill);
				this.DoCalculateElementRect();
			}
		}

		/// <summary>
		/// Checks m_Skills rather than SkillList, so a removed skill's row still accepts values.
		/// </summary>
		public void SetSkillValue(SkillKind skill, string value)
		{
			if (this.m_Skills.ContainsKey(skill))
			{
				this.m_Skills[skill].base_value = value;
			}
		}

		public void SetSkillValue(SkillKind skill, string value, string secondValue)
		{
			if (this.m_Skills.ContainsKey(skill))
			{
				this.m_Skills[skill].base_value = value;
				this.m_Skills[skill].secondValue = secondValue;
			}
		}

		/// <summary>
		/// Returns the live list, so a caller's changes alter what Draw iterates without a new
		/// layout.
		/// </summary>
		public ArrayList GetSkillList()
		{
			return this.SkillList;
		}

		/// <summary>
		/// Neither m_Skills nor m_ItemsOffsets changes and no layout runs; Draw simply loops over
		/// nothing.
		/// </summary>
		public void ClearSkillList()
		{
			this.SkillList.Clear();
		}

		public override ElementBase GetNewInstance()
		{
			return new SkillsGroup();
		}

		public override ElementBase Copy()
		{
			return new SkillsGroup(this);
		}

		/// <summary>
		/// Only rows still in SkillList are deleted here. After m_Skills is set to null, AddSkill,
		/// SetSkillValue and Draw with listed skills can no longer be used on this element.
		/// </summary>
		public override void Delete()
		{
			for (int i = 0; i < this.SkillList.Count; i++)
			{
				this.m_Skills[(SkillKind)this.SkillList[i]].Delete();
			}
			this.m_TitleStyle = null;
			this.m_ValueStyle = null;
			this.m_SecondValueStyle = null;
			this.SkillList.Clear();
			this.m_Skills = null;
			base.Delete();
		}

		/// <summary>
		/// Builds a markup string that starts with a font tag and then the base value in the level
		/// colour. With no boost, a nonzero bonus is appended as "(+bonus)". With a boost, the
		/// bracket holds color followed by "+" and bonus plus boost. Example: base 10, bonus 2,
		/// boost 3 gives 10 then "(", color, "+5", ")".
		/// </summary>
		internal static string FormatStatValue(int base_value, int bonus_valie, int boost_bonus_value, string color)
		{
			string text = "font=font_5;text=";
			string text2;
			if (boost_bonus_value == 0)
			{
				text2 = string.Concat(new object[]
				{
					text,
					ColorPalette.GetColorHTML(ChatColors.level),
					base_value,
					(bonus_valie == 0) ? string.Empty : (ColorPalette.GetColorHTML(ChatColors.level) + "(+" + bonus_valie + ")")
				});
			}
			else
			{
				int num = boost_bonus_value + bonus_valie;
				text2 = string.Concat(new object[]
				{
					text,
					ColorPalette.GetColorHTML(ChatColors.level),
					base_value,
					ColorPalette.GetColorHTML(ChatColors.level),
					"(",
					color,
					"+",
					num,
					ColorPalette.GetColorHTML(ChatColors.level),
					")"
				});
			}
			return text2;
		}
	}
}
