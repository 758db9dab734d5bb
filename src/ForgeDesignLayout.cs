/*
 * Builds the fixed layout of the forge screen on an 800 by 480 design canvas: a background element
 * showing the "forge" texture, a template rectangle and one centred label set to the
 * LBL_COMING_SOON text id. The constructor runs Init, so every public element field is set and
 * added to the canvas as soon as the object exists.
 */
using IxtaFen;
using UnityEngine;

public class ForgeDesignLayout : IxtaFen.Canvas
{
	public DrawTextureAnimBgPlaneElement DrawTextureAnimBg;

	public DesignRect DesignRectTemplate;

	public Label Label;

	public ForgeDesignLayout()
	{
		Init();
	}

	public void Init()
	{
		// The same 800 by 480 rect is given to each element as ParentRect, against which their
		// Relative rects are laid out.
		Rect = new Rect(0f, 0f, 800f, 480f);
		CanvasName = "Forge";

		DrawTextureAnimBg = new DrawTextureAnimBgPlaneElement(this);
		DrawTextureAnimBg.ElementName = "DrawTextureAnimBg";
		DrawTextureAnimBg.Rect = new Rect(0f, 0f, 100f, 100f);
		DrawTextureAnimBg.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		DrawTextureAnimBg.Text = "DrawTextureAnimBg";
		DrawTextureAnimBg.Color = new Color(1f, 1f, 1f, 1f);
		DrawTextureAnimBg.ScaleMode = ScaleMode.ScaleToFit;
		DrawTextureAnimBg.Rotation = 0f;
		DrawTextureAnimBg.TextureName = "forge";
		DrawTextureAnimBg.ParentRect = new Rect(0f, 0f, 800f, 480f);
		DrawTextureAnimBg.HandleClick = false;
		AddElement(DrawTextureAnimBg);

		DesignRectTemplate = new DesignRect(this);
		DesignRectTemplate.ElementName = "DesignRectTemplate";
		DesignRectTemplate.Rect = new Rect(0f, 0f, 9.09091f, 8.57143f);
		DesignRectTemplate.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		DesignRectTemplate.HandleClick = false;
		AddElement(DesignRectTemplate);

		Label = new Label(this);
		Label.ElementName = "Label";
		Label.Rect = new Rect(30f, 44f, 40f, 12f);
		Label.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		Label.Text = string.Empty;
		Label.Color = new Color(1f, 1f, 1f, 1f);
		Label.TextColor = new Color(1f, 1f, 1f, 1f);
		Label.Alignment = TextAnchor.MiddleCenter;
		Label.Rotation = 0f;
		Label.Style = StyleSkinManager.GetStyle("label", Label.Style);
		Label.LocaleID = ClientTextId.LBL_COMING_SOON;
		Label.ParentRect = new Rect(0f, 0f, 800f, 480f);
		// Only the label takes clicks; the background and the template are added with HandleClick
		// false.
		Label.HandleClick = true;
		AddElement(Label);

	}
}
