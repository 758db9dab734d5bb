using System.Collections.Generic;
using UnityEngine;

namespace IxtaFen
{
	/// <summary>Percent helpers of the layout.</summary>
	public static class Utility
	{
		/// <summary>What percent value is of whole.</summary>
		public static float CalculatePercentage(float value, float whole)
		{
			// A zero whole gives 0 instead of infinity or NaN. For example, 30 of 120 is 25.
			if (whole == 0f)
				return 0f;
			return value * 100f / whole;
		}
	}

	/// <summary>Names of the skill pictures ("i_attack" midle, "i_s_attack" small) and of the news pictures.</summary>
	public static class TextureManager
	{
		public static string GetTexture(NotificationCode code)
		{
			switch (code)
			{
				case NotificationCode.FIGHT_USER_WON:
				case NotificationCode.FIGHT_USER_LOOSE:
				case NotificationCode.FIGHT_USER_DRAW:
				case NotificationCode.FIGHT_OPPONENT_WON:
				case NotificationCode.FIGHT_OPPONENT_LOOSE:
				case NotificationCode.FIGHT_OPPONENT_DRAW:
				case NotificationCode.FIGHT_OPPONENT_AVOID_BATTLE:
				case NotificationCode.FIGHT_USER_AVOID_BATTLE:
					return "ib_arena";
				case NotificationCode.FIGHT_ZOMBIE_USER_WON:
				case NotificationCode.FIGHT_ZOMBIE_USER_LOOSE:
				case NotificationCode.FIGHT_ZOMBIE_DRAW:
					return "ib_fight";
				case NotificationCode.SHROOMS_CAVE_SUCCESS:
				case NotificationCode.SHROOMS_CAVE_FAIL:
					return "ib_shr_cave";
				case NotificationCode.QUEST_SUCCESS:
				case NotificationCode.QUEST_FAIL:
					return "ib_inquest";
				case NotificationCode.GUARD_FINISHED:
					return "ib_guard";
				case NotificationCode.GIFT:
				case NotificationCode.TEMP_ERN_MONEY:
				case NotificationCode.REFERRAL_GAIN_MIN_LEVEL_BONUS:
				case NotificationCode.BONUS_FOR_REFERRAL_REGISTRATION:
				case NotificationCode.IVITE_BONUS:
					return "ib_gold";
				case NotificationCode.LEVEL_UP:
					return "ib_level";
				case NotificationCode.MANSION_UPDATE_BLD:
				case NotificationCode.BUILDING_EXPIRE:
					return "ib_mansion";
				case NotificationCode.SHROOMS_BOUGHT:
					return "ib_dealer";
				case NotificationCode.GLOBAL_WON_MONEY1_JACKPOT:
					return "ib_jackpot_gold";
				case NotificationCode.GLOBAL_WON_MONEY2_JACKPOT:
					return "ib_jackpot";
				case NotificationCode.FRIENDSHIP_REQUEST:
				case NotificationCode.FRIENDSHIP_CANCELED:
				case NotificationCode.FRIENDSHIP_CONFIRMED:
				case NotificationCode.YOU_INVITE:
					return "ib_friends";
				case NotificationCode.ITEM_EXPIRED:
					return "ib_merch_good";
			}
			// Codes not listed above get the generic notice picture.
			return "ib_notice";
		}

		public static string GetTexture(SkillKind kind)
		{
			return GetTexture(kind, IconSize.midle);
		}

		public static string GetTexture(SkillKind kind, IconSize size)
		{
			// Small icons take "i_s_" and every other size takes "i_", in front of the kind's
			// name.
			return (size == IconSize.small ? "i_s_" : "i_") + kind.ToString();
		}
	}

	/// <summary>A shader of the GUI material: loaded by name, it gives the material its colour and light.</summary>
	public class ShaderEffect
	{
		private Shader shader;

		public static ShaderEffect Load(string name)
		{
			ShaderEffect effect = new ShaderEffect();
			// A missing or non-shader resource leaves shader null. AssignParams then keeps the
			// material's own shader but still sets the colour and light.
			effect.shader = ResourceCache.Load(name) as Shader;
			return effect;
		}

		public void AssignParams(Material material, Color color, Vector4 light)
		{
			if (material == null)
				return;
			if (shader != null)
				material.shader = shader;
			// These property names must exist in the shader for the values to take effect.
			material.SetColor("_Color", color);
			material.SetVector("_Light", light);
		}
	}

	/// <summary>A tab of a tab row: its area, content and state.</summary>
	public class ElementView
	{
		public Rect area;
		public GUIContent iconContent = new GUIContent(string.Empty);
		public bool isEnabled = true;
		public bool isSelected;
		public bool isPressed;
	}

	/// <summary>A texture button that can glow (IsLighting: its hover texture lit in its light colour).</summary>
	[ElementAttribute]
	public class ElementButton : ButtonTextureEx
	{
		private Color defaultColor = Color.white;
		public bool IsLighting;
		public Color LightColor = Color.yellow;

		public ElementButton()
		{
			ElementName = "ElementButton";
		}

		public ElementButton(Canvas canvas) : this()
		{
			ParentCanvas = canvas;
		}

		public override string ElementType
		{
			get { return "ElementButton"; }
		}

		public override Color Color
		{
			get { return base.Color; }
			set
			{
				base.Color = value;
				// The colour is remembered as the default only while not lit, so the LightColor
				// set by Draw never becomes the default.
				if (!IsLighting)
					defaultColor = value;
			}
		}

		/// <summary>Back to the colour it was given, unlit.</summary>
		public void ReturnDefaultColor()
		{
			IsLighting = false;
			base.Color = defaultColor;
		}

		protected override Texture2D CurrentTexture()
		{
			Texture2D texture = base.CurrentTexture();
			// A lit button shows its hover texture even when the pointer is elsewhere.
			if (IsLighting && TextureHover != null)
				return TextureHover;
			return texture;
		}

		public override void Draw()
		{
			// This is written through base.Color on each draw, so the light colour never
			// overwrites defaultColor.
			base.Color = IsLighting ? LightColor : defaultColor;
			base.Draw();
		}

		public override ElementBase GetNewInstance()
		{
			return new ElementButton();
		}
	}

	/// <summary>Runs the lights of the slot machine's meters: one after another, each for a step.</summary>
	public class LightingController
	{
		private const float Step = 0.25f;
		private List<SlotMashineBarometr> barometers = new List<SlotMashineBarometr>();
		private float stepStart = -1f;
		private int lit;

		public void AddBarometr(SlotMashineBarometr barometer)
		{
			barometers.Add(barometer);
		}

		public void Draw()
		{
			if (barometers.Count == 0)
				return;
			// The first call advances at once. Since lit starts at 0, three meters light in the
			// order 1, 2, 0, 1, one every 0.25 s for as long as Draw keeps being called.
			if (stepStart < 0f || Time.time - stepStart >= Step)
			{
				stepStart = Time.time;
				// Taking the modulo by the current count keeps lit in range after meters are
				// added.
				lit = (lit + 1) % barometers.Count;
				for (int i = 0; i < barometers.Count; i++)
					barometers[i].IsLighting = i == lit;
			}
		}

		public void Delete()
		{
			foreach (SlotMashineBarometr barometer in barometers)
				barometer.IsLighting = false;
			barometers.Clear();
		}
	}

	/// <summary>An animation drawn from a sprite sheet: CountSprites frames in CountSpriteCols x CountSpriteRows, SpriteSpeed seconds each.</summary>
	[ElementAttribute]
	public class SpriteAnimElement : ElementBase
	{
		private string elementName = "SpriteAnimElement";
		public Texture2D SpriteMap;
		public int CountSpriteCols = 1;
		public int CountSpriteRows = 1;
		public int CountSprites = 1;
		public float SpriteSpeed = 0.1f;
		private float startTime = -1f;

		public SpriteAnimElement()
		{
			HandleClick = false;
		}

		public SpriteAnimElement(Canvas canvas) : this()
		{
			ParentCanvas = canvas;
		}

		public override string ElementName
		{
			get { return elementName; }
			set { elementName = value; }
		}

		public override string ElementType
		{
			get { return "SpriteAnimElement"; }
		}

		/// <summary>The frame shown now.</summary>
		internal int CurrentFrame()
		{
			// The clock starts at the first frame asked for, not when the element is made.
			if (startTime < 0f)
				startTime = Time.time;
			// A zero speed or sprite count would divide by zero or take a modulo of zero, so frame
			// 0 is shown instead.
			if (SpriteSpeed <= 0f || CountSprites <= 0)
				return 0;
			// With SpriteSpeed 0.1 and 8 sprites, 1.25 s after the first frame gives 12 % 8 =
			// frame 4.
			return (int)((Time.time - startTime) / SpriteSpeed) % CountSprites;
		}

		public override void Draw()
		{
			DrawPreproccess(true, true);
			if (IsVisible && Event.current.type == EventType.Repaint && SpriteMap != null)
			{
				int frame = CurrentFrame();
				float w = 1f / Mathf.Max(1, CountSpriteCols);
				float h = 1f / Mathf.Max(1, CountSpriteRows);
				int col = frame % Mathf.Max(1, CountSpriteCols);
				int row = frame / Mathf.Max(1, CountSpriteCols);
				// Texture coordinates run up from the bottom of the sheet, so row 0 is the top
				// strip. With 4 columns and 2 rows, frame 5 is column 1, row 1, giving the rect
				// (0.25, 0, 0.25, 0.5).
				GUI.DrawTextureWithTexCoords(ScreenRect, SpriteMap, new Rect(col * w, 1f - (row + 1) * h, w, h));
			}
			DrawFinalize();
		}
	}

	/// <summary>A boost shown in the boost panel: its picture and the time it still works.</summary>
	public class PanelItem
	{
		private Item item;

		public PanelItem(Item item)
		{
			this.item = item;
		}

		public Vector2 GetSize()
		{
			Texture2D icon = item.GetIcon();
			// Without an icon, the cell is taken as 32x32.
			return icon != null ? new Vector2(icon.width, icon.height) : new Vector2(32f, 32f);
		}

		public void DrawCell(Rect rc)
		{
			if (Event.current.type != EventType.Repaint)
				return;
			Texture2D icon = item.GetIcon();
			if (icon != null)
				GUI.DrawTexture(rc, icon, ScaleMode.ScaleToFit);
		}
	}
}

/// <summary>An equipment slot of the equip panel: the toggle that shows it.</summary>
internal class DesignLabelEquip
{
	internal IxtaFen.ToggleButton2 button;
}

/// <summary>The last slot whose selection rect was worked out, and that rect.</summary>
internal class LastSlot
{
	/// <summary>
	/// -1 means no slot has been worked out yet.
	/// </summary>
	internal int slot = -1;
	internal Rect rc_pos;
}

/// <summary>A picture of the scene (a building) the player can point at: its place and layer in the scene mesh.</summary>
public class ElementOwner
{
	private Vector3 leftTop;
	private Texture2D texture;
	public int layerID;
	public string SketchID;

	public ElementOwner(Vector3 leftTop, Texture2D texture, int layerID, string sketchID)
	{
		this.leftTop = leftTop;
		this.texture = texture;
		this.layerID = layerID;
		SketchID = sketchID;
	}

	/// <summary>The point is inside the picture's rect (x right, y down from its top-left corner).</summary>
	public bool TestIn(Vector3 point)
	{
		// y grows upwards here: the picture spans from leftTop.y down to leftTop.y - height.
		return point.x >= leftTop.x && point.x <= leftTop.x + texture.width && point.y <= leftTop.y && point.y >= leftTop.y - texture.height;
	}

	/// <summary>The point is on a visible (not transparent) pixel of the picture.</summary>
	public bool Test(Vector3 point)
	{
		if (!TestIn(point))
			return false;
		// GetPixel counts rows from the bottom edge, so y is measured from leftTop.y - height. For
		// leftTop (100, 300) and a 64x64 texture, point (110, 290) reads pixel (10, 54).
		Color pixel = texture.GetPixel((int)(point.x - leftTop.x), (int)(point.y - (leftTop.y - texture.height)));
		return pixel.a > 0.01f;
	}
}
