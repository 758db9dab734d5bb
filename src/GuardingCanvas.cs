/*
 * Builds an 800×480 guarding scene from a full-size background named guarding, a small design-rect
 * template in the top-left corner and two full-size animation areas, knight then dragon, both
 * styled as box. The constructor calls Init, which sets up each element and adds it to the canvas
 * in that order.
 */
using IxtaFen;
using UnityEngine;

public class GuardingCanvas : IxtaFen.Canvas
{
    public DrawTextureAnimBgPlaneElement DrawTextureAnimBg;
    public DesignRect DesignRectTemplate;
    public AnimationsGUI AnimationsGUI_knight;
    public AnimationsGUI AnimationsGUI_dragon;

    public GuardingCanvas()
    {
        Init();
    }

    public void Init()
    {
        Rect = new Rect(0f, 0f, 800f, 480f);

        CanvasName = "Guarding";

        DrawTextureAnimBg = new DrawTextureAnimBgPlaneElement(this);
        DrawTextureAnimBg.ElementName = "DrawTextureAnimBg";
        // 0,0,100,100 in Relative layout covers the whole 800×480 canvas.
        DrawTextureAnimBg.Rect = new Rect(0f, 0f, 100f, 100f);
        DrawTextureAnimBg.LayoutMode = ElementBase.ElementLayoutMode.Relative;
        DrawTextureAnimBg.Text = "DrawTextureAnimBg";
        DrawTextureAnimBg.Color = new Color(1f, 1f, 1f, 1f);
        DrawTextureAnimBg.ParentRect = new Rect(317f, 182f, 800f, 480f);
        // Given by texture name rather than by a loaded texture, unlike the elements that call
        // ResourceCache.Load directly.
        DrawTextureAnimBg.TextureName = "guarding";
        // ScaleToFit keeps the background's aspect ratio, so it may not fill the whole canvas.
        DrawTextureAnimBg.ScaleMode = ScaleMode.ScaleToFit;
        DrawTextureAnimBg.Rotation = 0f;
        DrawTextureAnimBg.HandleClick = false;
        AddElement(DrawTextureAnimBg);

        DesignRectTemplate = new DesignRect(this);
        DesignRectTemplate.ElementName = "DesignRectTemplate";
        // 9.090909% of 800 and 8.571428% of 480 give about 73×41 pixels; unlike the other
        // elements, it gets no ParentRect, Text or Color.
        DesignRectTemplate.Rect = new Rect(0f, 0f, 9.090909f, 8.571428f);
        DesignRectTemplate.LayoutMode = ElementBase.ElementLayoutMode.Relative;
        DesignRectTemplate.HandleClick = false;
        AddElement(DesignRectTemplate);

        AnimationsGUI_knight = new AnimationsGUI(this);
        AnimationsGUI_knight.ElementName = "AnimationsGUI_knight";
        // The knight and dragon areas use identical full-canvas rects and settings; only
        // ElementName differs.
        AnimationsGUI_knight.Rect = new Rect(0f, 0f, 100f, 100f);
        AnimationsGUI_knight.LayoutMode = ElementBase.ElementLayoutMode.Relative;
        AnimationsGUI_knight.Text = "AnimationsGUI";
        AnimationsGUI_knight.Color = new Color(1f, 1f, 1f, 1f);
        AnimationsGUI_knight.ParentRect = new Rect(317f, 182f, 800f, 480f);
        AnimationsGUI_knight.Rotation = 0f;
        AnimationsGUI_knight.Style = StyleSkinManager.GetStyle("box", AnimationsGUI_knight.Style);
        AnimationsGUI_knight.HandleClick = false;
        AddElement(AnimationsGUI_knight);

        AnimationsGUI_dragon = new AnimationsGUI(this);
        AnimationsGUI_dragon.ElementName = "AnimationsGUI_dragon";
        AnimationsGUI_dragon.Rect = new Rect(0f, 0f, 100f, 100f);
        AnimationsGUI_dragon.LayoutMode = ElementBase.ElementLayoutMode.Relative;
        AnimationsGUI_dragon.Text = "AnimationsGUI";
        AnimationsGUI_dragon.Color = new Color(1f, 1f, 1f, 1f);
        AnimationsGUI_dragon.ParentRect = new Rect(317f, 182f, 800f, 480f);
        AnimationsGUI_dragon.Rotation = 0f;
        AnimationsGUI_dragon.Style = StyleSkinManager.GetStyle("box", AnimationsGUI_dragon.Style);
        AnimationsGUI_dragon.HandleClick = false;
        AddElement(AnimationsGUI_dragon);
    }

}
