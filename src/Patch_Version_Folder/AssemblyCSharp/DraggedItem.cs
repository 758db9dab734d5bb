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
        this.notPositioned = true;
        this.visible = true;
        this.item = it;
        this.origin = from;
        this.slotIndex = slot_idx;
        it.efu = false;
        Texture2D texture = null;
        if ((((it.efa == ItemKind.shield) || (it.efa == ItemKind.armor)) || (it.efa == ItemKind.helmet)) || (it.efa == ItemKind.weapon))
        {
            string inm = this.item.ego();
            ResourceCache.Load(inm, new ResourceCallback(new LoadCallback(this.dtk), null));
        }
        else
        {
            texture = this.item.egd();
            if (texture == null)
            {
                ResourceCache.Load(this.item.efi, new ResourceCallback(new LoadCallback(this.dtl), rc));
            }
            else
            {
                this.item.eer = texture;
                Vector2 baseScale = ScreenScaler.GetBaseScale();
                Vector2 vector = World.ScaleCoeff;
                rc.width = (texture.width * vector.x) / baseScale.x;
                Vector2 vector2 = World.ScaleCoeff;
                rc.height = (texture.height * vector2.y) / baseScale.y;
                this.item.ees = rc;
            }
        }
    }

    internal void Delete()
    {
        this.item.Delete();
    }

    internal void SetPosition(Vector2 pos)
    {
        this.item.ees.x = pos.x - (this.item.ees.width / 2f);
        this.item.ees.y = pos.y - (this.item.ees.height / 2f);
        this.notPositioned = false;
    }

    internal virtual void Draw()
    {
        if (this.visible && (Event.current.type == EventType.Repaint))
        {
            if ((this.item.eer != null) && !this.notPositioned)
            {
                Graphics.DrawTexture(this.item.ees, this.item.eer);
            }
        }
    }
}
