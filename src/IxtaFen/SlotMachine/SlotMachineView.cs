/*
 * Builds the slot machine screen as a canvas of fixed child elements, and defines the table of
 * winning combinations that lights its rows in timed patterns. The constructor calls Init, which
 * sets an 800x480 rect and then creates each child through Place. Place names the child, gives it
 * a Relative rect and adds it to the canvas, in the order written, with the background and frame
 * first. SlotMashineWinTab creates its ten rows on its first rect calculation. On each repaint it
 * advances the active lighting sequence by elapsed time, draws the rows and blinks the jackpot
 * element; Delete frees the rows.
 */
using System.Collections.Generic;
using UnityEngine;

namespace IxtaFen
{
	/// <summary>
	/// The slot machine screen: the reels (tape), the table of winning combinations, five meters, the spin and
	/// three stop buttons, the bet (arrows, slider, gold/shrooms toggles) and the two "double" buttons.
	/// </summary>
	public class SlotMachineView : Canvas
	{
		public DrawTexture DrawTexture;
		public DrawTextureGraphics DrawTexture_2;
		public DesignRect DesignRectTemplate;
		public SlotMashineTape SlotMashineTape;
		public SlotMashineWinTab SlotMashineWinTab;
		public DrawTextureGraphics DrawTexture_JackPotArtefakt;
		public SlotMashineBarometr SlotMashineBarometr;
		public SlotMashineBarometr SlotMashineBarometr_1;
		public SlotMashineBarometr SlotMashineBarometr_2;
		public SlotMashineBarometr SlotMashineBarometr_3;
		public SlotMashineBarometr SlotMashineBarometr_4;
		public ButtonTextureEx Button_Spin_ex;
		public ButtonTextureEx Button_Stop_1;
		public ButtonTextureEx Button_Stop_2;
		public ButtonTextureEx Button_Stop_3;
		public ButtonTextureEx ButtonTextureEx_Prev;
		public ButtonTextureEx ButtonTextureEx_Next;
		public HorizontalSliderFixed HorizontalSliderFixed;
		public ToggleButton ToggleButton_gold;
		public ToggleButton ToggleButton_shroo;
		public ElementButton ButtonLeft_bum;
		public ElementButton ButtonRight_bum;

		/// <summary>
		/// Init runs from the constructor. Place always calls AddElement, so calling Init a second
		/// time would add a second set of children to the canvas.
		/// </summary>
		public SlotMachineView()
		{
			Init();
		}

		/// <summary>
		/// The method is generic so the caller gets back the concrete element type without a cast.
		/// Name, rect and Relative layout mode are set before AddElement, so the element enters the
		/// canvas already placed.
		/// </summary>
		private T Place<T>(T element, string name, Rect rect) where T : ElementBase
		{
			element.ElementName = name;
			element.Rect = rect;
			element.LayoutMode = ElementBase.ElementLayoutMode.Relative;
			AddElement(element);
			return element;
		}

		/// <summary>
		/// Fills the four button faces from one base name: the name itself for normal, plus "_ov"
		/// for hover, "_on" for active and "_dis" for disabled. For example, "slot_m_stop" gives
		/// "slot_m_stop_ov" for the hover face.
		/// </summary>
		private ButtonTextureEx TextureButton(string name, Rect rect, string texture)
		{
			ButtonTextureEx button = Place(new ButtonTextureEx(this), name, rect);
			button.TextureNormal = (Texture2D)ResourceCache.Load(texture);
			button.TextureHover = (Texture2D)ResourceCache.Load(texture + "_ov");
			button.TextureActive = (Texture2D)ResourceCache.Load(texture + "_on");
			button.TextureDisable = (Texture2D)ResourceCache.Load(texture + "_dis");
			return button;
		}

		public void Init()
		{
			Rect = new Rect(0f, 0f, 800f, 480f);
			CanvasName = "SlotMachine";

			// The background picture and the frame come first and both have HandleClick off; both
			// span the whole canvas rect.
			DrawTexture = Place(new DrawTexture(this), "DrawTexture", new Rect(0f, 0f, 100f, 100f));
			DrawTexture.Texture = (Texture2D)ResourceCache.Load("slot_m_bg");
			DrawTexture.HandleClick = false;
			DrawTexture_2 = Place(new DrawTextureGraphics(this), "DrawTexture_2", new Rect(0f, 0f, 100f, 100f));
			DrawTexture_2.Texture = (Texture2D)ResourceCache.Load("slot_m_frame");
			DrawTexture_2.HandleClick = false;
			DesignRectTemplate = Place(new DesignRect(this), "DesignRectTemplate", new Rect(0f, 0f, 9.090909f, 8.571428f));

			// The five meters sit in one row, 10 apart and 8 wide: x = 12, 22, 32, 42 and 52.
			SlotMashineBarometr = Place(new SlotMashineBarometr(this), "SlotMashineBarometr", new Rect(12f, 2f, 8f, 14f));
			SlotMashineBarometr_1 = Place(new SlotMashineBarometr(this), "SlotMashineBarometr_1", new Rect(22f, 2f, 8f, 14f));
			SlotMashineBarometr_2 = Place(new SlotMashineBarometr(this), "SlotMashineBarometr_2", new Rect(32f, 2f, 8f, 14f));
			SlotMashineBarometr_3 = Place(new SlotMashineBarometr(this), "SlotMashineBarometr_3", new Rect(42f, 2f, 8f, 14f));
			SlotMashineBarometr_4 = Place(new SlotMashineBarometr(this), "SlotMashineBarometr_4", new Rect(52f, 2f, 8f, 14f));

			SlotMashineTape = Place(new SlotMashineTape(this), "SlotMashineTape", new Rect(10f, 18f, 51f, 50f));
			SlotMashineWinTab = Place(new SlotMashineWinTab(this), "SlotMashineWinTab", new Rect(64f, 8f, 33f, 56f));
			DrawTexture_JackPotArtefakt = Place(new DrawTextureGraphics(this), "DrawTexture_JackPotArtefakt", new Rect(64f, 64f, 33f, 8f));
			DrawTexture_JackPotArtefakt.Texture = (Texture2D)ResourceCache.Load("slot_m_jackpot");
			DrawTexture_JackPotArtefakt.HandleClick = false;

			// The three stop buttons share one texture set and sit 17 apart, at x = 12, 29 and 46,
			// below the tape.
			Button_Stop_1 = TextureButton("Button_Stop_1", new Rect(12f, 70f, 14f, 9f), "slot_m_stop");
			Button_Stop_2 = TextureButton("Button_Stop_2", new Rect(29f, 70f, 14f, 9f), "slot_m_stop");
			Button_Stop_3 = TextureButton("Button_Stop_3", new Rect(46f, 70f, 14f, 9f), "slot_m_stop");
			Button_Spin_ex = TextureButton("Button_Spin_ex", new Rect(40f, 83f, 20f, 13f), "slot_m_spin");

			// The bet controls abut one another: the left arrow spans x 10–15, the slider 15–34
			// and the right arrow 34–39.
			ButtonTextureEx_Prev = TextureButton("ButtonTextureEx_Prev", new Rect(10f, 84f, 5f, 10f), "slot_m_arrow_l");
			HorizontalSliderFixed = Place(new HorizontalSliderFixed(this), "HorizontalSliderFixed", new Rect(15f, 84f, 19f, 10f));
			HorizontalSliderFixed.Texture = (Texture2D)ResourceCache.Load("scroll_guard_2");
			HorizontalSliderFixed.TextureThumb = (Texture2D)ResourceCache.Load("scroll_guard_1");
			HorizontalSliderFixed.StylePopup = StyleSkinManager.GetStyle("boxinfbaloon", null);
			ButtonTextureEx_Next = TextureButton("ButtonTextureEx_Next", new Rect(34f, 84f, 5f, 10f), "slot_m_arrow_r");

			ToggleButton_gold = Place(new ToggleButton(this), "ToggleButton_gold", new Rect(64f, 74f, 16f, 9f));
			ToggleButton_gold.Icon = (Texture2D)ResourceCache.Load("i_s_gold");
			ToggleButton_shroo = Place(new ToggleButton(this), "ToggleButton_shroo", new Rect(81f, 74f, 16f, 9f));
			ToggleButton_shroo.Icon = (Texture2D)ResourceCache.Load("i_s_shroo");

			// These two buttons get only normal and hover textures, unlike the four-face
			// ButtonTextureEx buttons above.
			ButtonLeft_bum = Place(new ElementButton(this), "ButtonLeft_bum", new Rect(64f, 85f, 16f, 11f));
			ButtonLeft_bum.TextureNormal = (Texture2D)ResourceCache.Load("slot_m_bum_l");
			ButtonLeft_bum.TextureHover = (Texture2D)ResourceCache.Load("slot_m_bum_l_glow");
			ButtonRight_bum = Place(new ElementButton(this), "ButtonRight_bum", new Rect(81f, 85f, 16f, 11f));
			ButtonRight_bum.TextureNormal = (Texture2D)ResourceCache.Load("slot_m_bum_r");
			ButtonRight_bum.TextureHover = (Texture2D)ResourceCache.Load("slot_m_bum_r_glow");
		}
	}

	/// <summary>
	/// The table of the ten winning combinations: a picture and the win (coefficient x bet) each. Rows light
	/// up by the sequences of CurrentTypeLighting; with _jackPotLighting the jackpot element blinks.
	/// </summary>
	[ElementAttribute]
	public class SlotMashineWinTab : ElementBase
	{
		/// <summary>
		/// Coefficients pairs with the rows by index, and row i sits i row-heights down. So the top
		/// row pays 100 x bet and the bottom row 1 x bet.
		/// </summary>
		internal const int RowCount = 10;
		private static readonly int[] Coefficients = { 100, 50, 25, 20, 15, 10, 5, 3, 2, 1 };
		private string elementName = "SlotMashineWinTab";
		private List<SlotElement> rows = new List<SlotElement>();
		/// <summary>
		/// Maps each preset to its steps; a preset with no entry leaves the rows as they are.
		/// </summary>
		private Dictionary<LightingPreset, List<LightingSequence>> presets;
		private LightingPreset currentTypeLighting = LightingPreset.none;
		/// <summary>
		/// step is the index of the current sequence, and stepStart is the Time.time at which that
		/// step began.
		/// </summary>
		private int step;
		private float stepStart;
		private ElementBase jackPotElement;
		public bool _jackPotLighting;

		public SlotMashineWinTab()
		{
			HandleClick = false;
			presets = new Dictionary<LightingPreset, List<LightingSequence>>();
			// Each string is one step, and each character lights one row. Lighting1 runs a single
			// light down the ten rows at 0.15 s a step. Lighting3 moves a pair inward from both
			// ends. WinLighting flashes all rows on and off every 0.3 s. LightingPreset.none gets
			// no entry.
			presets[LightingPreset.Lighting1] = Sequences(0.15f, "1000000000", "0100000000", "0010000000", "0001000000", "0000100000", "0000010000", "0000001000", "0000000100", "0000000010", "0000000001");
			presets[LightingPreset.Lighting2] = Sequences(0.3f, "1010101010", "0101010101");
			presets[LightingPreset.Lighting3] = Sequences(0.2f, "1000000001", "0100000010", "0010000100", "0001001000", "0000110000");
			presets[LightingPreset.WinLighting] = Sequences(0.3f, "1111111111", "0000000000");
		}

		public SlotMashineWinTab(Canvas canvas) : this()
		{
			ParentCanvas = canvas;
		}

		/// <summary>
		/// Turns each pattern into a per-row list: '1' becomes 1 and any other character 0. For
		/// example, "1010101010" gives [1,0,1,0,1,0,1,0,1,0]. All the steps of one call share the
		/// same duration.
		/// </summary>
		private static List<LightingSequence> Sequences(float time, params string[] patterns)
		{
			List<LightingSequence> list = new List<LightingSequence>();
			foreach (string pattern in patterns)
			{
				List<int> lights = new List<int>();
				foreach (char c in pattern)
					lights.Add(c == '1' ? 1 : 0);
				list.Add(new LightingSequence(time, lights));
			}
			return list;
		}

		public override string ElementName
		{
			get { return elementName; }
			set { elementName = value; }
		}

		public override string ElementType
		{
			get { return "SlotMashineWinTab"; }
		}

		/// <summary>
		/// Setting the preset resets step to 0 and stepStart to now, and clears every row. This
		/// keeps step in range for the new preset's sequence count.
		/// </summary>
		public LightingPreset CurrentTypeLighting
		{
			get { return currentTypeLighting; }
			set
			{
				currentTypeLighting = value;
				step = 0;
				stepStart = Time.time;
				foreach (SlotElement row in rows)
					row.isHiLight = false;
			}
		}

		/// <summary>The element that blinks while the jackpot lights.</summary>
		public ElementBase JackPotElement
		{
			get { return jackPotElement; }
			set { jackPotElement = value; }
		}

		/// <summary>Row num of the table (the tutorial points at it).</summary>
		public SlotElement GetTutorWintabEls(int num)
		{
			Rect screen = ScreenRect;
			return num >= 0 && num < rows.Count ? rows[num] : null;
		}

		/// <summary>Shows the wins of a bet in the rows.</summary>
		public void SetBet(int bet)
		{
			foreach (SlotElement row in rows)
				row.SetBet(bet);
		}

		/// <summary>
		/// The first call creates the ten rows, each one tenth of the area's height. For example,
		/// an area 200 high gives rows 20 high at y, y+20 and so on. Row i takes the textures
		/// "slot_comb_"+(i+1) and the same name plus "_glow". This call returns at once, because
		/// the new rows already have their rects. Later calls only move the existing rows.
		/// </summary>
		protected override void DoCalculateElementRect()
		{
			Rect area = ScreenRect;
			float height = area.height / RowCount;
			if (rows.Count == 0)
			{
				for (int i = 0; i < RowCount; i++)
				{
					SlotElement row = new SlotElement(new Rect(area.x, area.y + i * height, area.width, height), "slot_comb_" + (i + 1), "slot_comb_" + (i + 1) + "_glow");
					row.win_coeff = Coefficients[i];
					row.SetBet(1);
					rows.Add(row);
				}
				return;
			}
			for (int i = 0; i < rows.Count; i++)
				rows[i].RecalcRects(new Rect(area.x, area.y + i * height, area.width, height));
		}

		/// <summary>
		/// Advances at most one step per call, wrapping with the modulo, even when more than one
		/// step's time has passed. Rows past the pattern's length keep their current highlight.
		/// </summary>
		private void UpdateLighting()
		{
			List<LightingSequence> sequences;
			if (!presets.TryGetValue(currentTypeLighting, out sequences))
				return;
			if (Time.time - stepStart >= sequences[step]._time)
			{
				step = (step + 1) % sequences.Count;
				stepStart = Time.time;
			}
			for (int i = 0; i < rows.Count && i < sequences[step]._lighting.Count; i++)
				rows[i].isHiLight = sequences[step]._lighting[i];
		}

		public override void Draw()
		{
			DrawPreproccess(true, true);
			// Lighting only advances during visible Repaint events, so the step time counts from
			// the last step change, not from when the table was shown.
			if (IsVisible && Event.current.type == EventType.Repaint)
			{
				UpdateLighting();
				foreach (SlotElement row in rows)
					row.Draw();
			}
			// The jackpot blink runs on every event, shown or hidden. The element is visible when
			// the whole number of 0.3 s periods is even: at t = 0.65 s, 0.65/0.3 truncates to 2,
			// so it shows. With _jackPotLighting off it stays visible.
			if (jackPotElement != null)
				jackPotElement.IsVisible = !_jackPotLighting || ((int)(Time.time / 0.3f)) % 2 == 0;
			DrawFinalize();
		}

		/// <summary>
		/// Deletes the rows and drops the jackpot reference before the base cleanup.
		/// </summary>
		public override void Delete()
		{
			foreach (SlotElement row in rows)
				row.Delete();
			rows.Clear();
			jackPotElement = null;
			base.Delete();
		}
	}
}
