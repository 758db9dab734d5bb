/*
 * Holds display data for one placed item: content, style, id, angle, position, rect and scale.
 */
namespace IxtaFen
{
    using UnityEngine;

    public class ItemPlacement
    {
        public GUIContent Content;
        public GUIStyle ItemStyle;
        public int Id;
        public float Angle;
        public Vector3 Position;
        public Rect Rect;
        public float scale;
    }
}
