/*
 * Holds data and drawing code for GUI cells. ContentElement bundles GUI content with a style and
 * either a texture or a color. SlotElement loads its textures by name, splits its screen rect into
 * a texture area and a label area, and draws both layers followed by a text label.
 * LightingSequence turns a duration and a list of ints into ten on/off flags.
 */
using UnityEngine;
using System.Collections.Generic;

namespace IxtaFen
{

	/// <summary>
	/// All three constructors go through Init. A missing texture becomes null and a missing color
	/// becomes white, so callers always get a defined Color.
	/// </summary>
	public class ContentElement
	{
		GUIContent _cont;
		GUIStyle _style;
		Texture2D _img;
		Color _col;

		internal ContentElement(GUIContent cont, GUIStyle style, Texture2D img)
		{
			Init(cont, style, img, Color.white);
		}

		internal ContentElement(GUIContent cont, GUIStyle style, Color col)
		{
			Init(cont, style, null, col);

		}

		internal ContentElement(GUIContent cont, GUIStyle style)
		{
			Init(cont, style, null, Color.white);

		}

		internal void Init(GUIContent cont, GUIStyle style, Texture2D img, Color col)
		{
			_cont = cont;
			_style = style;
			_img = img;
			_col = col;
		}

		internal GUIContent Content
		{
			get { return _cont; }
		}

		internal GUIStyle Style
		{
			get { return _style; }
		}
		internal Texture2D GetTexture()
		{
			return _img;
		}

		internal Color Color
		{
			get { return _col; }
		}
	}

	//Это для выпадающего меню с игрой
    internal class CellData
	{
		public bool bRed;
		public Rect rect;
		public Rect rect_item;
		public Texture2D txt;
		public bool expand;
		public bool bOnlyBackGround;

		public bool IsSelected;
		public Rect sel_rect;
	}

	//Ячейка в слоте
	public partial class SlotElement
	{
		Texture2D _tx_Def;
		Texture2D _tx_Hi;
		GUIStyle _guiStyle;

		Rect _screenR;
		Rect _txR;
		Rect _cnR;
		public string ElementName;
		public string HiLightTextureName;

		Texture2D _tx_tutDef;
		Texture2D _tx_tutHi;
		public bool isHiLight;
		public bool isHiLightTutor;
		public GUIContent _content;

		public int win_coeff;
		public int cur_bet;	// для обучения

		public SlotElement(SlotElement el)
		{
			ElementName = string.Empty;
			HiLightTextureName = string.Empty;
			_content = new GUIContent();
			win_coeff = 1;
			cur_bet = 1;
			// Only the screen rect and the two texture names are taken from el. Flags, bet, label
			// content and any offsets applied to el's rects are not carried over, and win_coeff
			// starts again at 1.
			Create(el._screenR, el.ElementName, el.HiLightTextureName);
		}

		public SlotElement(Rect screenRect, string textureName, string hiLightTextureName)
		{
			ElementName = string.Empty;
			HiLightTextureName = string.Empty;
			_content = new GUIContent();
			win_coeff = 1;
			cur_bet = 1;
			Create(screenRect, textureName, hiLightTextureName);
		}

		/// <summary>
		/// The frame and glow textures load for every cell, but the element textures load only when
		/// a non-empty name is given.
		/// </summary>
		void Create(Rect screenRect, string textureName, string hiLightTextureName)
		{
			_screenR = screenRect;
			_guiStyle = StyleFactory.GetStyle("Label", null);
			ElementName = textureName;
			HiLightTextureName = hiLightTextureName;
			_tx_tutDef = (Texture2D) ResourceLoader.Load("slot_m_slot", new LoadRequest(new LoadCallback(OnSlotTextureLoaded), null));
			_tx_tutHi  = (Texture2D) ResourceLoader.Load("slot_m_slot_glow", new LoadRequest(new LoadCallback(OnSlotGlowTextureLoaded), null));
			RecalcRects(screenRect);
			if (textureName != string.Empty)
				_tx_Def = (Texture2D) ResourceLoader.Load(textureName, new LoadRequest(new LoadCallback(OnElementTextureLoaded), null));
			if (hiLightTextureName != string.Empty)
				_tx_Hi = (Texture2D) ResourceLoader.Load(hiLightTextureName, new LoadRequest(new LoadCallback(OnHiLightTextureLoaded), null));
		}

		public void SetBet(int bet)
		{
			// The label shows the payout, not the bet. For example, win_coeff 5 and bet 10 give
			// the text World.GetText returns for 50.
			_content = new GUIContent(World.GetText(win_coeff * bet));
			cur_bet = bet;
		}
		
		public void SetBetTutor(int bet)
		{
			// Unlike SetBet, win_coeff is ignored here and the label shows the bet itself.
			_content = new GUIContent(World.GetText(bet));
			cur_bet = bet;
		}

		public void RecalcRects(Rect r)
		{
			// The split happens only when the rect is more than three times wider than tall. For
			// example, a 200x40 rect gives a 120x40 texture area and an 80x40 content area
			// starting at x+120. Otherwise both rects keep their previous values.
			if (r.height * 3 < r.width)
			{
				_txR = new Rect(r.x, r.y, r.height * 3, r.height);
				_cnR = new Rect(r.x + r.height * 3, r.y, r.width - r.height * 3, r.height);
			}
		}

		public Rect GetTextureRect()
		{
			return _txR;
		}
		public Rect GetContentRect()
		{
			return _cnR;
		}

		/// <summary>
		/// Only positions change; sizes set by RecalcRects are kept.
		/// </summary>
		public void ResetRects(Rect RcTexture, Rect RcContent)
		{
			_txR.x = RcTexture.x;
			_txR.y = RcTexture.y;
			_cnR.x = RcContent.x;
			_cnR.y = RcContent.y;
		}

		public void Offset(float x, float y)
		{
			_txR.x += x;
			_txR.y += y;
			_cnR.x += x;
			_cnR.y += y;
		}

		private Texture2D GetTexture()
		{
			return isHiLight ? _tx_Hi : _tx_Def;
		}

		public void Draw()
		{
			if (_tx_Hi != null || _tx_Def != null)
			{
				// The highlight is drawn over the default texture, not instead of it. The tutor
				// flag triggers it too.
				if (_tx_Def != null)
					Graphics.DrawTexture(_txR, _tx_Def);
				if ((isHiLight || isHiLightTutor) && _tx_Hi != null)
					Graphics.DrawTexture(_txR, _tx_Hi);
			}

			if (_tx_tutHi != null || _tx_tutDef != null)
			{
				if (_tx_tutDef != null)
					Graphics.DrawTexture(_cnR, _tx_tutDef, 4, 4, 4, 4);
				if ((isHiLight || isHiLightTutor) && _tx_tutHi != null)
					Graphics.DrawTexture(_cnR, _tx_tutHi);
			}



			// The label is drawn last so the text sits above the frame and glow.
			GUI.Label(_cnR, _content, _guiStyle);
		}

		/// <summary>
		/// Only texture and style references are dropped. The rects and content stay, and GUI.Label
		/// then gets a null style.
		/// </summary>
		public void Delete()
		{
			_tx_Def = null;
			_tx_Hi = null;
			_guiStyle = null;
			_tx_tutDef = null;
			_tx_tutHi = null;
		}
	}

	public class LightingSequence
	{
		public float _time;
		public List<bool> _lighting;

		public LightingSequence(float time, List<int> lighting)
		{
			_time = 1.0f;
			_lighting = new List<bool>();

			_time = time;
			// Exactly the first ten entries are read, so a shorter list throws. Only the value 1
			// becomes true.
			for (int i = 0; i < 10; i++)
				_lighting.Add(lighting[i] == 1 ? true : false);
		}
	}

	internal class BonusInfo
	{
		public string bonus;
		public Color color;
	}	
}
