/*
 * Builds a 360×350 pet panel canvas with four elements: a placeholder texture, a red merchant
 * button and two labels whose text comes from LocaleID values. The button and CanBuyLabel start
 * hidden. The constructor runs Init, which configures each element and registers it with
 * AddElement. The texture and fonts come from ResourceCache.Load, each with its own callback, and
 * all four elements share a ParentRect whose size equals the canvas Rect.
 */
using UnityEngine;
using eTopLeftPoint = IxtaFen.Canvas.ePositionPoint;

public partial class PetStatsCanvas : IxtaFen.Canvas
{
	public IxtaFen.DrawTexture DrawTexture;
	public IxtaFen.ButtonColored ButtonColored_ToMerchant;
	public IxtaFen.Label Label;
	public IxtaFen.Label CanBuyLabel;

	public PetStatsCanvas ()
	{
		Init();
	}

	public void Init()
	{
		Rect = new Rect(0,0,360,350);
		CanvasName = "PetStats";

		DrawTexture = new IxtaFen.DrawTexture(this);
		DrawTexture.ElementName = "DrawTexture";
		DrawTexture.Rect = new Rect(37.29885f, 5.487802f, 23.88889f, 29.71428f);
		DrawTexture.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative;
		DrawTexture.Text = "DrawTexture";
		DrawTexture.Color = new Color(1,1,1,1);
		DrawTexture.ParentRect = new Rect(645f, 264.5f, 360, 350);
		// OnNoPetTextureLoaded is the load callback. The return of Load is cast to Texture2D,
		// which throws for any other non-null type.
		ResourceCallback noPetTextureCallback = new ResourceCallback(new LoadCallback(OnNoPetTextureLoaded), null);
			DrawTexture.Texture = (Texture2D)ResourceCache.Load("ib_no_pet", noPetTextureCallback);
			DrawTexture.ScaleMode = ScaleMode.ScaleToFit;
			DrawTexture.Rotation = 0;
			DrawTexture.HandleClick = false;
		AddElement(DrawTexture);

		ButtonColored_ToMerchant = new IxtaFen.ButtonColored(this);
		ButtonColored_ToMerchant.ElementName = "ButtonColored_ToMerchant";
		ButtonColored_ToMerchant.Rect = new Rect(28.4818f, 61.74564f, 44.59996f, 15.5f);
		ButtonColored_ToMerchant.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative;
		ButtonColored_ToMerchant.Text = string.Empty;
		ButtonColored_ToMerchant.Color = new Color(1,0,0,1);
		ButtonColored_ToMerchant.ParentRect = new Rect(645f, 264.5f, 360, 350);
			ButtonColored_ToMerchant.HandleClick = false;
			ButtonColored_ToMerchant.LabelStyle = StyleSkinManager.GetStyle("label",ButtonColored_ToMerchant.LabelStyle);
			ButtonColored_ToMerchant.AudioClipName = "ui_click";
			ButtonColored_ToMerchant.EColor = PlayerAttribute.red;
			// Borders are set in pairs, 50 on left and right and 20 on top and bottom, so they
			// match on each axis.
			ButtonColored_ToMerchant.BorderLeft = 50;
			ButtonColored_ToMerchant.BorderRight = 50;
			ButtonColored_ToMerchant.BorderTop = 20;
			ButtonColored_ToMerchant.BorderBottom = 20;
			ButtonColored_ToMerchant.TextColor = new Color(1,1,1,1);
			ButtonColored_ToMerchant.Alignment = TextAnchor.MiddleCenter;
			// Init never makes this button visible, so it stays hidden until other code sets
			// IsVisible.
			ButtonColored_ToMerchant.IsVisible = false;
			ButtonColored_ToMerchant.LocaleID = ClientTextId.BTN_MERCHANT;
			ButtonColored_ToMerchant.Rotation = 0;
		AddElement(ButtonColored_ToMerchant);

		Label = new IxtaFen.Label(this);
		Label.ElementName = "Label";
		Label.Rect = new Rect(17.22222f, 37, 67.40001f, 8.5f);
		Label.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative;
		Label.Text = string.Empty;
		Label.Color = new Color(1,1,1,1);
		Label.ParentRect = new Rect(645f, 264.5f, 360, 350);
		// Both labels load the same font name, each with its own callback, OnNoPetLabelFontLoaded
		// here and OnCanBuyLabelFontLoaded below. The result is cast to Font.
		ResourceCallback labelFontCallback = new ResourceCallback(new LoadCallback(OnNoPetLabelFontLoaded), null);
			Label.Font = (Font)ResourceCache.Load("font_5", labelFontCallback);
			Label.TextColor = new Color(1,1,1,1);
			Label.Alignment = TextAnchor.MiddleCenter;
			Label.LocaleID = ClientTextId.LBL_NO_PETS;
			Label.Rotation = 0;
			Label.Style = StyleSkinManager.GetStyle("label",Label.Style);
			Label.HandleClick = false;
		AddElement(Label);

		CanBuyLabel = new IxtaFen.Label(this);
		// The ElementName is "Label_1", not the field name, so anything that finds elements by
		// name must use "Label_1".
		CanBuyLabel.ElementName = "Label_1";
		// Stacked under Label: Label spans y 37 to 45.5, this label spans 47.86 to 57.36, and the
		// merchant button starts at 61.75.
		CanBuyLabel.Rect = new Rect(20.55556f, 47.85714f, 60.49996f, 9.5f);
		CanBuyLabel.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative;
		CanBuyLabel.Text = string.Empty;
		CanBuyLabel.Color = new Color(1,1,1,1);
		CanBuyLabel.ParentRect = new Rect(645f, 264.5f, 360, 350);
		ResourceCallback canBuyFontCallback = new ResourceCallback(new LoadCallback(OnCanBuyLabelFontLoaded), null);
			CanBuyLabel.Font = (Font)ResourceCache.Load("font_5", canBuyFontCallback);
			CanBuyLabel.TextColor = new Color(1,1,1,1);
			CanBuyLabel.Alignment = TextAnchor.MiddleCenter;
			CanBuyLabel.IsVisible = false;
			CanBuyLabel.LocaleID = ClientTextId.LBL_CAN_BY;
			CanBuyLabel.Rotation = 0;
			CanBuyLabel.Style = StyleSkinManager.GetStyle("label",CanBuyLabel.Style);
			CanBuyLabel.HandleClick = false;
		AddElement(CanBuyLabel);
	}
}
