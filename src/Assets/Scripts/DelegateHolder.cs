/*
 * Pairs an event handler with an object kept alongside it.
 */
using System;

internal class DelegateHolder
{
	internal EventHandler Handler;
	internal object Target;
}
