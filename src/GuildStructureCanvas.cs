/*
 * Sets up the 698 by 349 guild structure canvas with one HTML content element covering the whole
 * area, at Rect 0, 0, 100, 100 in relative layout. Init creates and adds it, and the constructor
 * calls Init.
 */
using UnityEngine;
using IxtaFen;

public class GuildStructureCanvas:IxtaFen.Canvas
{
    public HTMLContent HTMLContent;

    public GuildStructureCanvas()
    {
        Init();
    }

    public void Init()
    {
        Rect=new Rect(0f,0f,698f,349f);
        CanvasName="GuildStructure";
        HTMLContent=new HTMLContent(canvas:this);
        HTMLContent.ElementName="HTMLContent";
        HTMLContent.Rect=new Rect(0f,0f,100f,100f);
        HTMLContent.LayoutMode=ElementBase.ElementLayoutMode.Relative;
        HTMLContent.Text="HTMLContent";
        HTMLContent.Color=new Color(1f,1f,1f,1f);
        HTMLContent.ParentRect=new Rect(484f,301.5f,698f,349f);
        HTMLContent.HtmlText=string.Empty;
        HTMLContent.Rotation=0f;
        // Unlike the boxes in the chat canvas, this element has HandleClick on, and its HtmlText
        // starts empty.
        HTMLContent.HandleClick=true;
        AddElement(element:HTMLContent);
    }
}
