/*
 * Holds a single IsActive flag, which starts as false.
 */
using UnityEngine;
//=============================================================================

class SimpleState
{
	internal bool IsActive = false;
}
