/*
 * Character races numbered from zero; hum shares value 1 with human.
 */
using UnityEngine;

public enum CharacterRace
{
	invalid = 0,
	human = 1, hum = 1,
	orc = 2,
	elf = 3,
	zombie = 4,
	boss = 5,
	count = 6
}
