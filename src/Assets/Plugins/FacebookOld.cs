/*
 * An empty serializable class that has only a parameterless constructor and no fields.
 */
using System;

using UnityEngine;
using Object = System.Object;



[Serializable]
public class FacebookOld
{
	public FacebookOld()
	{
	}
}
