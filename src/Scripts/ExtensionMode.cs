/*
 * Two modes, normal and extention, with default values 0 and 1.
 */
using UnityEngine;

public enum ExtensionMode
{
	normal,
	extention
}
