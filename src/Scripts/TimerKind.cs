/*
 * Internal timer kinds; count has value 9, the number of kinds before it.
 */
using UnityEngine;

internal enum TimerKind {
	guard_timer,
	shrooms_cave_timer,
	quest_timer,
	fight_timer,
	exit,
	slot_timer,
	treasury_shroom,
	treasury_gold,
	popup,
	count
}
