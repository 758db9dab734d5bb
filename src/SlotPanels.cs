/*
 * Handlers behind two scrolling slot strips. Image-load callbacks give the left and right arrow
 * buttons their pictures and places. Arrow clicks move the scroll view by one slot width, kept
 * inside the scrollable range. Slot clicks store the toolbar's index in selectedSlot and pass it
 * to the subscribed delegate; RestoreSelection later writes that index back onto the toolbar.
 * GetHoveredSlot turns the pointer position into the scroll view's content coordinates.
 * SetContents and SetItems replace what the slots show.
 */
using System;
using System.Collections.Generic;
using IxtaFen;
using UnityEngine;

internal partial class SlotListPanel
{
    private void OnLeftArrowOffLoaded(UnityEngine.Object assign, ResourceCallback wd)
    {
        // The rect passed with the load request (m_Params) goes on to PlaceLeftArrow only after
        // the off image is set.
        this.leftButton.ImgOff = (Texture2D)assign;
        this.PlaceLeftArrow((Rect)wd.m_Params);
    }

    private void OnLeftArrowOnLoaded(UnityEngine.Object assign, ResourceCallback wd)
    {
        this.leftButton.ImgOn = (Texture2D)assign;
    }

    private void OnRightArrowOffLoaded(UnityEngine.Object assign, ResourceCallback wd)
    {
        this.rightButton.ImgOff = (Texture2D)assign;
        Rect rc_percent = (Rect)wd.m_Params;
        // The image's pixel size becomes percent of the base window: a 40 px wide image on an 800
        // px window gives 5.
        float num = this.rightButton.ImgOff.width * 100f / World.BaseWindowRect.width;
        float num2 = this.rightButton.ImgOff.height * 100f / World.BaseWindowRect.height;
        // The button sits rightMargin past the strip's right edge and is centred vertically: a
        // strip at y 10 with height 20 and a button height of 8 gives y 16.
        this.rightButton.Rect = new Rect(rc_percent.x + rc_percent.width + this.rightMargin, rc_percent.y + (rc_percent.height - num2) / 2f, num, num2);
        this.rightButton.LayoutMode = ElementBase.ElementLayoutMode.Relative;
        // The button is added to the parent here, after its image and rect are set.
        this.parent.AddElement(this.rightButton);
    }

    private void OnRightArrowOnLoaded(UnityEngine.Object assign, ResourceCallback wd)
    {
        this.rightButton.ImgOn = (Texture2D)assign;
    }

    /// <summary>The left arrow: the slots move one slot to the right.</summary>
    private void OnScrollLeftClick(object sender, ElementEventArgs e)
    {
        Vector2 pos = this.scroll.ScrollPosition;
        // Stops at 0: at position 50 with a slot width of 80 the view goes to 0, not -30.
        pos.x = Mathf.Max(0f, pos.x - this.slotWidth);
        this.scroll.ScrollPosition = pos;
    }

    /// <summary>The right arrow: the slots move one slot to the left.</summary>
    private void OnScrollRightClick(object sender, ElementEventArgs e)
    {
        Vector2 pos = this.scroll.ScrollPosition;
        // The upper limit is content width minus visible width, and never below 0 when the content
        // is narrower. With a content width of 500, a visible width of 300, a position of 180 and
        // a slot width of 80, the result is min(200, 260) = 200.
        pos.x = Mathf.Min(Mathf.Max(0f, this.scroll.ViewRect.width - this.ScreenRect.width), pos.x + this.slotWidth);
        this.scroll.ScrollPosition = pos;
    }

    private void OnResetScroll(object sender, EventArgs e)
    {
        this.scroll.ScrollPosition = Vector2.zero;
    }

    private void OnSlotClick(object sender, ElementEventArgs e)
    {
        // selectedSlot is what RestoreSelection puts back, so it is stored before the listeners
        // run.
        this.selectedSlot = this.SlotToolbar.Value;
        if (this.slotClick != null)
        {
            this.slotClick(this.selectedSlot, null);
        }
    }

    private void OnSlotDoubleClick(object sender, ElementEventArgs e)
    {
        if (this.slotDoubleClick != null)
        {
            this.slotDoubleClick(this.SlotToolbar.Value, null);
        }
    }

    private void OnExpandClick(object sender, ElementEventArgs e)
    {
        if (this.slotExpandClick != null)
        {
            // Passes the index of the toolbar's last button.
            this.slotExpandClick(this.SlotToolbar.CountButton - 1, null);
        }
    }

    /// <summary>Keeps the selected slot marked on the toolbar.</summary>
    private void RestoreSelection()
    {
        if (this.SlotToolbar.Value != this.selectedSlot)
        {
            this.SlotToolbar.Value = this.selectedSlot;
        }
    }

    /// <summary>The slot under the pointer (a screen point: the slots lie in the scroll view's own coordinates).</summary>
    internal int GetHoveredSlot()
    {
        Rect view = this.scroll.ScreenRect;
        // Pointer minus the view's screen origin plus the scroll offset: pointer x 150, view x 100
        // and scroll x 80 give content x 130.
        return this.SlotToolbar.SlotAt(Event.current.mousePosition - new Vector2(view.x, view.y) + this.scroll.ScrollPosition);
    }

    /// <summary>The slots show these buttons (the hero's bag: PlayerData.GetSlotButtons).</summary>
    internal void SetContents(ContentElement[] contents)
    {
        this.SlotToolbar.Contents = contents;
    }
}

internal partial class BagSlotPanel
{
    private void OnSlotClick(object sender, ElementEventArgs e)
    {
        this.selectedSlot = this.SlotToolbar.Value;
        if (this.slotClick != null)
        {
            this.slotClick(this.selectedSlot, null);
        }
    }

    private void OnExpandClick(object sender, ElementEventArgs e)
    {
        if (this.slotExpandClick != null)
        {
            this.slotExpandClick(this.SlotToolbar.CountButton - 1, null);
        }
    }

    private void OnSlotDoubleClick(object sender, ElementEventArgs e)
    {
        if (this.slotDoubleClick != null)
        {
            this.slotDoubleClick(this.SlotToolbar.Value, null);
        }
    }

    /// <summary>Keeps the selected slot marked on the toolbar.</summary>
    private void RestoreSelection()
    {
        if (this.SlotToolbar.Value != this.selectedSlot)
        {
            this.SlotToolbar.Value = this.selectedSlot;
        }
    }

    private void OnResetScroll(object sender, EventArgs e)
    {
        this.scroll.ScrollPosition = Vector2.zero;
    }

    /// <summary>The slots scrolled: the slot under the finger is no longer the pressed one.</summary>
    private void OnScrollChanged(object sender, EventArgs e)
    {
        // Any non-null sender sets the flag, and a null sender clears it.
        this.isScrolling = sender != null;
    }

    internal int GetHoveredSlot()
    {
        Rect view = this.scroll.ScreenRect;
        return this.SlotToolbar.SlotAt(Event.current.mousePosition - new Vector2(view.x, view.y) + this.scroll.ScrollPosition);
    }

    internal Rect GetSlotRect(int idx)
    {
        Rect result;
        // The bool that TryGetCellRect returns is not checked, so when it fails the caller gets
        // whatever rect the out parameter was given.
        this.SlotToolbar.TryGetCellRect(idx, out result);
        return result;
    }

    /// <summary>One slot per item (empty slots for null), the item's picture in it.</summary>
    internal void SetItems(List<Item> items, HolderFilter filter)
    {
        // There are always slotCount slots: items past that count are not shown.
        ContentElement[] contents = new ContentElement[this.slotCount];
        for (int i = 0; i < this.slotCount; i++)
        {
            // A null list or a short one leaves the rest empty: with 6 slots and 4 items, slots 4
            // and 5 get empty content.
            Item item = items != null && i < items.Count ? items[i] : null;
            contents[i] = item != null ? new ContentElement(new GUIContent(item.GetIcon()), this.itemStyle) : new ContentElement(new GUIContent(string.Empty), this.itemStyle);
        }
        this.SlotToolbar.Contents = contents;
    }
}
