/*
 * Builds a fixed 800 by 480 canvas named ShroomsMine when it is constructed. It adds four elements
 * in this order: a background texture, a small design rectangle and two animation layers. Each
 * element is fully configured before it is registered with AddElement.
 */
using IxtaFen;
using UnityEngine;

//------------------------------------------------------------------------------------------------
public class ShroomsMineCanvas : Canvas
{
	//------------------------
	// Graphics Elements 
	//------------------------
	public DrawTextureAnimBgPlaneElement DrawTextureAnimBg;
	public DesignRect DesignRectTemplate;
	public AnimationsGUI AnimationsGUI;
	public AnimationsGUI SecondAnimationsGUI;
	
	public ShroomsMineCanvas ()
	{
		// Init runs from the constructor, so every new instance has its elements set up before any
		// caller uses it.
		Init ();
	}
		
	//--------------------------------
	//  Init Methods
	//--------------------------------
	public void Init ()
	{
		#region Element Creation


		Rect = new   Rect (0f, 0f, 800f, 480f);
		CanvasName = "ShroomsMine";
		
		DrawTextureAnimBg = new   DrawTextureAnimBgPlaneElement (this);
		DrawTextureAnimBg.ElementName  = "DrawTextureAnimBg";
		DrawTextureAnimBg.Rect  = new   Rect (0f, 0f, 100f, 100f);
		DrawTextureAnimBg.LayoutMode  =   ElementBase.ElementLayoutMode.Relative;
		DrawTextureAnimBg.Text  = "DrawTextureAnimBg";
		DrawTextureAnimBg.Color  = new   Color (1f, 1f, 1f, 1f);
		DrawTextureAnimBg.ParentRect  = new   Rect (425f, 199.5f, 800f, 480f);
		DrawTextureAnimBg.TextureName  = "shrooms_mining";
		// Unity's ScaleToFit keeps the texture's aspect ratio while fitting it inside the element
		// rect.
		DrawTextureAnimBg.ScaleMode  =   ScaleMode.ScaleToFit;
		DrawTextureAnimBg.Rotation  = 0f;
		DrawTextureAnimBg.HandleClick  = false;
		AddElement(DrawTextureAnimBg);
		
		DesignRectTemplate = new   DesignRect (this);
		DesignRectTemplate.ElementName  = "DesignRectTemplate";
		DesignRectTemplate.Rect  = new   Rect (0f, 0f, 9.090909f, 8.571428f);
		DesignRectTemplate.LayoutMode  =   ElementBase.ElementLayoutMode.Relative;
		DesignRectTemplate.HandleClick  = false;
		AddElement(DesignRectTemplate);
		
		AnimationsGUI = new   AnimationsGUI (this);
		AnimationsGUI.ElementName  = "AnimationsGUI";
		AnimationsGUI.Rect  = new   Rect (0f, 0f, 100f, 100f);
		AnimationsGUI.LayoutMode  =   ElementBase.ElementLayoutMode.Relative;
		AnimationsGUI.Text  = "AnimationsGUI";
		AnimationsGUI.Color  = new   Color (1f, 1f, 1f, 1f);
		AnimationsGUI.ParentRect  = new   Rect (425f, 199.5f, 800f, 480f);
		AnimationsGUI.Rotation  = 0f;
		// The lookup receives the element's current style along with the box style name.
		AnimationsGUI.Style  = StyleSkinManager.GetStyle("box", AnimationsGUI.Style );
		AnimationsGUI.HandleClick  = false;
		AddElement(AnimationsGUI);
		
		SecondAnimationsGUI = new   AnimationsGUI (this);
		// The element name differs from the first layer's, but the Text value is the same.
		SecondAnimationsGUI.ElementName  = "AnimationsGUI_1";
		SecondAnimationsGUI.Rect  = new   Rect (0f, 0f, 100f, 100f);
		SecondAnimationsGUI.LayoutMode  =   ElementBase.ElementLayoutMode.Relative;
		SecondAnimationsGUI.Text  = "AnimationsGUI";
		SecondAnimationsGUI.Color  = new   Color (1f, 1f, 1f, 1f);
		SecondAnimationsGUI.ParentRect  = new   Rect (425f, 199.5f, 800f, 480f);
		SecondAnimationsGUI.Rotation  = 0f;
		SecondAnimationsGUI.Style  = StyleSkinManager.GetStyle("box", SecondAnimationsGUI.Style );
		SecondAnimationsGUI.HandleClick  = false;
		AddElement(SecondAnimationsGUI);

		#endregion
	}
} // class ShroomsMineCanvas
