/*
 * Marker attribute for classes only, carrying no data or behavior.
 */
using System;
using UnityEngine;
namespace IxtaFen
{
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ElementAttribute : Attribute
	{
	}
}
