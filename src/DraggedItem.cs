/*
 * Represents an item while it is being dragged. The constructor picks the drag texture: equipment
 * kinds load their worn texture, and other kinds use the item's icon, which is loaded only if it
 * is not yet available. SetPosition centres the drag rectangle on a point. Draw paints the texture
 * only during repaint events, and only once a texture exists and a position has been set.
 */
using UnityEngine;

internal partial class DraggedItem
{
    internal int slotIndex;
    internal Item item;
    internal ItemLocation origin;
    private bool notPositioned;
    internal bool visible;

    internal DraggedItem(Item it, ItemLocation from, int slot_idx, Rect rc)
    {
        // Stays true until SetPosition runs, so Draw skips any frames before the rectangle has
        // been centred on the pointer.
        this.notPositioned = true;
        this.visible = true;
        this.item = it;
        this.origin = from;
        this.slotIndex = slot_idx;
        it.isNew = false;
        Texture2D texture = null;
        if ((((it.itemKind == ItemKind.shield) || (it.itemKind == ItemKind.armor)) || (it.itemKind == ItemKind.helmet)) || (it.itemKind == ItemKind.weapon))
        {
            string inm = this.item.GetWornTextureName();
            ResourceCache.Load(inm, new ResourceCallback(new LoadCallback(this.OnWornTextureLoaded), null));
        }
        else
        {
            texture = this.item.GetIcon();
            if (texture == null)
            {
                ResourceCache.Load(this.item.iconName, new ResourceCallback(new LoadCallback(this.OnIconLoaded), rc));
            }
            else
            {
                this.item.dragTexture = texture;
                Vector2 baseScale = ScreenScaler.GetBaseScale();
                Vector2 vector = World.ScaleCoeff;
                // The icon size is scaled by the world scale over the base scale. For example, a
                // 64-pixel icon with ScaleCoeff.x 2 and base scale x 1 is drawn 128 wide.
                rc.width = (texture.width * vector.x) / baseScale.x;
                Vector2 vector2 = World.ScaleCoeff;
                rc.height = (texture.height * vector2.y) / baseScale.y;
                this.item.dragRect = rc;
            }
        }
    }

    internal void Delete()
    {
        this.item.Delete();
    }

    internal void SetPosition(Vector2 pos)
    {
        this.item.dragRect.x = pos.x - (this.item.dragRect.width / 2f);
        this.item.dragRect.y = pos.y - (this.item.dragRect.height / 2f);
        this.notPositioned = false;
    }

    internal virtual void Draw()
    {
        if (this.visible && (Event.current.type == EventType.Repaint))
        {
            if ((this.item.dragTexture != null) && !this.notPositioned)
            {
                Graphics.DrawTexture(this.item.dragRect, this.item.dragTexture);
            }
        }
    }
}
