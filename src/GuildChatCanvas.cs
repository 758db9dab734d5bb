/*
 * Builds the guild chat panel on a 698 by 349 canvas. It holds a main message box with its scroll
 * list, a narrower side box with its own scroll list, a text entry field and two red buttons. Init
 * runs from the constructor and creates, configures and registers each element with AddElement in
 * turn, so every public field refers to an element the canvas holds. All elements use relative
 * layout against the same ParentRect.
 */
using UnityEngine;
using IxtaFen;

public class GuildChatCanvas:IxtaFen.Canvas
{
    public Box Box;
    public Box ChatSideBox;
    public ButtonColored ButtonColored;
    public TextField TextField;
    public ScrollGroupChat ScrollGroupChat;
    public ScrollGroupChat ChatSideScrollGroup;
    public ButtonColored ChatSideButton;

    public GuildChatCanvas()
    {
        Init();
    }

    public void Init()
    {
        Rect=new Rect(0f,0f,698f,349f);
        CanvasName="GuildChat";
        Box=new Box(this);
        Box.ElementName="Box";
        // Box spans x 0 to 70.8 and ChatSideBox starts at 71.4, which leaves a 0.6 gap between the
        // two panels. Their heights differ slightly, 79.35 against 78.37.
        Box.Rect=new Rect(0f,0f,70.8f,79.34528f);
        Box.LayoutMode=ElementBase.ElementLayoutMode.Relative;
        Box.Text=string.Empty;
        Box.Color=new Color(1f,1f,1f,1f);
        // Every element in this canvas gets this same ParentRect, and its size matches the canvas
        // Rect set at the start of Init. If the canvas size changes, each of these copies has to
        // change too.
        Box.ParentRect=new Rect(484f,301.5f,698f,349f);
        Box.Rotation=0f;
        Box.Style=StyleSkinManager.GetStyle("BoxChat",Box.Style);
        Box.HandleClick=false;
        AddElement(element:Box);
        ChatSideBox=new Box(this);
        ChatSideBox.ElementName="Box_1";
        ChatSideBox.Rect=new Rect(71.4f,0f,28.74f,78.36677f);
        ChatSideBox.LayoutMode=ElementBase.ElementLayoutMode.Relative;
        ChatSideBox.Text=string.Empty;
        ChatSideBox.Color=new Color(1f,1f,1f,1f);
        ChatSideBox.ParentRect=new Rect(484f,301.5f,698f,349f);
        ChatSideBox.Rotation=0f;
        ChatSideBox.Style=StyleSkinManager.GetStyle("BoxChat",ChatSideBox.Style);
        ChatSideBox.HandleClick=false;
        AddElement(element:ChatSideBox);
        ButtonColored=new ButtonColored(canvas:this);
        ButtonColored.ElementName="ButtonColored";
        // The send button sits right of the entry field: TextField ends at 0.7 + 53.5 = 54.2, and
        // this button starts at 54.4. Its top, 80.8, lies just below Box's bottom at 79.35.
        ButtonColored.Rect=new Rect(54.4f,80.8f,16f,15f);
        ButtonColored.LayoutMode=ElementBase.ElementLayoutMode.Relative;
        ButtonColored.Text="SEND";
        ButtonColored.Color=new Color(1f,0f,0f,1f);
        ButtonColored.ParentRect=new Rect(484f,301.5f,698f,349f);
        ButtonColored.HandleClick=false;
        ButtonColored.LabelStyle=StyleSkinManager.GetStyle("label",ButtonColored.LabelStyle);
        ButtonColored.AudioClipName="ui_click";
        ButtonColored.EColor=PlayerAttribute.red;
        ButtonColored.BorderLeft=30;
        ButtonColored.BorderRight=30;
        ButtonColored.BorderTop=22;
        ButtonColored.BorderBottom=22;
        ButtonColored.TextColor=new Color(1f,1f,1f,1f);
        ButtonColored.Alignment=TextAnchor.MiddleCenter;
        // Only this button gets a LocaleID; ChatSideButton keeps its plain Text.
        ButtonColored.LocaleID=ClientTextId.BTN_SEND;
        ButtonColored.Rotation=0f;
        AddElement(element:ButtonColored);
        TextField=new TextField(canvas:this);
        TextField.ElementName="TextField";
        // The entry field runs along the bottom from y 83.1 to 94.9 (83.1 + 11.8), under both
        // boxes.
        TextField.Rect=new Rect(0.7f,83.1f,53.5f,11.8f);
        TextField.LayoutMode=ElementBase.ElementLayoutMode.Relative;
        TextField.Text="TextField";
        TextField.Color=new Color(1f,1f,1f,1f);
        TextField.ParentRect=new Rect(484f,301.5f,698f,349f);
        // Value is set empty separately from Text, which holds the element's name.
        TextField.Value=string.Empty;
        TextField.MaxLength=1000000;
        TextField.IsPasswordField=false;
        TextField.HandleClick=false;
        TextField.Rotation=0f;
        TextField.Style=StyleSkinManager.GetStyle("TextfieldChat",TextField.Style);
        AddElement(element:TextField);
        ScrollGroupChat=new ScrollGroupChat(canvas:this);
        ScrollGroupChat.ElementName="ScrollGroupChat";
        // The main list is inset inside Box, from about 1.3, 2.3 to 69.6, 76.9, so it stays within
        // Box's 70.8 by 79.35 area.
        ScrollGroupChat.Rect=new Rect(1.303721f,2.306587f,68.3f,74.6f);
        ScrollGroupChat.LayoutMode=ElementBase.ElementLayoutMode.Relative;
        ScrollGroupChat.Text="ScrollGroupChat";
        ScrollGroupChat.Color=new Color(1f,1f,1f,1f);
        ScrollGroupChat.ParentRect=new Rect(484f,301.5f,698f,349f);
        ScrollGroupChat.HorizontalStyle=StyleSkinManager.GetStyle("horizontalscrollbar",ScrollGroupChat.HorizontalStyle);
        ScrollGroupChat.VerticalStyle=StyleSkinManager.GetStyle("verticalscrollbar",ScrollGroupChat.VerticalStyle);
        ScrollGroupChat.HandleClick=false;
        ScrollGroupChat.Rotation=0f;
        AddElement(element:ScrollGroupChat);
        ChatSideScrollGroup=new ScrollGroupChat(canvas:this);
        ChatSideScrollGroup.ElementName="ScrollGroupChat_1";
        // The side list covers x 71 to 100.2 (71 + 29.2) and overlaps ChatSideBox, which runs from
        // 71.4 to 100.14.
        ChatSideScrollGroup.Rect=new Rect(71f,0f,29.2f,77.8f);
        ChatSideScrollGroup.LayoutMode=ElementBase.ElementLayoutMode.Relative;
        ChatSideScrollGroup.Text="ScrollGroupChat";
        ChatSideScrollGroup.Color=new Color(1f,1f,1f,1f);
        ChatSideScrollGroup.ParentRect=new Rect(484f,301.5f,698f,349f);
        ChatSideScrollGroup.HorizontalStyle=StyleSkinManager.GetStyle("horizontalscrollbar",ChatSideScrollGroup.HorizontalStyle);
        ChatSideScrollGroup.VerticalStyle=StyleSkinManager.GetStyle("verticalscrollbar",ChatSideScrollGroup.VerticalStyle);
        ChatSideScrollGroup.HandleClick=false;
        ChatSideScrollGroup.Rotation=0f;
        AddElement(element:ChatSideScrollGroup);
        ChatSideButton=new ButtonColored(canvas:this);
        ChatSideButton.ElementName="ButtonColored_1";
        // The side button sits under the side box at x 78.95 to 94.95. It has the same 16 by 15
        // size, colour, borders and click sound as the send button.
        ChatSideButton.Rect=new Rect(78.95415f,80.24355f,16f,15f);
        ChatSideButton.LayoutMode=ElementBase.ElementLayoutMode.Relative;
        ChatSideButton.Text="ButtonColored";
        ChatSideButton.Color=new Color(1f,0f,0f,1f);
        ChatSideButton.ParentRect=new Rect(484f,301.5f,698f,349f);
        ChatSideButton.HandleClick=false;
        ChatSideButton.LabelStyle=StyleSkinManager.GetStyle("label",ChatSideButton.LabelStyle);
        ChatSideButton.AudioClipName="ui_click";
        ChatSideButton.EColor=PlayerAttribute.red;
        ChatSideButton.BorderLeft=30;
        ChatSideButton.BorderRight=30;
        ChatSideButton.BorderTop=22;
        ChatSideButton.BorderBottom=22;
        ChatSideButton.TextColor=new Color(1f,1f,1f,1f);
        ChatSideButton.Alignment=TextAnchor.MiddleCenter;
        ChatSideButton.Rotation=0f;
        AddElement(element:ChatSideButton);
    }
}
