/*
 * Lays out a 315 by 210 canvas of six empty equipment toggle slots and two design rectangles, all
 * built when the constructor calls Init. Every slot gets the same settings apart from its name and
 * position: relative layout, empty text, white tint, value off, click handling off and the shared
 * empty-item style. The slots form two columns of three, and each element is added to the canvas
 * right after it is configured.
 */
using System;
using UnityEngine;
using IxtaFen;

public class EquipSlotsCanvas : IxtaFen.Canvas
{
    /// <summary>
    /// Init assigns each slot field, so none of them is null once the constructor has returned.
    /// </summary>
    public ToggleButton2 ToggleButton_helmet;


    public ToggleButton2 ToggleButton_armor;
    public ToggleButton2 ToggleButton_shield;
    public ToggleButton2 ToggleButton_ring;
    public ToggleButton2 ToggleButton_amulet;
    public ToggleButton2 ToggleButton_weapon;

    public DesignRect DesignRect_potions;

    public DesignRect DesignRect;

    public EquipSlotsCanvas()
    {
        this.Init();
    }

    public void Init()
    {
        // This canvas size matches the width and height that every slot repeats in its ParentRect
        // below.
        this.Rect = new Rect(0f, 0f, 315f, 210f);
        this.CanvasName = "EquipSlots";

        this.ToggleButton_helmet = new ToggleButton2(this);
        this.ToggleButton_helmet.ElementName = "ToggleButton_helmet";
        // Taken as percentages of the 315 by 210 canvas, 20.95238 and 31.42857 both give 66, so
        // each slot is a 66 by 66 square. The helmet sits at the top of the left column.
        this.ToggleButton_helmet.Rect = new Rect(0f, 0f, 20.95238f, 31.42857f);
        this.ToggleButton_helmet.LayoutMode = ElementBase.ElementLayoutMode.Relative;
        this.ToggleButton_helmet.Text = System.String.Empty;
        this.ToggleButton_helmet.Color = new Color(1f, 1f, 1f, 1f);
        // ParentRect repeats the canvas's 315 by 210 size with an offset of 667.5, 334.5. All six
        // slots carry this same value.
        this.ToggleButton_helmet.ParentRect = new Rect(667.5f, 334.5f, 315f, 210f);
        this.ToggleButton_helmet.Value = false;
        this.ToggleButton_helmet.HandleClick = false;
        this.ToggleButton_helmet.Rotation = 0f;
        this.ToggleButton_helmet.Style = StyleSkinManager.GetStyle("ButtonInventoryItemEmpty", this.ToggleButton_helmet.Style);
        this.AddElement(this.ToggleButton_helmet);

        this.ToggleButton_armor = new ToggleButton2(this);
        this.ToggleButton_armor.ElementName = "ToggleButton_armor";
        // The right column starts at 79, which is 248.85 units across. Adding the 20.95238 width
        // brings the slot to just under 100, the right edge.
        this.ToggleButton_armor.Rect = new Rect(79f, 0f, 20.95238f, 31.42857f);
        this.ToggleButton_armor.LayoutMode = ElementBase.ElementLayoutMode.Relative;
        this.ToggleButton_armor.Text = System.String.Empty;
        this.ToggleButton_armor.Color = new Color(1f, 1f, 1f, 1f);
        this.ToggleButton_armor.ParentRect = new Rect(667.5f, 334.5f, 315f, 210f);
        this.ToggleButton_armor.Value = false;
        this.ToggleButton_armor.HandleClick = false;
        this.ToggleButton_armor.Rotation = 0f;
        this.ToggleButton_armor.Style = StyleSkinManager.GetStyle("ButtonInventoryItemEmpty", this.ToggleButton_armor.Style);
        this.AddElement(this.ToggleButton_armor);

        this.ToggleButton_shield = new ToggleButton2(this);
        this.ToggleButton_shield.ElementName = "ToggleButton_shield";
        // Rows are 34.04762 apart, which is 71.5 units of the 210 height, leaving 5.5 units
        // between the 66-unit slots. The shield takes the middle of the right column.
        this.ToggleButton_shield.Rect = new Rect(79f, 34.04762f, 20.95238f, 31.42857f);
        this.ToggleButton_shield.LayoutMode = ElementBase.ElementLayoutMode.Relative;
        this.ToggleButton_shield.Text = System.String.Empty;
        this.ToggleButton_shield.Color = new Color(1f, 1f, 1f, 1f);
        this.ToggleButton_shield.ParentRect = new Rect(667.5f, 334.5f, 315f, 210f);
        this.ToggleButton_shield.Value = false;
        this.ToggleButton_shield.HandleClick = false;
        this.ToggleButton_shield.Rotation = 0f;
        this.ToggleButton_shield.Style = StyleSkinManager.GetStyle("ButtonInventoryItemEmpty", this.ToggleButton_shield.Style);
        this.AddElement(this.ToggleButton_shield);

        this.ToggleButton_ring = new ToggleButton2(this);
        this.ToggleButton_ring.ElementName = "ToggleButton_ring";
        // 78.99999 is the right-column x of 79 within float rounding. 68.33334 is the third row,
        // 143.5 units down, so the slot ends at 209.5 of 210.
        this.ToggleButton_ring.Rect = new Rect(78.99999f, 68.33334f, 20.95238f, 31.42857f);
        this.ToggleButton_ring.LayoutMode = ElementBase.ElementLayoutMode.Relative;
        this.ToggleButton_ring.Text = System.String.Empty;
        this.ToggleButton_ring.Color = new Color(1f, 1f, 1f, 1f);
        this.ToggleButton_ring.ParentRect = new Rect(667.5f, 334.5f, 315f, 210f);
        this.ToggleButton_ring.Value = false;
        this.ToggleButton_ring.HandleClick = false;
        this.ToggleButton_ring.Rotation = 0f;
        this.ToggleButton_ring.Style = StyleSkinManager.GetStyle("ButtonInventoryItemEmpty", this.ToggleButton_ring.Style);
        this.AddElement(this.ToggleButton_ring);

        this.ToggleButton_amulet = new ToggleButton2(this);
        this.ToggleButton_amulet.ElementName = "ToggleButton_amulet";
        // The amulet takes the bottom of the left column, across from the ring.
        this.ToggleButton_amulet.Rect = new Rect(0f, 68.33334f, 20.95238f, 31.42857f);
        this.ToggleButton_amulet.LayoutMode = ElementBase.ElementLayoutMode.Relative;
        this.ToggleButton_amulet.Text = System.String.Empty;
        this.ToggleButton_amulet.Color = new Color(1f, 1f, 1f, 1f);
        this.ToggleButton_amulet.ParentRect = new Rect(667.5f, 334.5f, 315f, 210f);
        this.ToggleButton_amulet.Value = false;
        this.ToggleButton_amulet.HandleClick = false;
        this.ToggleButton_amulet.Rotation = 0f;
        this.ToggleButton_amulet.Style = StyleSkinManager.GetStyle("ButtonInventoryItemEmpty", this.ToggleButton_amulet.Style);
        this.AddElement(this.ToggleButton_amulet);

        this.ToggleButton_weapon = new ToggleButton2(this);
        this.ToggleButton_weapon.ElementName = "ToggleButton_weapon";
        // The weapon takes the middle of the left column, across from the shield, so the left
        // column reads helmet, weapon, amulet from top to bottom.
        this.ToggleButton_weapon.Rect = new Rect(0f, 34.04762f, 20.95238f, 31.42857f);
        this.ToggleButton_weapon.LayoutMode = ElementBase.ElementLayoutMode.Relative;
        this.ToggleButton_weapon.Text = System.String.Empty;
        this.ToggleButton_weapon.Color = new Color(1f, 1f, 1f, 1f);
        this.ToggleButton_weapon.ParentRect = new Rect(667.5f, 334.5f, 315f, 210f);
        this.ToggleButton_weapon.Value = false;
        this.ToggleButton_weapon.HandleClick = false;
        this.ToggleButton_weapon.Rotation = 0f;
        this.ToggleButton_weapon.Style = StyleSkinManager.GetStyle("ButtonInventoryItemEmpty", this.ToggleButton_weapon.Style);
        this.AddElement(this.ToggleButton_weapon);

        this.DesignRect_potions = new DesignRect(this);
        this.DesignRect_potions.ElementName = "DesignRect_potions";
        // Taken as percentages, 0,0,100,100 spans the whole canvas, so this rectangle and the next
        // one overlap each other and all six slots.
        this.DesignRect_potions.Rect = new Rect(0f, 0f, 100f, 100f);
        this.DesignRect_potions.LayoutMode = ElementBase.ElementLayoutMode.Relative;
        this.DesignRect_potions.HandleClick = false;
        this.AddElement(this.DesignRect_potions);

        this.DesignRect = new DesignRect(this);
        this.DesignRect.ElementName = "DesignRect";
        this.DesignRect.Rect = new Rect(0f, 0f, 100f, 100f);
        this.DesignRect.LayoutMode = ElementBase.ElementLayoutMode.Relative;
        this.DesignRect.HandleClick = false;
        this.AddElement(this.DesignRect);
    }
}
