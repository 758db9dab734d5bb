/*
 * Kinds of bounty: shrooms or gold in three sizes, plus minion.
 */
using UnityEngine;

public enum BountyKind {
	shrooms_big,
	gold_big,
	shrooms_midle,
	gold_midle,
	shrooms_small,
	gold_small,
	minion
}
