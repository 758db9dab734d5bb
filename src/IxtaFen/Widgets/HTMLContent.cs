/*
 * Parses a small tag markup into a tree of MarkupTag nodes, lays the tree out inside the element's
 * rect, and draws it with immediate-mode GUI calls. Setting HtmlText, ParamTable or HTMLElements
 * runs Parse. Parse puts in parameters and locale texts, builds the tree under a vertical root
 * plus a flat tag list, and marks the layout stale. Recalc runs later, from Draw or GetTegList:
 * Measure and LayoutGroup size the groups, and LayoutInline breaks each text into wrapped runs.
 * Draw walks the tree on every GUI event, painting only on Repaint but polling buttons every time,
 * and reports clicks through BtnClikEvent.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

namespace IxtaFen
{
	/// <summary>
	/// Lays out and draws the game's small markup inside its rect.
	/// Groups: &lt;h&gt;..&lt;/h&gt; (side by side), &lt;v&gt;..&lt;/v&gt; (one under another), &lt;s&gt;..&lt;/s&gt; (a scrolled column);
	/// attributes style=, name=, width=N% / height=N% (of the whole content rect), expwidth/expheight=true.
	/// Items: &lt;t font=..;color=#rrggbbaa;text=..&gt; text, &lt;i src=..;width=..%;height=..%;scale=..&gt; picture,
	/// &lt;e eid=N;..&gt; an element handed in through HTMLElements (no width/height: the room left), &lt;b style=..;parametr=..;icon=..;width/height&gt; a button
	/// (a click calls BtnClikEvent with the parametr as sender), &lt;f&gt; flexible space, &lt;p space=N|N%&gt; fixed space,
	/// &lt;l&gt; &lt;c&gt; &lt;r&gt; alignment of the texts that follow.
	/// In texts: [loc:N] text of the locale, [n:] a new line, [pr:N] a space of N, [c:#rrggbbaa|name] colour, [i:icon] / [t:texture] picture, [f:font] font,
	/// [bc:style&amp;p:parametr&amp;t:text] a text button. &amp;key; is replaced from ParamTable (a key "#x" replaces x itself).
	/// Rects of the tags (GetTegList) are relative to the content's screen rect.
	/// </summary>
	[ElementAttribute]
	public class HTMLContent : ElementBase
	{
		/// <summary>
		/// Group 1 is the mark name and group 2 its value up to the first ']', so a value cannot
		/// contain ']'.
		/// </summary>
		private static readonly Regex InlineRegex = new Regex(@"\[(loc|bc|c|i|t|f|n|pr):([^\]]*)\]");
		private string elementName = "HTMLContent";
		/// <summary>
		/// Writing this field directly does not parse; only the HtmlText setter does.
		/// </summary>
		public string _htmlText = string.Empty;
		private Dictionary<string, string> paramTable;
		private Dictionary<int, ElementClickInfo> htmlElements;
		/// <summary>
		/// All tags in written order; each tag's id is its index here.
		/// </summary>
		private List<MarkupTag> tegs = new List<MarkupTag>();
		private MarkupTag root;
		private bool recalc = true;
		/// <summary>
		/// Has a zero origin and the element's screen size. Percent widths and heights are taken
		/// against it, and Draw compares its size to the screen rect to catch resizes.
		/// </summary>
		private Rect laidOut;
		/// <summary>
		/// Parse sets this, so the WhithFade fade-in restarts with every new text.
		/// </summary>
		private float fadeStart;
		private GUIStyle defaultStyle;
		public ClickEventDelegate BtnClikEvent;
		public ClickEventDelegate OnRecalcContent;
		public bool UseAlphaInLayout;
		public bool WhithFade;
		public bool UseGroup;

		public HTMLContent()
		{
			defaultStyle = StyleFactory.GetCloneStyle("label", null);
		}

		public HTMLContent(Canvas canvas) : this()
		{
			ParentCanvas = canvas;
		}

		/// <summary>
		/// The copy shares the parameter and element dictionaries with the original, since these
		/// are references and not copies. HtmlText is set last so that the parse already sees them.
		/// </summary>
		public HTMLContent(HTMLContent original) : base(original)
		{
			defaultStyle = StyleFactory.GetCloneStyle("label", null);
			paramTable = original.paramTable;
			htmlElements = original.htmlElements;
			BtnClikEvent = original.BtnClikEvent;
			HtmlText = original._htmlText;
		}

		public override string ElementName
		{
			get { return elementName; }
			set { elementName = value; }
		}

		public override string ElementType
		{
			get { return "HTMLContent"; }
		}

		/// <summary>The markup; setting it parses it again (tags laid out at the next draw).</summary>
		public string HtmlText
		{
			get { return _htmlText; }
			set
			{
				_htmlText = value ?? string.Empty;
				Parse();
			}
		}

		public Dictionary<string, string> ParamTable
		{
			get { return paramTable; }
			set
			{
				paramTable = value;
				Parse();
			}
		}

		public Dictionary<int, ElementClickInfo> HTMLElements
		{
			get { return htmlElements; }
			set
			{
				htmlElements = value;
				Parse();
			}
		}

		/// <summary>Every tag in the order written, groups included.</summary>
		public List<MarkupTag> GetTegList()
		{
			if (recalc)
				Recalc();
			return tegs;
		}

		/// <summary>
		/// Only flags the layout; the work is done lazily by Recalc at the next draw or GetTegList.
		/// </summary>
		protected override void DoCalculateElementRect()
		{
			recalc = true;
		}

		#region parsing

		private string Substitute(string html)
		{
			// The locale's texts carry &keys of their own: they are put in first; a value may bring a text with
			// more &keys (a few rounds); longer keys first (&prcnt before &prc); a key "m_x" fills "&param_x".
			html = Localize(html);
			if (paramTable != null)
			{
				List<string> keys = new List<string>(paramTable.Keys);
				keys.Sort((a, b) => b.Length.CompareTo(a.Length));
				// At most three passes, stopping early when a pass changes nothing. Each key
				// replaces "&key;" first and then a bare "&key". With key "gold" = "5", both
				// "&gold; coins" and "&gold coins" become "5 coins".
				for (int round = 0; round < 3; round++)
				{
					string before = html;
					foreach (string key in keys)
					{
						string value = paramTable[key];
						// A "#x" key replaces the bare text x wherever it occurs, with no
						// ampersand needed.
						if (key.StartsWith("#"))
							html = html.Replace(key.Substring(1), value);
						else
						{
							html = html.Replace("&" + key + ";", value).Replace("&" + key, value);
							if (key.StartsWith("m_"))
								html = html.Replace("&param_" + key.Substring(2), value);
						}
					}
					html = Localize(html);
					if (html == before)
						break;
				}
			}
			return Localize(html);
		}

		/// <summary>
		/// Only digit-only [loc:N] marks are replaced, and not in EditorMode. Marks left there are
		/// still resolved later by LayoutInline's own "loc" case, which does not check EditorMode.
		/// </summary>
		private string Localize(string html)
		{
			if (!EditorMode)
			{
				html = Regex.Replace(html, @"\[loc:(\d+)\]", m => Locale.GetText(int.Parse(m.Groups[1].Value)));
			}
			return html;
		}

		/// <summary>
		/// Only the bodies between '&lt;' and '&gt;' make tags, and text outside them is dropped. A
		/// '&lt;' with no later '&gt;' ends the parse. Any closing tag pops the innermost open
		/// group whatever its name, and the root is never popped, so extra closers do nothing.
		/// Unknown names make no tag and open no group. For example, "&lt;h&gt;&lt;t
		/// text=A&gt;&lt;/h&gt;&lt;t text=B&gt;" puts A inside the row and B in the root column.
		/// </summary>
		private void Parse()
		{
			tegs = new List<MarkupTag>();
			root = new MarkupTag(null);
			root._tegType = LayoutElement.BeginVertical;
			root.isTag = false;
			Stack<MarkupTag> groups = new Stack<MarkupTag>();
			groups.Push(root);
			string html = Substitute(_htmlText);
			int pos = 0;
			while (pos < html.Length)
			{
				int open = html.IndexOf('<', pos);
				if (open < 0)
					break;
				int close = html.IndexOf('>', open);
				if (close < 0)
					break;
				pos = close + 1;
				string body = html.Substring(open + 1, close - open - 1).Trim();
				int nameEnd = 0;
				while (nameEnd < body.Length && !char.IsWhiteSpace(body[nameEnd]))
					nameEnd++;
				string name = body.Substring(0, nameEnd).ToLower();
				Dictionary<string, string> attrs = ParseAttributes(body.Substring(nameEnd));
				MarkupTag parent = groups.Peek();
				if (name.StartsWith("/"))
				{
					if (groups.Count > 1)
						groups.Pop();
					continue;
				}
				MarkupTag tag = CreateTag(name, attrs);
				if (tag == null)
					continue;
				tag._parentTeg = parent;
				// The id is the tag's index in tegs; ButtonClicked reports it.
				tag.id = tegs.Count;
				parent._tegs.Add(tag);
				tegs.Add(tag);
				if (tag._tegType == LayoutElement.BeginHorizontal || tag._tegType == LayoutElement.BeginVertical || tag._tegType == LayoutElement.BeginScroll)
					groups.Push(tag);
			}
			recalc = true;
			fadeStart = Time.time;
		}

		/// <summary>
		/// text= is handled first because its value may hold ';' or '='. For "text=Hello; icon=x;",
		/// the value stops at "; icon=", which gives text "Hello"; the "; icon=x;" rest is then
		/// split normally. Other parts split on ';', with a lower-cased key and trimmed value.
		/// Parts with no '=' or a leading '=' are skipped, and a repeated key keeps its last value.
		/// </summary>
		private static Dictionary<string, string> ParseAttributes(string text)
		{
			Dictionary<string, string> attrs = new Dictionary<string, string>();
			int textAt = text.IndexOf("text=");
			if (textAt >= 0)
			{
				// The text runs to the end of the tag, or to the next attribute (the help buttons: text=...; icon=...;).
				string value = text.Substring(textAt + 5);
				Match next = Regex.Match(value, @";\s*\w+\s*=");
				string rest = next.Success ? value.Substring(next.Index) : string.Empty;
				if (next.Success)
					value = value.Substring(0, next.Index);
				if (value.EndsWith(";"))
					value = value.Substring(0, value.Length - 1);
				attrs["text"] = value.Trim();
				text = text.Substring(0, textAt) + rest;
			}
			foreach (string part in text.Split(';'))
			{
				int eq = part.IndexOf('=');
				if (eq <= 0)
					continue;
				attrs[part.Substring(0, eq).Trim().ToLower()] = part.Substring(eq + 1).Trim();
			}
			return attrs;
		}

		/// <summary>
		/// Returns null for any name not listed, and Parse then skips the tag. The attributes after
		/// the switch apply to every kind of tag.
		/// </summary>
		private MarkupTag CreateTag(string name, Dictionary<string, string> attrs)
		{
			MarkupTag tag = new MarkupTag(null);
			string value;
			switch (name)
			{
				case "h":
					tag._tegType = LayoutElement.BeginHorizontal;
					break;
				case "v":
					tag._tegType = LayoutElement.BeginVertical;
					break;
				case "s":
					tag._tegType = LayoutElement.BeginScroll;
					tag.scrollInfo = new ScrollState();
					break;
				case "f":
					tag._tegType = LayoutElement.FlexibleSpace;
					break;
				case "p":
					tag._tegType = LayoutElement.Space;
					break;
				case "l":
					tag._tegType = LayoutElement.LeftAligment;
					break;
				case "c":
					tag._tegType = LayoutElement.CenterAligment;
					break;
				case "r":
					tag._tegType = LayoutElement.RightAligment;
					break;
				case "t":
					tag._tegType = LayoutElement.Text;
					// Word wrap is off in the cloned style; wrapping is done by LayoutInline
					// against the laid-out width.
					tag._style = StyleFactory.CloneStyle(defaultStyle);
					tag._style.wordWrap = false;
					if (attrs.TryGetValue("font", out value))
					{
						Font font = ResourceCache.Load(value) as Font;
						if (font != null)
							tag._style.font = font;
					}
					if (attrs.TryGetValue("color", out value))
						tag._style.normal.textColor = ParseColor(value);
					attrs.TryGetValue("text", out tag._text);
					tag._text = tag._text ?? string.Empty;
					break;
				case "i":
					tag._tegType = LayoutElement.Image;
					tag.Scale = ScaleMode.ScaleToFit;
					if (attrs.TryGetValue("scale", out value))
						Enum.TryParse(value, true, out tag.Scale);
					if (attrs.TryGetValue("src", out value))
						LoadImage(tag, value);
					break;
				case "e":
					tag._tegType = LayoutElement.ElementBase;
					if (attrs.TryGetValue("eid", out value))
						int.TryParse(value, out tag.ElementID);
					break;
				case "b":
					tag._tegType = LayoutElement.Button;
					tag.Style = StyleFactory.GetStyle("button", null);
					if (attrs.TryGetValue("parametr", out value))
						tag._returnParametr = value;
					if (attrs.TryGetValue("icon", out value))
						LoadImage(tag, value);
					if (attrs.TryGetValue("text", out value))
						tag._content.text = value;
					break;
				default:
					return null;
			}
			if (attrs.TryGetValue("name", out value))
				tag.name = value;
			if (attrs.TryGetValue("style", out value))
				tag.Style = StyleFactory.GetStyle(value, null);
			if (attrs.TryGetValue("width", out value))
				tag.widthGroup = value;
			if (attrs.TryGetValue("height", out value))
				tag.heightGroup = value;
			// The space amount is kept in _text, where Measure reads it for Space tags as pixels
			// or a percent.
			if (attrs.TryGetValue("space", out value))
				tag._text = value;
			// Presence of the key is the flag; the stored value is null.
			if (attrs.TryGetValue("expwidth", out value) && value.ToLower() == "true")
				tag._params["expwidth"] = null;
			if (attrs.TryGetValue("expheight", out value) && value.ToLower() == "true")
				tag._params["expheight"] = null;
			return tag;
		}

		/// <summary>
		/// The image is whatever Load returns now, which may be null. OnImageLoaded fills it in
		/// later and marks the layout stale, because the image's pixel size feeds Measure.
		/// </summary>
		private void LoadImage(MarkupTag tag, string name)
		{
			tag._content.image = ResourceCache.Load(name, new ResourceCallback(new LoadCallback(OnImageLoaded), tag)) as Texture2D;
		}

		private void OnImageLoaded(UnityEngine.Object assign, ResourceCallback request)
		{
			MarkupTag tag = (MarkupTag)request.m_Params;
			tag._content.image = assign as Texture2D;
			recalc = true;
		}

		/// <summary>"#rrggbb[aa]" or the name of a palette colour.</summary>
		internal static Color ParseColor(string text)
		{
			text = text.Trim();
			if (text.StartsWith("#"))
			{
				string hex = text.Substring(1);
				float r = Convert.ToInt32(hex.Substring(0, 2), 16) / 255f;
				float g = Convert.ToInt32(hex.Substring(2, 2), 16) / 255f;
				float b = Convert.ToInt32(hex.Substring(4, 2), 16) / 255f;
				float a = hex.Length >= 8 ? Convert.ToInt32(hex.Substring(6, 2), 16) / 255f : 1f;
				return new Color(r, g, b, a);
			}
			return ColorPalette.GetColor((ChatColors)Enum.Parse(typeof(ChatColors), text, true));
		}

		/// <summary>
		/// Splits a text with inline marks into runs laid in lines no wider than width: each run a MarkupTag
		/// (Label text, Image picture, Button text button) with its rect relative to the text's origin.
		/// </summary>
		internal static List<MarkupTag> LayoutInline(string text, GUIStyle baseStyle, float width, out Vector2 size)
		{
			List<MarkupTag> tokens = new List<MarkupTag>();
			GUIStyle style = baseStyle;
			// The height of "W" in the base style is the size of inline pictures and the advance
			// of an empty line.
			float lineHeight = baseStyle.CalcSize(new GUIContent("W")).y;
			int pos = 0;
			foreach (Match m in InlineRegex.Matches(text))
			{
				AddWords(tokens, text.Substring(pos, m.Index - pos), style);
				pos = m.Index + m.Length;
				string value = m.Groups[2].Value;
				switch (m.Groups[1].Value)
				{
					case "loc":
						AddWords(tokens, Locale.GetText(int.Parse(value)), style);
						break;
					case "n":
						tokens.Add(null);
						break;
					case "pr":
						// [pr:N] is a gap N pixels wide with no height. float.Parse here uses the
						// current culture.
						tokens.Add(new MarkupTag(style) { _tegType = LayoutElement.Probel, _rect = new Rect(0f, 0f, float.Parse(value), 0f) });
						break;
					case "c":
						// Colour and font marks clone the style, so tokens already made keep their
						// own. A mark holds until the end of the text or the next mark.
						style = new GUIStyle(style);
						style.normal.textColor = ParseColor(value);
						break;
					case "f":
						Font font = ResourceCache.Load(value) as Font;
						if (font != null)
						{
							style = new GUIStyle(style);
							style.font = font;
						}
						break;
					case "i":
					case "t":
						MarkupTag icon = new MarkupTag(style);
						icon._tegType = LayoutElement.Image;
						icon._content.image = ResourceCache.Load(value) as Texture2D;
						icon._rect = new Rect(0f, 0f, lineHeight, lineHeight);
						tokens.Add(icon);
						break;
					case "bc":
						MarkupTag button = new MarkupTag(style);
						button._tegType = LayoutElement.Button;
						// The value splits on '&': "p:" gives the parameter, "t:" gives the text,
						// and any other non-empty part names a style. In "[bc:btn&p:buy&t:Buy]",
						// btn is the style and buy the parameter. Without a style part the button
						// keeps the current text style.
						foreach (string part in value.Split('&'))
						{
							if (part.StartsWith("p:"))
								button._returnParametr = part.Substring(2);
							else if (part.StartsWith("t:"))
								button._content.text = part.Substring(2);
							else if (part.Length > 0)
								button.Style = StyleFactory.GetStyle(part, null);
						}
						Vector2 bsize = button.Style.CalcSize(button._content);
						button._rect = new Rect(0f, 0f, bsize.x, Mathf.Max(bsize.y, lineHeight));
						tokens.Add(button);
						break;
				}
			}
			AddWords(tokens, text.Substring(pos), style);
			List<MarkupTag> runs = new List<MarkupTag>();
			float x = 0f;
			float y = 0f;
			float line = 0f;
			float maxX = 0f;
			foreach (MarkupTag token in tokens)
			{
				if (token == null)
				{
					// [n:] a new line
					y += Mathf.Max(line, lineHeight);
					x = 0f;
					line = 0f;
					continue;
				}
				float w = token._rect.width;
				// A line breaks only when the token is not first on its line and width is
				// positive. A token wider than width therefore overflows on its own line, and
				// width 0 never wraps.
				if (x > 0f && x + w > width && width > 0f)
				{
					y += line;
					x = 0f;
					line = 0f;
				}
				MarkupTag last = runs.Count > 0 ? runs[runs.Count - 1] : null;
				// Styles are compared by reference, so a word after a [c:] or [f:] mark starts a
				// new run even if it looks the same.
				if (token._tegType == LayoutElement.Label && last != null && last._tegType == LayoutElement.Label && last.Style == token.Style && last._rect.y == y && x > 0f)
				{
					last._content.text += token._content.text;
					last._rect.width += w;
				}
				else
				{
					token._rect = new Rect(x, y, w, token._rect.height);
					runs.Add(token);
				}
				x += w;
				line = Mathf.Max(line, token._rect.height);
				maxX = Mathf.Max(maxX, x);
			}
			size = new Vector2(maxX, y + line);
			return runs;
		}

		private static void AddWords(List<MarkupTag> tokens, string text, GUIStyle style)
		{
			if (string.IsNullOrEmpty(text))
				return;
			// The split falls after each whitespace, so spaces stay on the word before them: "ab
			// cd" gives "ab " and "cd".
			foreach (string word in Regex.Split(text, @"(?<=\s)"))
			{
				if (word.Length == 0)
					continue;
				MarkupTag token = new MarkupTag(style);
				token._tegType = LayoutElement.Label;
				token._content.text = word;
				Vector2 size = style.CalcSize(token._content);
				token._rect = new Rect(0f, 0f, size.x, size.y);
				tokens.Add(token);
			}
		}

		#endregion

		#region layout

		/// <summary>
		/// "50%" of 200 gives 100, and "30" gives 30 pixels, both parsed in the invariant culture.
		/// An empty or unparsable value gives -1, meaning not given.
		/// </summary>
		private float Percent(string value, float whole)
		{
			if (string.IsNullOrEmpty(value))
				return -1f;
			value = value.Trim();
			float number;
			if (value.EndsWith("%"))
				return float.TryParse(value.TrimEnd('%'), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number) ? whole * number / 100f : -1f;
			return float.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number) ? number : -1f;
		}

		private static bool IsGroup(MarkupTag tag)
		{
			return tag._tegType == LayoutElement.BeginHorizontal || tag._tegType == LayoutElement.BeginVertical || tag._tegType == LayoutElement.BeginScroll;
		}

		/// <summary>Own size of a tag along an axis; -1 when it stretches.</summary>
		private float Measure(MarkupTag tag, bool horizontal, float crossSize)
		{
			Rect area = laidOut;
			float explicitSize = horizontal ? Percent(tag.widthGroup, area.width) : Percent(tag.heightGroup, area.height);
			if (explicitSize >= 0f)
				return explicitSize;
			switch (tag._tegType)
			{
				case LayoutElement.FlexibleSpace:
				case LayoutElement.ElementBase:
					return -1f;
				case LayoutElement.Space:
					float space = Percent(tag._text, horizontal ? area.width : area.height);
					// A space with no usable amount is 5 pixels.
					return space >= 0f ? space : 5f;
				case LayoutElement.Text:
					if (horizontal)
						return -1f;
					Vector2 size;
					LayoutInline(tag._text, tag._style, crossSize, out size);
					return size.y;
				case LayoutElement.Image:
					if (tag._content.image == null)
						return 0f;
					return horizontal ? tag._content.image.width : tag._content.image.height;
				case LayoutElement.Button:
					Vector2 button = tag.Style.CalcSize(tag._content);
					return horizontal ? button.x : button.y;
				case LayoutElement.BeginHorizontal:
				case LayoutElement.BeginVertical:
				case LayoutElement.BeginScroll:
					if (horizontal || StretchesVertically(tag))
						return -1f;
					return NaturalHeight(tag, crossSize);
			}
			return 0f;
		}

		/// <summary>
		/// A group takes the height left when it asks to (expheight), when it scrolls, or when something in it
		/// stretches downwards (a flexible space of a column, at any depth).
		/// </summary>
		private bool StretchesVertically(MarkupTag group)
		{
			if (!string.IsNullOrEmpty(group.heightGroup))
				return false;
			if (group._params.ContainsKey("expheight") || group._tegType == LayoutElement.BeginScroll)
				return true;
			foreach (MarkupTag child in group._tegs)
			{
				if ((child._tegType == LayoutElement.FlexibleSpace && group._tegType != LayoutElement.BeginHorizontal) || (child._tegType == LayoutElement.ElementBase && string.IsNullOrEmpty(child.heightGroup)))
					return true;
				if (IsGroup(child) && StretchesVertically(child))
					return true;
			}
			return false;
		}

		/// <summary>
		/// A row is as tall as its tallest child and a column the sum of its children. Stretching
		/// children count as 0.
		/// </summary>
		private float NaturalHeight(MarkupTag group, float width)
		{
			float height = 0f;
			bool horizontal = group._tegType == LayoutElement.BeginHorizontal;
			foreach (MarkupTag child in group._tegs)
			{
				float h = Measure(child, false, width);
				if (h < 0f)
					h = 0f;
				height = horizontal ? Mathf.Max(height, h) : height + h;
			}
			return height;
		}

		/// <summary>
		/// Fixed sizes are taken first, and what is left is split equally among stretching
		/// children. A row 300 wide holding one 100-pixel child and two stretchers gives each
		/// stretcher 100. When the fixed sizes exceed the room, the stretchers get 0.
		/// </summary>
		private void LayoutGroup(MarkupTag group, Rect area)
		{
			group._rect = area;
			bool horizontal = group._tegType == LayoutElement.BeginHorizontal;
			float main = horizontal ? area.width : area.height;
			float cross = horizontal ? area.height : area.width;
			List<MarkupTag> children = group._tegs;
			float[] sizes = new float[children.Count];
			float fixedSum = 0f;
			int stretch = 0;
			for (int i = 0; i < children.Count; i++)
			{
				sizes[i] = Measure(children[i], horizontal, cross);
				if (sizes[i] < 0f)
					stretch++;
				else
					fixedSum += sizes[i];
			}
			// A scroll has no room to share out: stretching groups take their natural height and
			// other stretchers 0, so the content can run past the area.
			if (group._tegType == LayoutElement.BeginScroll)
			{
				stretch = 0;
				for (int i = 0; i < children.Count; i++)
				{
					if (sizes[i] < 0f)
						sizes[i] = IsGroup(children[i]) ? NaturalHeight(children[i], cross) : 0f;
				}
			}
			float share = stretch > 0 ? Mathf.Max(0f, main - fixedSum) / stretch : 0f;
			float at = horizontal ? area.x : area.y;
			// Alignment tags set the alignment for the texts that follow them in the same group
			// only, since align restarts at left for each group.
			TextAnchor align = TextAnchor.MiddleLeft;
			foreach (MarkupTag child in children)
			{
				int i = children.IndexOf(child);
				float size = sizes[i] < 0f ? share : sizes[i];
				float crossSize = horizontal ? Percent(child.heightGroup, laidOut.height) : Percent(child.widthGroup, laidOut.width);
				// Groups and texts always fill the cross axis; other tags take an explicit cross
				// size, a percent of the whole content, when one is given.
				if (crossSize < 0f || IsGroup(child) || child._tegType == LayoutElement.Text)
					crossSize = cross;
				Rect rc = horizontal ? new Rect(at, area.y, size, crossSize) : new Rect(area.x, at, crossSize, size);
				at += size;
				child._parentRect = area;
				child._rect = rc;
				switch (child._tegType)
				{
					case LayoutElement.LeftAligment:
						align = TextAnchor.MiddleLeft;
						break;
					case LayoutElement.CenterAligment:
						align = TextAnchor.MiddleCenter;
						break;
					case LayoutElement.RightAligment:
						align = TextAnchor.MiddleRight;
						break;
					case LayoutElement.Text:
						LayoutText(child, rc, align);
						break;
					case LayoutElement.BeginHorizontal:
					case LayoutElement.BeginVertical:
					case LayoutElement.BeginScroll:
						LayoutGroup(child, rc);
						break;
				}
			}
			if (group._tegType == LayoutElement.BeginScroll)
				group.scrollInfo._scrollView = new Rect(0f, 0f, area.width, Mathf.Max(area.height, at - area.y));
		}

		/// <summary>
		/// The block of runs is centred vertically in rc, and each line is shifted by the
		/// alignment. In a box 200 wide, a centred line ending at 120 moves right by 40.
		/// </summary>
		private void LayoutText(MarkupTag tag, Rect rc, TextAnchor align)
		{
			Vector2 size;
			List<MarkupTag> runs = LayoutInline(tag._text, tag._style, rc.width, out size);
			float dy = rc.y + Mathf.Max(0f, (rc.height - size.y) / 2f);
			// Starting at float.MinValue makes the first run open a line.
			float lineY = float.MinValue;
			float lineEnd = 0f;
			int lineStart = 0;
			for (int i = 0; i <= runs.Count; i++)
			{
				if (i == runs.Count || runs[i]._rect.y != lineY)
				{
					float dx = rc.x;
					if (align == TextAnchor.MiddleCenter)
						dx += (rc.width - lineEnd) / 2f;
					else if (align == TextAnchor.MiddleRight)
						dx += rc.width - lineEnd;
					for (int j = lineStart; j < i; j++)
					{
						runs[j]._rect.x += dx;
						runs[j]._rect.y += dy;
					}
					if (i == runs.Count)
						break;
					lineStart = i;
					lineY = runs[i]._rect.y;
				}
				lineEnd = runs[i]._rect.xMax;
			}
			tag._adaptedtegs = runs;
		}

		/// <summary>
		/// The flag is cleared before layout, so an image callback during layout can set it again.
		/// Rects are relative to the element's own origin, and OnRecalcContent fires after.
		/// </summary>
		private void Recalc()
		{
			recalc = false;
			Rect screen = ScreenRect;
			laidOut = new Rect(0f, 0f, screen.width, screen.height);
			if (root != null)
				LayoutGroup(root, laidOut);
			if (OnRecalcContent != null)
				OnRecalcContent(this, null);
		}

		#endregion

		#region drawing

		/// <summary>
		/// Stored rects are relative to the content, and origin moves them to the screen position,
		/// or to zero inside a GUI group.
		/// </summary>
		private void DrawTag(MarkupTag tag, Vector2 origin, bool repaint)
		{
			Rect rc = new Rect(tag._rect.x + origin.x, tag._rect.y + origin.y, tag._rect.width, tag._rect.height);
			switch (tag._tegType)
			{
				case LayoutElement.BeginHorizontal:
				case LayoutElement.BeginVertical:
					if (repaint && tag.Style != null)
						GUI.Box(rc, GUIContent.none, tag.Style);
					foreach (MarkupTag child in tag._tegs)
						DrawTag(child, origin, repaint);
					break;
				case LayoutElement.BeginScroll:
					if (repaint && tag.Style != null)
						GUI.Box(rc, GUIContent.none, tag.Style);
					tag.scrollInfo._scrollPosition = GUI.BeginScrollView(rc, tag.scrollInfo._scrollPosition, tag.scrollInfo._scrollView);
					foreach (MarkupTag child in tag._tegs)
						DrawTag(child, new Vector2(-tag._rect.x, -tag._rect.y), repaint);
					GUI.EndScrollView();
					break;
				case LayoutElement.Text:
					if (tag._adaptedtegs == null)
						break;
					foreach (MarkupTag run in tag._adaptedtegs)
						DrawRun(run, origin, repaint);
					break;
				case LayoutElement.Image:
					if (repaint && tag._content.image != null)
						GUI.DrawTexture(rc, tag._content.image, tag.Scale);
					break;
				case LayoutElement.Button:
					// Buttons are polled on every event type, not only Repaint, because GUI.Button
					// sees the click on mouse events.
					if (GUI.Button(rc, tag._content, tag.Style))
						ButtonClicked(tag);
					break;
				case LayoutElement.ElementBase:
					ElementClickInfo info;
					if (htmlElements != null && htmlElements.TryGetValue(tag.ElementID, out info) && info.element != null)
					{
						// The embedded element is drawn in absolute pixels; its rect is only
						// assigned when it changed.
						info.element.LayoutMode = ElementLayoutMode.Absolute;
						if (info.element.Rect != rc)
							info.element.Rect = rc;
						info.element.Draw();
					}
					break;
			}
		}

		private void DrawRun(MarkupTag run, Vector2 origin, bool repaint)
		{
			Rect rc = new Rect(run._rect.x + origin.x, run._rect.y + origin.y, run._rect.width, run._rect.height);
			switch (run._tegType)
			{
				case LayoutElement.Label:
					if (repaint)
						GUI.Label(rc, run._content, run.Style);
					break;
				case LayoutElement.Image:
					if (repaint && run._content.image != null)
						GUI.DrawTexture(rc, run._content.image, ScaleMode.ScaleToFit);
					break;
				case LayoutElement.Button:
					if (GUI.Button(rc, run._content, run.Style))
						ButtonClicked(run);
					break;
			}
		}

		/// <summary>
		/// The sender is the parameter string, and the event args carry the tag id, text, element
		/// name and parameter. Nothing is raised while eventLock is set or the element is disabled.
		/// </summary>
		private void ButtonClicked(MarkupTag tag)
		{
			if (BtnClikEvent != null && !eventLock && IsEnabled)
				BtnClikEvent(tag._returnParametr, new ElementEventArgs(tag.id, tag._content.text, ElementName, tag._returnParametr));
		}

		public override void Draw()
		{
			if (!IsVisible)
			{
				DrawPreproccess();
				DrawFinalize();
				return;
			}
			DrawPreproccess(UseAlphaInLayout, true);
			if (eventLock && Event.current.type != EventType.Repaint)
				return;
			Rect screen = ScreenRect;
			// The layout is also redone when the screen size differs from the last laid-out size,
			// without needing DoCalculateElementRect.
			if (recalc || screen.width != laidOut.width || screen.height != laidOut.height)
				Recalc();
			Color color = GUI.color;
			// With WhithFade, alpha ramps from 0 to full over 0.3 s after the last parse. At 0.15
			// s it is half the current GUI alpha.
			if (WhithFade)
				GUI.color = new Color(color.r, color.g, color.b, color.a * Mathf.Clamp01((Time.time - fadeStart) / 0.3f));
			bool repaint = Event.current.type == EventType.Repaint;
			if (root != null)
			{
				// UseGroup clips to the screen rect through GUI.BeginGroup, which makes
				// coordinates relative so the origin is zero. Otherwise the screen position itself
				// is the origin.
				if (UseGroup)
				{
					GUI.BeginGroup(screen);
					DrawTag(root, Vector2.zero, repaint);
					GUI.EndGroup();
				}
				else
				{
					DrawTag(root, new Vector2(screen.x, screen.y), repaint);
				}
			}
			// The GUI colour is restored so the fade does not reach elements drawn afterwards.
			GUI.color = color;
			DrawFinalize();
		}

		#endregion

		/// <summary>
		/// The new instance is empty: no markup, tables or handlers.
		/// </summary>
		public override ElementBase GetNewInstance()
		{
			return new HTMLContent();
		}

		public override ElementBase Copy()
		{
			return new HTMLContent(this);
		}

		/// <summary>
		/// Drops the tree, the element map and both handlers before the base cleanup.
		/// </summary>
		public override void Delete()
		{
			tegs = new List<MarkupTag>();
			root = null;
			htmlElements = null;
			BtnClikEvent = null;
			OnRecalcContent = null;
			base.Delete();
		}
	}
}
