/*
 * A plain holder for one request's packet, parameters, session, handler and pending flag, with no
 * methods.
 */
using System.Collections.Generic;
using IxtaFen;
using UnityEngine;

internal class RequestState
{
    internal Dictionary<string, object> Parameters;

    internal PlayerData Session;

    internal Packet Request;

    internal bool IsPending;

    internal ClickDelegateHolder Handler;
}
