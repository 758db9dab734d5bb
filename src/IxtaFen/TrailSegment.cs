/*
 * Describes one trail step from a start position to a target position, with a delay defaulting to
 * one, a trace flag and a start event.
 */
namespace IxtaFen
{
    using System;
    using UnityEngine;

    public class TrailSegment
    {
        public Vector2 StartPosition = Vector2.zero;
        public Vector2 TargetPosition = Vector2.zero;
        public float timeDelay = 1f;
        public bool withTrace;
        public EventHandler m_Started;
    }
}
