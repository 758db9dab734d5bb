/*
 * Issues sequential long IDs from one static counter; the first call returns 1.
 */
using UnityEngine;

internal class IdGenerator
{
  private static long ID_Counter = 0;

	internal static long GetID()
	{
		ID_Counter++; 
		return ID_Counter;
	}
}
