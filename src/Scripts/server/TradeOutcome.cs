/*
 * Internal outcome of a trade: purchased, sold, self or invalid.
 */
using UnityEngine;

internal enum TradeOutcome
{
    purchased,
    sold,
    self,
    invalid
}
