/*
 * Maps ChatColors and SkillKind values to display colors, either as Unity Color values or as text
 * color tag strings. GetColor and GetColorHTML each switch over the color enum on their own, and
 * the two skill methods pick one of five boost colors and pass it to one of them. The two tables
 * agree on the bytes where both have an entry, but they cover different sets of enum values.
 */
using UnityEngine;

namespace IxtaFen
{
	public class ColorPalette
	{	
		/// <summary>
		/// Builds each Color from fixed RGBA bytes; Color32 converts implicitly by dividing by 255,
		/// so 254 becomes about 0.996. Any value without a case here, such as level, falls through
		/// to red.
		/// </summary>
		public static Color GetColor(ChatColors color)
		{
			switch(color)
			{
				case ChatColors.playerName:
					return new Color32(254, 163, 136, 255);
				case ChatColors.elf:
					return new Color32(173, 56, 226, 255);
				case ChatColors.human:
					return new Color32(255, 132, 17, 255);
				case ChatColors.orc:
					return new Color32(114, 212, 50, 255);
				case ChatColors.shrooms:
					return new Color32(187, 68, 187, 255);
				case ChatColors.gold:
					return new Color32(235, 179, 27, 255);
				case ChatColors.minions:
					// All four bytes are zero, so this entry is fully transparent black.
					return new Color32(0, 0, 0, 0);
				case ChatColors.buks:
					return new Color32(85, 179, 27, 255);
				case ChatColors.energy:
					return  Color.green;
				case ChatColors.exp:
					return new Color32(60, 173, 206, 255);
				case ChatColors.back:
					return new Color32(15, 123, 187, 255);
				case ChatColors.disabled:
					return new Color32(50, 50, 50, 255);
				case ChatColors.black:
					return Color.black;
				case ChatColors.blue:
					return Color.blue;
				case ChatColors.cyan:
					return Color.cyan;
				case ChatColors.gray:
					return Color.gray;
				case ChatColors.green:
					return Color.green;
				case ChatColors.grey:
					return Color.grey;
				case ChatColors.magenta:
					return Color.magenta;
				case ChatColors.red:
					return Color.red;
				case ChatColors.white:
					return Color.white;
				case ChatColors.yellow:
					return Color.yellow;
                case ChatColors.guarding_herbs:
                    return new Color32(239, 107, 0, 255);
                case ChatColors.root_of_power:
                    return new Color32(255, 186, 46, 255);
                case ChatColors.frog_legs:
                    return new Color32(84, 254, 131, 255);
                case ChatColors.fortunate_berries:
                    return new Color32(125, 214, 255, 255);
                case ChatColors.vitality_snail:
                    return new Color32(255, 53, 79, 255);
                // Each mixture or potion entry reuses the bytes of a herb entry above it, for
                // example guarding_mixture matches guarding_herbs at 239, 107, 0.
                case ChatColors.guarding_mixture:
                    return new Color32(239, 107, 0, 255);
                case ChatColors.potion_of_Power:
                    return new Color32(255, 186, 46, 255);
                case ChatColors.dexterity_potion:
                    return new Color32(84, 254, 131, 255);
                case ChatColors.fortunate_mixture:
                    return new Color32(125, 214, 255, 255);
                case ChatColors.vitality_mixture:
                    return new Color32(255, 53, 79, 255);
			}
			
			// Unmatched enum values return red, the same value that ChatColors.red yields.
			return Color.red;
		}

        /// <summary>
        /// Routes each of the five listed skills through GetColor, so changing a herb entry there
        /// also changes the boost color here.
        /// </summary>
        public static Color GetBoostColorBySkill(SkillKind skill)
        {
            switch (skill)
            {
                case SkillKind.attack:
                    return GetColor(ChatColors.root_of_power);
                case SkillKind.agility:
                    return GetColor(ChatColors.frog_legs);
                case SkillKind.defence:
                    return GetColor(ChatColors.guarding_herbs);
                case SkillKind.health:
                    return GetColor(ChatColors.vitality_snail);
                case SkillKind.luck:
                    return GetColor(ChatColors.fortunate_berries);
            }
            // Any other skill gets white, not GetColor's red fallback.
            return Color.white;
        }

        /// <summary>
        /// Pairs skills with the same herb entries as GetBoostColorBySkill but returns GetColorHTML
        /// tags, so both methods must change together to keep the pairing.
        /// </summary>
        public static string GetBoostColorBySkillHtml(SkillKind skill)
        {
            switch (skill)
            {
                case SkillKind.attack:
                    return GetColorHTML(ChatColors.root_of_power);
                case SkillKind.agility:
                    return GetColorHTML(ChatColors.frog_legs);
                case SkillKind.defence:
                    return GetColorHTML(ChatColors.guarding_herbs);
                case SkillKind.health:
                    return GetColorHTML(ChatColors.vitality_snail);
                case SkillKind.luck:
                    return GetColorHTML(ChatColors.fortunate_berries);
            }
            // Other skills yield an empty string, so appending the result to text adds no tag.
            return string.Empty;
        }

        /// <summary>
        /// Each tag's hex digits are the red, green, blue and alpha bytes; for example elf's
        /// ad38e2ff is 173, 56, 226, 255, the same bytes GetColor uses.
        /// </summary>
        public static string GetColorHTML(ChatColors color)
        {
            switch (color)
            {
                case ChatColors.elf:
                    return "[c:#ad38e2ff]";
                case ChatColors.human:
                    return "[c:#ff8411ff]";
                case ChatColors.orc:
                    return "[c:#72d432ff]";
                case ChatColors.shrooms:
                    return "[c:#bb44bbff]";
					case ChatColors.gold:
						return "[c:#ebb31bff]";
					case ChatColors.buks:
						return "[c:#55b31bff]";
					case ChatColors.exp:
						return "[c:#3cadceff]";
					case ChatColors.playerName:
						return "[c:#fea388ff]";
					case ChatColors.white:
						return "[c:#ffffffff]";
					// level has a tag here but no case in GetColor, where it would come back red.
					case ChatColors.level:
						return "[c:#feb7b5ff]";
                    case ChatColors.guarding_herbs:
                        return "[c:#ef6b00ff]";
                    case ChatColors.root_of_power:
                        return "[c:#ffba2eff]";
                    case ChatColors.frog_legs:
                        return "[c:#54fe83ff]";
                    case ChatColors.fortunate_berries:
                        return "[c:#7dd6ffff]";
                    case ChatColors.vitality_snail:
                        return "[c:#ff354fff]";
                    case ChatColors.guarding_mixture:
                        return "[c:#ef6b00ff]";
                    case ChatColors.potion_of_Power:
                        return "[c:#ffba2eff]";
                    case ChatColors.dexterity_potion:
                        return "[c:#54fe83ff]";
                    case ChatColors.fortunate_mixture:
                        return "[c:#7dd6ffff]";
                    case ChatColors.vitality_mixture:
                        return "[c:#ff354fff]";
			}

			// Values such as energy, black or minions get an empty string rather than a default
			// tag.
			return string.Empty;
		}
	}
}
