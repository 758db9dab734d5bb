/*
 * Wraps a ScrollGroup of merchant item slots placed on a parent canvas. The constructor stores the
 * click handlers, slot size and style, then creates the ScrollGroup with a fixed relative layout
 * and the requested slot and row counts. It adds the group to the canvas and runs OnSlotsChanged
 * once. TryGetSlotRect and SetItems go straight to that ScrollGroup, and Delete tears it down, so
 * Delete must be the last call made on the panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

    using IxtaFen;
    using ElementCallback=IxtaFen.ElementBase.ClickEventDelegate;

    partial class MerchantSlotPanel
    {
        internal const float SlotSpacing = 5f;
        private const float StepFactor = 0.15f;
        private int slotCount;
        private int slotOffset;
        private RepeatButtonElement scrollLeftButton;
        private RepeatButtonElement scrollRightButton;
        private Canvas parentCanvas;
        internal ScrollGroup ScrollGroup;
        private bool expanded;
        private Rect screenRect;
        private float slotWidth;
        private GUIStyle slotStyle;
        private Texture2D selectedTexture;
        private Vector2 slotSize;
        private EventHandler slotClickHandler;
        private EventHandler slotDoubleClickHandler;
        private EventHandler slotExpandClickHandler;
        private bool isScrolling;
        private float scrollTime;
        private bool needsRefresh;
        private int rowCount = 1;
        private Rect selectionRect;
        /// <summary>
        /// -1 means no slot is selected; Draw checks for this before drawing the selection.
        /// </summary>
        private int selectedSlot = -1;

        internal MerchantSlotPanel(Canvas Parent, Rect rc_percent, Rect screen, int CountSlots, bool left, bool right, Texture2D selected, Vector2 slot_size, EventHandler slotclick, EventHandler slotdblclick, EventHandler slot_expand_click, int rows, bool use_expand, bool slot_constrain)
        {
            rowCount = rows;

            slotDoubleClickHandler = slotdblclick;
            slotClickHandler = slotclick;
            slotExpandClickHandler = slot_expand_click;

            selectedTexture = selected;
            slotSize = slot_size;
            slotWidth = slotSize.x;

            screenRect = screen;

            parentCanvas = Parent;

            slotCount = CountSlots;

            ScrollGroup = new ScrollGroup(parentCanvas);
            ScrollGroup.ElementName = "ScrollGroupMerchant";
            ScrollGroup.SquareSlots = slot_constrain;

            slotStyle = StyleSkinManager.GetStyle("ButtonInventoryItem", null);
            ScrollGroup.Style = slotStyle;
            ScrollGroup.WaitTime = 0.25f;

            ScrollGroup.MouseClickEvent = OnClickItemFirstTemp;
            ScrollGroup.DoubleClick = OnClickItemSecond;
           
            ScrollGroup.Rect = new Rect(50.49f, 49.9f, 45.8f, 31.7f);
            ScrollGroup.LayoutMode = ElementBase.ElementLayoutMode.Relative;
            ScrollGroup.ParentRect = new Rect(276f, 95f, 800f, 480f);
            // The slot and row counts set here come from CountSlots and rows.
            ScrollGroup.CountButton = slotCount;
            ScrollGroup.Dimension = rowCount;
            parentCanvas.AddElement(ScrollGroup);

            // Runs once, with null arguments, after the group has been added to the canvas.
            OnSlotsChanged(null, null);
        }

        public int get_SelectedSlot()
        {
            return this.selectedSlot;
        }

        public void set_SelectedSlot(int value)
        {
            this.selectedSlot = value;
        }

        /// <summary>
        /// Deletes the optional scroll buttons and the ScrollGroup, then clears the references.
        /// After this, calls that use ScrollGroup throw a NullReferenceException.
        /// </summary>
        internal void Delete()
        {
            if (this.scrollRightButton != null) this.scrollRightButton.Delete();
            if (this.scrollLeftButton != null) this.scrollLeftButton.Delete();

            this.scrollRightButton = null;
            this.scrollLeftButton = null;

            this.ScrollGroup.Delete();
            this.ScrollGroup = null;
        }

        /// <summary>
        /// Delegates to the ScrollGroup and returns its success flag, with the rect in rc.
        /// </summary>
        internal bool TryGetSlotRect(int idx, out Rect rc)
        {
            return this.ScrollGroup.TryGetCellRect(idx, out rc);
        }

        /// <summary>
        /// The holder filter is always replaced, while a null items list keeps the previous items.
        /// </summary>
        internal void SetItems(List<Item> items, HolderFilter ih)
        {
            this.ScrollGroup.SetHolder(ih);

            if (items != null) this.ScrollGroup.Items = items;
        }

        /// <summary>
        /// Converts the style's normal background size from pixels to percent of the parent canvas;
        /// a 64 by 48 texture on an 800 by 480 canvas gives (8, 10). The style must have a normal
        /// background texture.
        /// </summary>
        private Vector2 GetStylePercentSize(GUIStyle style)
        {
            Texture2D tex = style.normal.background;
            return new Vector2((tex.width * 100f) / ((float)this.parentCanvas.Rect.width), (tex.height * 100f) / ((float)this.parentCanvas.Rect.height));
        }


        internal void Draw()
        {
            if (this.selectedSlot > -1)
            {
                this.DrawSelection();
            }
        }
    }
