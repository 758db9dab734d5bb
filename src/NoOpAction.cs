/*
 * An Action subclass that adds no behaviour.
 */
using UnityEngine;
using IxtaFen;
internal class NoOpAction : Action
{
    internal NoOpAction()
    {
    }

}
