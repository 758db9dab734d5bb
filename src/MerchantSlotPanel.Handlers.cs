using System;
using System.Collections.Generic;
using UnityEngine;
using IxtaFen;

partial class MerchantSlotPanel
{
    /// <summary>A slot was pressed: it is selected and the screen told (sender = the slot).</summary>
    private void OnClickItemFirstTemp(object sender, ElementEventArgs e)
    {
        this.selectedSlot = e.elementIndex;
        if (this.slotClickHandler != null)
        {
            this.slotClickHandler(this.selectedSlot, null);
        }
    }

    private void OnClickItemSecond(object sender, ElementEventArgs e)
    {
        if (this.slotDoubleClickHandler != null)
        {
            this.slotDoubleClickHandler(e.elementIndex, null);
        }
    }

    /// <summary>The slots changed: no slot stays selected and the view goes back to the first slot.</summary>
    private void OnSlotsChanged(object sender, EventArgs e)
    {
        this.selectedSlot = -1;
        this.ScrollGroup.ScrollPosition = Vector2.zero;
    }

    internal int GetHoveredSlot()
    {
        return this.ScrollGroup.SlotAt(Event.current.mousePosition);
    }

    /// <summary>The selected slot's frame.</summary>
    private void DrawSelection()
    {
        if (Event.current.type == EventType.Layout)
        {
            this.TryGetSlotRect(this.selectedSlot, out this.selectionRect);
        }
        if (Event.current.type == EventType.Repaint && this.selectedTexture != null)
        {
            GUI.DrawTexture(this.selectionRect, this.selectedTexture);
        }
    }
}
