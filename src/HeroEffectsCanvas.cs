/*
 * Builds the 360 by 336 hero effects panel with one clickable HTML content element filling it.
 * Init creates the element, and the constructor calls Init.
 */
using UnityEngine;
using IxtaFen;

public class HeroEffectsCanvas:IxtaFen.Canvas
{
    public HTMLContent HTMLContent;

    public HeroEffectsCanvas()
    {
        Init();
    }

    public void Init()
    {
        Rect=new Rect(0f,0f,360f,336f);
        CanvasName="HeroEffects";
        // Description is a short Russian note naming this panel as the one showing effects on the
        // hero.
        Description="панель с эффектами на герое";
        HTMLContent=new HTMLContent(canvas:this);
        HTMLContent.ElementName="HTMLContent";
        HTMLContent.Rect=new Rect(0f,0f,100f,100f);
        HTMLContent.LayoutMode=ElementBase.ElementLayoutMode.Relative;
        HTMLContent.Text="HTMLContent";
        HTMLContent.Color=new Color(1f,1f,1f,1f);
        // This ParentRect's size matches the canvas's 360 by 336, not the 698 by 349 used by the
        // guild canvases.
        HTMLContent.ParentRect=new Rect(645f,271.5f,360f,336f);
        HTMLContent.HtmlText=string.Empty;
        HTMLContent.Rotation=0f;
        HTMLContent.HandleClick=true;
        AddElement(element:HTMLContent);
    }
}
