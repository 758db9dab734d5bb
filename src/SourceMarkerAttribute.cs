/*
 * A data-free marker for classes, structs, enums and delegates. Inherited = false keeps it off
 * derived types.
 */
using UnityEngine;
using System;

[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Delegate, Inherited = false)]	
public sealed class SourceMarkerAttribute : Attribute
{
	public SourceMarkerAttribute()
	{

	}
}
