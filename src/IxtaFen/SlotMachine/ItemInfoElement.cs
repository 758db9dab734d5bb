/*
 * Draws an item slot in three layers: the "ButtonInventoryItemEmpty" style background, the item
 * texture over the full rect, and an overlay texture inset by ten base units on each side. While
 * the pointer is over the rect and eventLock is off, Draw refreshes the tooltip and hands it to
 * the current screen's ToolTipHTML on every call. The static IsReady flag is set by the static
 * constructor and by every instance constructor, and while it is false Draw stops after
 * preprocessing. Setting ItemType or Item immediately triggers the matching update method.
 */
using System;
using UnityEngine;

namespace IxtaFen
{
    [ElementAttribute]
    public partial class ItemInfoElement : ElementBase
    {
        
        public ItemInfoElement()
        {
            this.elementName = "ItemInfo";
            base.Style = StyleSkinManager.GetStyle("ButtonInventoryItemEmpty", base.Style);
            ItemInfoElement.IsReady = true;
        }

        
        /// <summary>
        /// Only this constructor turns HandleClick off and sets the parent canvas.
        /// </summary>
        public ItemInfoElement(Canvas parentCanvas)
        {
            this.elementName = "ItemInfo";
            ItemInfoElement.IsReady = true;
            base.HandleClick = false;
            base.ParentCanvas = parentCanvas;
            base.Style = StyleSkinManager.GetStyle("ButtonInventoryItemEmpty", base.Style);
        }

        
        public ItemInfoElement(ItemInfoElement original) : base(original)
        {
            this.elementName = "ItemInfo";
            ItemInfoElement.IsReady = true;
            base.Style = StyleSkinManager.GetStyle("ButtonInventoryItemEmpty", base.Style);
        }

        
        static ItemInfoElement()
        {
            ItemInfoElement.IsReady = true;
        }

        public override string ElementName
        {
            get
            {
                return this.elementName;
            }
            set
            {
                this.elementName = value;
            }
        }

        public override string ElementType
        {
            get
            {
                return "ItemInfo";
            }
        }

        public ItemKind ItemType
        {
            get
            {
                return this.itemType;
            }
            set
            {
                this.itemType = value;
                this.AdditionalUpdate();
            }
        }

        public Item Item
        {
            get
            {
                return this.item;
            }
            set
            {
                this.item = value;
                this.AdditionalContentUpdate();
            }
        }

        
        public override void Draw()
        {
            if (!this.IsVisible)
            {
                base.DrawPreproccess();
                base.DrawFinalize();
                return;
            }
            base.DrawPreproccess(true, true);
            if (!ItemInfoElement.IsReady)
            {
                this.tooltip.isHidden = false;
                return;
            }
            // Textures are drawn only on Repaint, while the hover check below runs for every event
            // type.
            if (Event.current.type == EventType.Repaint)
            {
                if (base.Style != null && base.Style.normal.background != null)
                {
                    Graphics.DrawTexture(base.ScreenRect, base.Style.normal.background);
                }
                if (this.inventItemTex != null)
                {
                    GUI.DrawTexture(base.ScreenRect, this.inventItemTex);
                }
                if (this.inventItemTexOverlay != null)
                {
                    // Example: with a base scale of (2, 2), the overlay moves 5 px right and down
                    // and shrinks by 10 px in each dimension, so the inset stays even on both
                    // sides.
                    this.inventItemRect = base.ScreenRect;
                    Vector2 vector = ScreenScaler.GetBaseScale();
                    this.inventItemRect.x = this.inventItemRect.x + 10f / vector.x;
                    this.inventItemRect.y = this.inventItemRect.y + 10f / vector.y;
                    this.inventItemRect.width = this.inventItemRect.width - 20f / vector.x;
                    this.inventItemRect.height = this.inventItemRect.height - 20f / vector.y;
                    GUI.DrawTexture(this.inventItemRect, this.inventItemTexOverlay, ScaleMode.ScaleToFit);
                }
            }
            // While the pointer hovers, the tooltip is pushed to the screen on each call with tiks
            // reset to 100. When the pointer leaves, only the element's own isHidden flag changes,
            // and this code leaves ToolTipHTML as it is.
            if (base.ScreenRect.Contains(Event.current.mousePosition) && !this.eventLock)
            {
                if (this.tooltip != null)
                {
                    this.UpdateTooltip();
                    World.GetCurrentScreen().ToolTipHTML.tooltip = this.tooltip;
                    World.GetCurrentScreen().ToolTipHTML.tiks = 100;
                    this.tooltip.isHidden = true;
                }
            }
            else if (this.tooltip != null)
            {
                this.tooltip.isHidden = false;
            }
            base.DrawFinalize();
        }

        
        public override ElementBase GetNewInstance()
        {
            return new ItemInfoElement();
        }

        
        public override ElementBase Copy()
        {
            return new ItemInfoElement(this);
        }

        
        private string elementName;

        
        private ItemKind itemType;

        
        private Texture2D inventItemTex;

        
        private Texture2D inventItemTexOverlay;

        
        private Item item;

        
        private HTMLContent tooltipContent;

        
        private bool isLoaded;

        public TooltipController tooltip;

        
        /// <summary>
        /// Kept as a field and rebuilt from ScreenRect on each Repaint, so earlier insets never
        /// accumulate.
        /// </summary>
        private Rect inventItemRect;

        /// <summary>
        /// Shared by all instances. Every constructor sets it true, and setting it false pauses
        /// drawing for all instances until it is set true again.
        /// </summary>
        internal static bool IsReady;
    }
}
