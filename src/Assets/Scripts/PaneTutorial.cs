/// <summary>
/// Shows one tutorial step as an HTML balloon with a side image and a close button, and raises
/// Closed when that button is clicked. ShowTutorial fills a markup template with localized text,
/// starts loading the step's texture and positions the pane. SetContent hands the markup to the
/// HTML element and marks "ContentTutor" as loading. When that element reports a recalculation, the
/// balloon tag is located to place the close button and image, and the loading flag is cleared.
/// Draw shows those decorations only after several Layout events have passed since the measurement.
/// </summary>
internal class PaneTutorial : IxtaFen.ElementBase
{
	private ElementTutorial tutorial;

	private UnityEngine.Texture2D texture;

	private IxtaFen.HTMLContent htmlContent;

	private UnityEngine.GUIStyle closeButtonStyle;

	private UnityEngine.Rect closeButtonRect;

	private UnityEngine.Rect imageRect;

	private TBaseAction action;

	internal System.EventHandler Closed;

	private bool revertImage;

	private bool contentMeasured;

	private bool showDecorations;

	private int layoutFrameCount;

	/// <summary>
	/// The "text=" attribute is filled in by ShowTutorial, and the style name here is the one
	/// RecalcContent looks for to find the balloon.
	/// </summary>
	private string contentTemplate = "<v style = BoxTutorialBaloon;>\r\n                        <c>\r\n                        <f>\r\n                        <t color=#000000ff;text=;>\r\n                        <f>\r\n                        </v>";

	public PaneTutorial()
	{
		if (World.UseDebugLog)
		{
			UnityEngine.Debug.LogError("PaneTutorial PaneTutorial PaneTutorial PaneTutorial");
		}
		World.Instance.GameStateHolder.SetLoading("ContentTutor", false);
		closeButtonStyle = StyleSkinManager.GetStyle("ButtonCloseTutorial", closeButtonStyle);
		htmlContent = new IxtaFen.HTMLContent();
		htmlContent.HandleClick = false;
		htmlContent.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative;
		HandleClick = false;
		htmlContent.OnRecalcContent = HandleRecalcContent;
		ElementName = "PaneTutorial";
	}

	/// <summary>
	/// Shares the source's HTML element and style and routes recalculation to the source's handler,
	/// so the copy gets no texture or tutorial state of its own.
	/// </summary>
	public PaneTutorial(PaneTutorial pn)
	{
		World.Instance.GameStateHolder.SetLoading("ContentTutor", false);
		htmlContent = pn.htmlContent;
		closeButtonStyle = pn.closeButtonStyle;
		htmlContent.OnRecalcContent = pn.HandleRecalcContent;
		ElementName = pn.ElementName;
	}

	/// <summary>
	/// The setter keeps the HTML element's rect equal to the pane's rect.
	/// </summary>
	public override UnityEngine.Rect Rect
	{
		get
		{
			return _rect;
		}
		set
		{
			base.Rect = value;
			htmlContent.Rect = value;
		}
	}

	public override void Delete()
	{
		if (World.Instance != null && World.Instance.GameStateHolder != null)
		{
			World.Instance.GameStateHolder.SetLoading("ContentTutor", false);
		}
	}

	internal void ShowTutorial(ElementTutorial et, TBaseAction _action)
	{
		action = _action;
		tutorial = et;
		revertImage = et.m_RevertImage;
		// For ScrollMerchantTutorialAction, each word of the helper's name gets its own blue
		// colour tag and a trailing space before replacing "&item". For example, "Iron Sword"
		// becomes "[c:#0000ffff]Iron [c:#0000ffff]Sword ".
		string str = contentTemplate.Replace("text=", "text= " + Locale.GetText(et.m_LocaleID));
		if (_action is ScrollMerchantTutorialAction merchantAction)
		{
			string[] array = merchantAction.tutorialHelper.GetName().Split(new char[1] { ' ' });
			string text = string.Empty;
			for (int i = 0; i < array.Length; i++)
			{
				text = text + "[c:#0000ffff]" + array[i] + " ";
			}
			str = str.Replace("&item", text);
		}
		SetContent(str);
		// A texture is requested only when none is loaded or the loaded one has a different name.
		// Until OnTextureLoaded runs, the old texture stays in use.
		if (texture != null)
		{
			if (texture.name != et.m_TextureName)
			{
				ResourceCallback wd = new ResourceCallback(new LoadCallback(OnTextureLoaded), null);
				ResourceCache.Load(et.m_TextureName, wd, true);
			}
		}
		else
		{
			ResourceCallback wd2 = new ResourceCallback(new LoadCallback(OnTextureLoaded), null);
			ResourceCache.Load(et.m_TextureName, wd2, true);
		}
		// A named design element supplies the rect directly. Otherwise m_WndPosPrcnt is used, made
		// 5 units taller when the locale ID is 943.
		Rect = (et.m_DesignRectName != string.Empty) ? World.GetCurrentScreen().GetScreenCanvas().FindElement(et.m_DesignRectName).Rect : ((et.m_LocaleID != 943) ? et.m_WndPosPrcnt : new UnityEngine.Rect(et.m_WndPosPrcnt.x, et.m_WndPosPrcnt.y, et.m_WndPosPrcnt.width, et.m_WndPosPrcnt.height + 5f));
	}

	private void UpdateImageRect(UnityEngine.Rect rc)
	{
		if (!(texture == null))
		{
			// The width is negated, so the rect covers the same span left of the balloon as the
			// other branch, with its x extent reversed.
			if (revertImage)
			{
				imageRect.x = htmlContent.ScreenRect.x + rc.x;
				switch (tutorial.m_align)
				{
				case Alignment.top:
					imageRect.y = ScreenRect.y;
					break;
				// Middle centres the image on the balloon tag's height. For example, with tag
				// height 200, texture height 100 and scale 1, y is ScreenRect.y + 50.
				case Alignment.middle:
					imageRect.y = ScreenRect.y + (rc.height * World.ScaleCoeff.y - texture.height * World.ScaleCoeff.y) / 2f;
					break;
				case Alignment.bottom:
					imageRect.y = ScreenRect.y + (ScreenRect.height * World.ScaleCoeff.y - texture.height * World.ScaleCoeff.y);
					break;
				}
				imageRect.width = -texture.width * World.ScaleCoeff.x;
				imageRect.height = texture.height * World.ScaleCoeff.y;
			}
			else
			{
				imageRect.x = htmlContent.ScreenRect.x + rc.x - texture.width * World.ScaleCoeff.x;
				imageRect.width = texture.width * World.ScaleCoeff.x;
				imageRect.height = texture.height * World.ScaleCoeff.y;
				switch (tutorial.m_align)
				{
				case Alignment.top:
					imageRect.y = ScreenRect.y;
					break;
				case Alignment.middle:
					imageRect.y = ScreenRect.y + (rc.height * World.ScaleCoeff.y - imageRect.height) / 2f;
					break;
				case Alignment.bottom:
					imageRect.y = ScreenRect.y + (ScreenRect.height * World.ScaleCoeff.y - imageRect.height);
					break;
				}
			}
		}
	}

	private void OnTextureLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		texture = null;
		texture = (UnityEngine.Texture2D)assign;
	}

	private void RecalcContent()
	{
		if (World.UseDebugLog)
		{
			UnityEngine.Debug.LogError("RecalcContent RecalcContent RecalcContent RecalcContent");
		}
		// The rect is zeroed first, so if no balloon tag is found the button has no area and
		// contentMeasured stays false.
		closeButtonRect.x = 0f;
		closeButtonRect.y = 0f;
		closeButtonRect.width = 0f;
		closeButtonRect.height = 0f;
		if (closeButtonStyle == null)
		{
			return;
		}
		System.Collections.Generic.List<IxtaFen.MarkupTag> tegList = htmlContent.GetTegList();
		if (tegList == null)
		{
			return;
		}
		for (int i = 0; i < tegList.Count; i++)
		{
			if (tegList[i].Style != null && tegList[i].Style.name == "BoxTutorialBaloon")
			{
				UnityEngine.Rect screenRect = htmlContent.ScreenRect;
				closeButtonRect.width = closeButtonStyle.normal.background.width * World.ScaleCoeff.x;
				closeButtonRect.height = closeButtonStyle.normal.background.height * World.ScaleCoeff.y;
				// The button's right edge lines up with the balloon's right edge, and the button
				// straddles the balloon's top edge by half its height. For example, a balloon at x
				// 10 with width 300 and a 40-wide button gives x = screen x + 270.
				closeButtonRect.x = screenRect.x + tegList[i]._rect.x + tegList[i]._rect.width - closeButtonRect.width;
				closeButtonRect.y = screenRect.y + tegList[i]._rect.y - closeButtonRect.height / 2f;
				UpdateImageRect(tegList[i]._rect);
				contentMeasured = true;
				layoutFrameCount = 0;
				break;
			}
		}
	}

	public void SetContent(string str)
	{
		if (str == null)
		{
			str = string.Empty;
		}
		// The loading flag set here is cleared in HandleRecalcContent once the new markup has been
		// measured.
		World.Instance.GameStateHolder.SetLoading("ContentTutor", true);
		showDecorations = false;
		layoutFrameCount = 0;
		contentMeasured = false;
		htmlContent.HtmlText = str;
	}

	private void HandleRecalcContent(object sender, IxtaFen.ElementEventArgs e)
	{
		RecalcContent();
		World.Instance.GameStateHolder.SetLoading("ContentTutor", false);
	}

	public override void Draw()
	{
		if (!IsVisible)
		{
			DrawPreproccess();
			DrawFinalize();
			return;
		}
		DrawPreproccess(true, true);
		if (eventLock && UnityEngine.Event.current.type != UnityEngine.EventType.Repaint)
		{
			return;
		}
		if (UnityEngine.Event.current.type == UnityEngine.EventType.Layout)
		{
			// After a measurement the count runs from 0 to 6 over six Layout events, and the
			// seventh Layout turns decorations on. Later Layouts keep cycling the count but never
			// turn them off; only a new SetContent does.
			if (contentMeasured)
			{
				if (layoutFrameCount > 5)
				{
					layoutFrameCount = 0;
					showDecorations = true;
				}
				else
				{
					layoutFrameCount++;
				}
			}
			else
			{
				showDecorations = false;
			}
		}
		if (UnityEngine.Event.current.type == UnityEngine.EventType.Repaint && showDecorations && texture != null)
		{
			UnityEngine.GUI.DrawTexture(imageRect, texture);
		}
		htmlContent.Draw();
		// The button is only created while decorations show, so it cannot be clicked before the
		// balloon is placed.
		if (showDecorations && UnityEngine.GUI.Button(closeButtonRect, string.Empty, closeButtonStyle) && Closed != null)
		{
			Closed(this, null);
		}
		DrawFinalize();
	}

	public override string ElementType => "PaneTutorial";

	public override IxtaFen.ElementBase GetNewInstance()
	{
		return new PaneTutorial();
	}

	public override IxtaFen.ElementBase Copy()
	{
		return new PaneTutorial(this);
	}
}
