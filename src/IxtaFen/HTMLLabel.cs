/*
 * Renders a label from a markup string by splitting it into styled text and icon runs that are
 * drawn side by side. Setting HtmlText or recalculating the element rect first swaps [loc:N] tags
 * for localized text. It then parses ';'-separated "font=" and "text=" sections into LabelPart
 * runs, requesting fonts and icons from ResourceLoader. Load callbacks patch the runs and lower a
 * pending counter, and positions are laid out only once that counter reaches zero. Draw paints the
 * runs only after a layout pass has set the recalculated flag.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace IxtaFen
{
	[ElementAttribute]
	public class HTMLLabel : ElementBase
	{
		private string elementName = "HTMLLabel";
		private Color color = Color.white;
		private TextAnchor anchor = TextAnchor.MiddleCenter;
		private string htmlText = string.Empty;
		/// <summary>
		/// Base style for every run, with 3-pixel top and bottom margins; each run gets its own
		/// clone, so later edits here reach only runs cloned afterwards.
		/// </summary>
		private GUIStyle defaulStyle;
		private List<LabelPart> labels;
		/// <summary>
		/// Number of outstanding loads plus one while parsing; RecalculateLabelPositions does
		/// nothing while it is above zero.
		/// </summary>
		private int loadingAssetBundlesCount;
		/// <summary>
		/// Gates drawing in Draw; set only at the end of a completed layout pass.
		/// </summary>
		private bool recalculated;

		public HTMLLabel(): base()
		{
			this.labels = new List<LabelPart>();
			this.defaulStyle = StyleFactory.CloneStyle(StyleFactory.GetStyle("label", null));
			this.defaulStyle.margin.top = 3;
			this.defaulStyle.margin.bottom = 3;
		}

		public HTMLLabel(Canvas parentCanvas): this()
		{
			this.ParentCanvas = parentCanvas;
		}

		public HTMLLabel(HTMLLabel original): base(original)
		{
			this.labels = new List<LabelPart>();
			this.defaulStyle = StyleFactory.CloneStyle(StyleFactory.GetStyle("label", null));
			this.defaulStyle.margin.top = 3;
			this.defaulStyle.margin.bottom = 3;
			// Going through the property setter runs the full parse for the copy.
			this.HtmlText = original.HtmlText;
		}

		public override string ElementName {
			get {
				return elementName;
			}
			set {
				elementName = value;
			}
		}

		public void Recalc()
		{
			// Draw then paints nothing until the next layout pass completes, for example via
			// DoCalculateElementRect.
			this.recalculated = false;
		}
		public string HtmlText
		{
			get
			{
				return htmlText;
			}
			set
			{
				if(htmlText != value)
				{
					htmlText = value;
					// Clearing the flag stops Draw from painting the old runs while new loads are
					// pending.
					this.recalculated = false;
					ProccessTextTags();
				}
			}
		}

		public override string ElementType
		{
			get
			{
				return "HTMLLabel";
			}
		}

		protected override void DoCalculateElementRect()
		{
			ProccessTextTags();
		}

		private Color GetColorFromString(string colorString)
		{
			if(colorString.Contains("#"))
			{
				//Html Format color
				string hexVals="0123456789abcdef"; 
				// Only the first six hex digits are read, plus two alpha digits when exactly eight
				// remain; e.g. "#ff8000" gives r=15*16+15=255 (1.0), g=8*16+0=128 (about 0.502)
				// and b=0.
				string lc = colorString.Replace("#",string.Empty).Replace(":",string.Empty).Trim().ToLower();
				int r1 = hexVals.IndexOf(lc[0]);
				int r2 = hexVals.IndexOf(lc[1]);
				int g1 = hexVals.IndexOf(lc[2]);
				int g2 = hexVals.IndexOf(lc[3]);
				int b1 = hexVals.IndexOf(lc[4]);
				int b2 = hexVals.IndexOf(lc[5]);
				int a1 = 16;
				int a2 = 16;
				
				
				if(lc.Length == 8)
				{
					a1 = hexVals.IndexOf(lc[6]);
					a2 = hexVals.IndexOf(lc[7]);
				}
				
				Color newColor = new Color(((float)r1*16+r2)/255f, ((float)g1*16+g2)/255f, ((float)b1*16+b2)/255f, ((float)a1*16+a2)/255f);
				return newColor;
			}
			else
			{
				//Named color
				ChatColors color = (ChatColors)Enum.Parse(typeof(ChatColors), colorString.Trim(), true);
				
				return (ColorPalette.GetColor(color));
			}
		}

		private void ParseLocale()
		{
			//On Editor Mode do nothing
			if(EditorMode)
				return;
			
			string newKey = htmlText;
			// The loop repeats because each pass replaces every copy of one tag; a tag whose id is
			// not an integer is replaced with an empty string.
			while(newKey.IndexOf("[loc") > 0)
			{
				int pos1 = newKey.IndexOf("[loc");
				int pos2 = newKey.IndexOf("]", pos1);
				string sourceStr = string.Empty;
				string destinationStr = string.Empty;
				sourceStr = newKey.Substring(pos1, pos2 - pos1 + 1);
				string str = sourceStr.Replace("[", string.Empty).Replace("]", string.Empty);
				string[] parts = str.Split(':');
				if(parts.Length == 2)
				{
					int localeId = 0;
					if(int.TryParse(parts[1].ToString(), out localeId))
					{
						destinationStr = Locale.GetText(localeId);
					}
				}
				
				newKey = newKey.Replace(sourceStr, destinationStr);
			}
			
			// The localized text overwrites the stored markup, so HtmlText afterwards returns the
			// substituted text.
			htmlText = newKey;
		}

		private void ProccessTextTags()
		{
			ParseLocale();
			
			// This extra count keeps callbacks that run during the loop from laying out a
			// half-built list; the matching decrement comes after the loop.
			loadingAssetBundlesCount ++;
			string[] tagSections = htmlText.Split(';');
			
			labels = new List<LabelPart>();
			foreach(string tagSection in tagSections)
			{
				//font or style
				if(tagSection.StartsWith("font"))
				{
					string[] contentParts = tagSection.Split('=');
					LoadRequest abParams = new LoadRequest(FontLoadedCallback, defaulStyle);
					// The font goes onto the shared base style and adds nothing to the pending
					// counter, so only runs cloned after its callback carry it.
					Font myFont = (Font)ResourceLoader.Load(contentParts[1], abParams);
				}
				LabelPart label = new LabelPart();
				label.Style = StyleFactory.CloneStyle(defaulStyle);
				
				//Content Text
				if(tagSection.StartsWith("text"))
				{
					string[] texts = tagSection.Split('=');
					string content = texts[1].ToString();
					// Splitting on both brackets turns "[c:#ff0000]Hi[i:coin]" into "",
					// "c:#ff0000", "Hi", "i:coin" and "", giving a red "Hi" run followed by an
					// icon run.
					string[] partsStr = content.Split(new char[]{'[', ']'});
					foreach(string part in partsStr)
					{
						var str = part;
						if(str.Trim() == string.Empty)
							continue;
						
						//color
						if(str.StartsWith("c:"))
						{
							str = str.Remove(0,2);
							Color newColor = GetColorFromString(str);
							
							// Color and font tokens change only the current run; it is added to
							// the list when the next plain text or icon token closes it.
							label.Style.normal.textColor = newColor;
						}
						//icon
						else if(str.StartsWith("i:"))
						{
							str = str.Remove(0,2);
							loadingAssetBundlesCount ++;
							LoadRequest abParams = new LoadRequest(IconLoadedCallback, label);
							Texture2D iconTexture = (Texture2D)ResourceLoader.Load(str, abParams);
							// An icon always becomes its own run, so a color set just before it is
							// lost when the callback replaces its style.
							labels.Add(label);
							label = new LabelPart();
							label.Style = StyleFactory.CloneStyle(defaulStyle);
						}
						//font
						else if(str.StartsWith("f:"))
						{
							str = str.Remove(0,2);
							loadingAssetBundlesCount ++;
							LoadRequest abParams = new LoadRequest(FontLoadedCallback2, label);
							Font myFont = (Font)ResourceLoader.Load(str, abParams);
						}
						else
						{
							label.Content.text = str;
							labels.Add(label);
							label = new LabelPart();
							label.Style = StyleFactory.CloneStyle(defaulStyle);
						}
					}
				}
			}
			
			loadingAssetBundlesCount --;
			RecalculateLabelPositions();
		}

		private void IconLoadedCallback(UnityEngine.Object assign, LoadRequest abParams)
		{
			LabelPart label = (LabelPart) abParams.m_Params;
			label.Content.image = (Texture2D) assign;
			label.Style = StyleFactory.CloneStyle(defaulStyle);
			// Both sides use the height of "W" plus 4, so the icon box is square and matches the
			// line height.
			label.Style.fixedWidth = label.Style.CalcSize(new GUIContent("W")).y + 4;
			label.Style.fixedHeight = label.Style.CalcSize(new GUIContent("W")).y + 4;
			label.Style.imagePosition = ImagePosition.ImageOnly;
			label.Style.alignment = TextAnchor.MiddleCenter;
			
			loadingAssetBundlesCount --;			
			RecalculateLabelPositions();
		}

		private void FontLoadedCallback2(UnityEngine.Object assign, LoadRequest abParams)
		{
			LabelPart label = (LabelPart) abParams.m_Params;
			label.Style.font = (Font) assign;
			// Every callback that decrements the counter also retries layout, so the last load to
			// finish triggers the real pass.
			loadingAssetBundlesCount --;
			RecalculateLabelPositions();
		}


		private void FontLoadedCallback(UnityEngine.Object assign, LoadRequest abParams)
		{
			GUIStyle myStyle = (GUIStyle)abParams.m_Params;
			myStyle.font = (Font) assign;
		}

		private void RecalculateLabelPositions ()
		{
			if(loadingAssetBundlesCount > 0)
			{
				return;
			}
			
			float minX = this.ScreenRect.x;
			float maxX = this.ScreenRect.x;
			float startX = this.ScreenRect.x;
			float posY = this.ScreenRect.y;
			foreach(LabelPart labelVar in labels)
			{
				Vector2 size = labelVar.Style.CalcSize(labelVar.Content);
				if(labelVar.Content.image)
				{
					labelVar.Bounds = new Rect(startX, posY + (this.ScreenRect.height * 0.5f - labelVar.Style.fixedHeight * 0.5f), size.x, this.ScreenRect.height);
				}
				else
				{
					labelVar.Bounds = new Rect(startX, posY, size.x, this.ScreenRect.height);
				}
				// Runs are separated by half the width of "i" in that run's style.
				startX = startX + size.x + labelVar.Style.CalcSize(new GUIContent("i")).x * 0.5f;
				maxX = labelVar.Bounds.xMax;
			}
			
			// Half the unused width shifts every run so the row is centred; e.g. a width of 200
			// with runs spanning 120 moves each run right by 40.
			float calcScreenRectHalf = (this.ScreenRect.width - (maxX - minX)) * 0.5f;

			foreach(LabelPart labelVar in labels)
			{
				labelVar.Bounds.x += calcScreenRectHalf;
			}
			this.recalculated = true;
		}

		public override void Draw()
		{
			if(!IsVisible)
			{
				DrawPreproccess();
				DrawFinalize();
				return;
			}
			
			DrawPreproccess(true, true);
			
			// Painting happens only in Repaint events, and only after a completed layout, so stale
			// or partly loaded runs are never drawn.
			if(Event.current.type == EventType.Repaint && recalculated)
			{
				int index = 0;
				foreach(LabelPart labelVar in labels)
				{
					// The run index is passed as the control id.
					labelVar.Style.Draw(labelVar.Bounds, labelVar.Content, index);
					index ++;
				}
			}
			
			DrawFinalize();
		}
		
		public override ElementBase GetNewInstance ()
		{
			return new HTMLLabel ();
		}

		public override ElementBase Copy ()
		{
			return new HTMLLabel (this);
		}
		
		public override void Delete ()
		{
			base.Delete ();
		}

		/// <summary>
		/// One drawn run: its text or icon, the style cloned for it, and the rectangle set by
		/// layout.
		/// </summary>
		private class LabelPart
		{
			internal Rect Bounds;
			internal GUIStyle Style;
			internal GUIContent Content;

			public LabelPart()
			{
				this.Content = new GUIContent();
			}
		}
	}
}
