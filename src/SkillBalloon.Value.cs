using IxtaFen;
using UnityEngine;

// A balloon about a skill (its Tag is the SkillType) can be told the skill's new value while it shows.
partial class SkillBalloon
{
	/// <summary>How often the shown value was changed.</summary>
	internal int UpdateCount;

	/// <summary>The skill the balloon speaks of, if any.</summary>
	internal SkillType? Skill
	{
		// Null when Tag is null or holds anything other than a SkillType.
		get { return Tag is SkillType ? (SkillType)Tag : null; }
	}

	/// <summary>The value shown; setting it redraws the balloon with it.</summary>
	internal string ValueText
	{
		get { return text; }
		set
		{
			text = value;
			// Same font choice as the constructors, so a changed value keeps the balloon's look.
			string font = ScreenScaler.GetScreenType() == EScreenTypes.screen800x480 ? "font_6" : "font_5";
			m_HTMLContent.HtmlText = "<v style=SkillAddBaloon;><f><f><h><t font=" + font + ";text=[c:#000000ff]" + value + ";></h><f></v>";
		}
	}
}
