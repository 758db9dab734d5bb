/*
 * Calls a stored handler when the mouse pointer, once converted to top-left screen coordinates,
 * lies inside a given rectangle.
 */
using System;
using UnityEngine;

class RectClickListener : ListenerBase
{
    private EventHandler clickHandler = null;
    private Rect area = new Rect();

    private Vector2 mousePoint = Vector2.zero;

    private RectClickListener(EventHandler _tmp, Rect _rc)
    {
        this.clickHandler = _tmp;
        this.area = _rc;
    }

    private void OnListenerUpdate(object sender, EventArgs e)
    {
        mousePoint.x = Input.mousePosition.x;
        // Input.mousePosition counts y upward from the bottom, while Rect measures from the top,
        // so y is flipped against the screen height.
        mousePoint.y = Screen.height - Input.mousePosition.y;

        if (this.area.Contains(mousePoint))
        {
            clickHandler(null, null);
        }
    }

    internal override void Activate()
    {
    }

    internal override void DeActivate()
    {
    }
}
