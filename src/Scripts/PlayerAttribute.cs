/*
 * Player attributes with explicit numbers from 0 to 32, covering the name, races, resources,
 * colour names, level and item kinds.
 */
using UnityEngine;


public enum PlayerAttribute
{
		playerName = 0,
		elf = 1,
		human = 2,
		orc = 3,
		shrooms = 4,
		gold = 5,
		minions = 6,
		buks = 7,
		energy = 8,
		exp = 9,
		back = 10,
		disabled = 11,
		black = 12,
		blue = 13,
		cyan = 14,
		gray = 15,
		green = 16,
		/// <summary>
		/// gray and grey are separate members, with values 15 and 17.
		/// </summary>
		grey = 17,
		magenta = 18,
		red = 19,
		white = 20,
		yellow = 21,
		level = 22,
		root_of_power = 23,
		guarding_herbs = 24,
		frog_legs = 25,
		fortunate_berries = 26,
		vitality_snail = 27,
		potion_of_Power = 28,
		guarding_mixture = 29,
		dexterity_potion = 30,
		fortunate_mixture = 31,
		vitality_mixture = 32
}
