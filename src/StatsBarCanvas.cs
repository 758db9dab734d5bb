/*
 * Builds a fixed stats panel: a translucent background texture and five rows, each pairing a small
 * icon texture with a text label, all placed at hard-coded positions inside a 300 by 400 canvas.
 * The constructor runs Init, which creates every element, sets its geometry, colour and click
 * behaviour, and registers it with the canvas through AddElement. Textures are requested from
 * ResourceCache by key, each together with a callback bound to a method of this class. Label
 * styles come from StyleSkinManager under one shared key. The public fields keep references to the
 * created elements so other code can reach them after construction.
 */
using UnityEngine;

public partial class StatsBarCanvas : IxtaFen.Canvas
{
    /// <summary>
    /// Background element; like every field here it stays null until Init has run, which the
    /// constructor does straight away.
    /// </summary>
    public IxtaFen.DrawTexture DrawTextureBg;
    public IxtaFen.DrawTexture DrawTextureIconAttack;
    /// <summary>
    /// The fields come in icon and label pairs, listed in the same top-to-bottom order the rows are
    /// laid out, attack first and luck last.
    /// </summary>
    public IxtaFen.Label LabelAttack;
    public IxtaFen.DrawTexture DrawTextureDefence;
    public IxtaFen.Label LabelDefence;
    public IxtaFen.DrawTexture DrawTextureAgility;
    public IxtaFen.Label LabelAgility;
    public IxtaFen.DrawTexture DrawTextureHealth;
    public IxtaFen.Label LabelHealth;
    public IxtaFen.DrawTexture DrawTextureLuck;
    public IxtaFen.Label LabelLuck;
    
    /// <summary>
    /// Calling Init here means all element fields are populated as soon as the object exists.
    /// </summary>
    public StatsBarCanvas()
    {
        Init();
    }

    public void Init()
    {
        // Every element below also carries a ParentRect of the same 300 by 400 size, offset to
        // 675, 239.5.
        Rect = new Rect(0f, 0f, 300f, 400f);
		CanvasName = "StatsBar";

			//
			//DrawTextureBg
			//
			DrawTextureBg = new IxtaFen.DrawTexture(this);
			DrawTextureBg.ElementName = "DrawTextureBg";
			DrawTextureBg.Rect = new Rect(0f, 0f, 100f, 100f);
			DrawTextureBg.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative;
			DrawTextureBg.Text = "DrawTexture";
			// An alpha of about 0.49 makes the background roughly half transparent.
			DrawTextureBg.Color = new Color(1f, 1f, 1f, 0.4928571f);
			DrawTextureBg.ParentRect = new Rect(675f, 239.5f, 300f, 400f);
			// The callback wraps OnBackgroundLoaded with a null second argument and is handed to
			// ResourceCache.Load together with the texture key.
			ResourceCallback objectContentBinding = new ResourceCallback(new LoadCallback(OnBackgroundLoaded), null);
			// The explicit cast throws InvalidCastException if the cache returns an object that is
			// not a Texture2D; a null result passes through and leaves Texture null.
			DrawTextureBg.Texture = (Texture2D)ResourceCache.Load("c_yel", objectContentBinding);
			// StretchToFill makes the background fill its rect whatever the image's aspect ratio,
			// while the icons use ScaleToFit to keep theirs.
			DrawTextureBg.ScaleMode = ScaleMode.StretchToFill;
			DrawTextureBg.Rotation = 0f;
			// The background and all icons set HandleClick false, while every label sets it true,
			// so only the labels opt in to click handling.
			DrawTextureBg.HandleClick = false;
			AddElement(DrawTextureBg);

			//
			//DrawTextureIconAttack
			//
			DrawTextureIconAttack = new IxtaFen.DrawTexture(this);
			DrawTextureIconAttack.ElementName = "DrawTextureIconAttack";
			// Icons sit at x 6 with width 22; rows start at y 6 and step by 18 with height 16,
			// leaving a 2-unit gap, so the fifth row at y 78 ends at 94.
			DrawTextureIconAttack.Rect = new Rect(6f, 6f, 22f, 16f);
			DrawTextureIconAttack.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative;
			DrawTextureIconAttack.Text = "DrawTexture";
			DrawTextureIconAttack.Color = new Color(1f, 1f, 1f, 1f);
			DrawTextureIconAttack.ParentRect = new Rect(675f, 239.5f, 300f, 400f);
			ResourceCallback objectContentBinding2 = new ResourceCallback(new LoadCallback(OnAttackIconLoaded), null);
			DrawTextureIconAttack.Texture = (Texture2D)ResourceCache.Load("i_attack", objectContentBinding2);
			DrawTextureIconAttack.ScaleMode = ScaleMode.ScaleToFit;
			DrawTextureIconAttack.Rotation = 0f;
			DrawTextureIconAttack.HandleClick = false;
			AddElement(DrawTextureIconAttack);

			//
			//LabelAttack
			//
			LabelAttack = new IxtaFen.Label(this);
			LabelAttack.ElementName = "LabelAttack";
			// Labels start at x 32, four units right of the icon's right edge at 28, and span 62
			// units to end at x 94.
			LabelAttack.Rect = new Rect(32f, 6f, 62f, 16f);
			LabelAttack.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative;
			// "Label" is only placeholder text until the real value is written to it.
			LabelAttack.Text = "Label";
			LabelAttack.Color = new Color(1f, 1f, 1f, 1f);
			LabelAttack.ParentRect = new Rect(675f, 239.5f, 300f, 400f);
			LabelAttack.TextColor = new Color(1f, 1f, 1f, 1f);
			// MiddleCenter centres the text inside its 62 by 16 box.
			LabelAttack.Alignment = TextAnchor.MiddleCenter;
			LabelAttack.Rotation = 0f;
			// The label's current style is passed along with the skin key; all five labels share
			// the "LabelSkill" key.
			LabelAttack.Style = StyleSkinManager.GetStyle("LabelSkill", LabelAttack.Style);
			LabelAttack.HandleClick = true;
			AddElement(LabelAttack);

			//
			//DrawTextureDefence
			//
			DrawTextureDefence = new IxtaFen.DrawTexture(this);
			DrawTextureDefence.ElementName = "DrawTextureDefence";
			// Second row: y is 6 + 18 = 24.
			DrawTextureDefence.Rect = new Rect(6f, 24f, 22f, 16f);
			DrawTextureDefence.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative;
			DrawTextureDefence.Text = "DrawTexture";
			DrawTextureDefence.Color = new Color(1f, 1f, 1f, 1f);
			DrawTextureDefence.ParentRect = new Rect(675f, 239.5f, 300f, 400f);
			ResourceCallback objectContentBinding3 = new ResourceCallback(new LoadCallback(OnDefenceIconLoaded), null);
			DrawTextureDefence.Texture = (Texture2D)ResourceCache.Load("i_defence", objectContentBinding3);
			DrawTextureDefence.ScaleMode = ScaleMode.ScaleToFit;
			DrawTextureDefence.Rotation = 0f;
			DrawTextureDefence.HandleClick = false;
			AddElement(DrawTextureDefence);

			//
			//LabelDefence
			//
			LabelDefence = new IxtaFen.Label(this);
			LabelDefence.ElementName = "LabelDefence";
			// The label shares its icon's y of 24, keeping the pair on one line.
			LabelDefence.Rect = new Rect(32f, 24f, 62f, 16f);
			LabelDefence.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative;
			LabelDefence.Text = "Label";
			LabelDefence.Color = new Color(1f, 1f, 1f, 1f);
			LabelDefence.ParentRect = new Rect(675f, 239.5f, 300f, 400f);
			LabelDefence.TextColor = new Color(1f, 1f, 1f, 1f);
			LabelDefence.Alignment = TextAnchor.MiddleCenter;
			LabelDefence.Rotation = 0f;
			LabelDefence.Style = StyleSkinManager.GetStyle("LabelSkill", LabelDefence.Style);
			LabelDefence.HandleClick = true;
			AddElement(LabelDefence);

			//
			//DrawTextureAgility
			//
			DrawTextureAgility = new IxtaFen.DrawTexture(this);
			DrawTextureAgility.ElementName = "DrawTextureAgility";
			// Third row: y is 24 + 18 = 42.
			DrawTextureAgility.Rect = new Rect(6f, 42f, 22f, 16f);
			DrawTextureAgility.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative;
			DrawTextureAgility.Text = "DrawTexture";
			DrawTextureAgility.Color = new Color(1f, 1f, 1f, 1f);
			DrawTextureAgility.ParentRect = new Rect(675f, 239.5f, 300f, 400f);
			ResourceCallback objectContentBinding4 = new ResourceCallback(new LoadCallback(OnAgilityIconLoaded), null);
			DrawTextureAgility.Texture = (Texture2D)ResourceCache.Load("i_defence", objectContentBinding4);
			DrawTextureAgility.ScaleMode = ScaleMode.ScaleToFit;
			DrawTextureAgility.Rotation = 0f;
			DrawTextureAgility.HandleClick = false;
			AddElement(DrawTextureAgility);

			//
			//LabelAgility
			//
			LabelAgility = new IxtaFen.Label(this);
			LabelAgility.ElementName = "LabelAgility";
			LabelAgility.Rect = new Rect(32f, 42f, 62f, 16f);
			LabelAgility.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative;
			LabelAgility.Text = "Label";
			LabelAgility.Color = new Color(1f, 1f, 1f, 1f);
			LabelAgility.ParentRect = new Rect(675f, 239.5f, 300f, 400f);
			LabelAgility.TextColor = new Color(1f, 1f, 1f, 1f);
			LabelAgility.Alignment = TextAnchor.MiddleCenter;
			LabelAgility.Rotation = 0f;
			LabelAgility.Style = StyleSkinManager.GetStyle("LabelSkill", LabelAgility.Style);
			LabelAgility.HandleClick = true;
			AddElement(LabelAgility);

			//
			//DrawTextureHealth
			//
			DrawTextureHealth = new IxtaFen.DrawTexture(this);
			DrawTextureHealth.ElementName = "DrawTextureHealth";
			// Fourth row: y is 42 + 18 = 60.
			DrawTextureHealth.Rect = new Rect(6f, 60f, 22f, 16f);
			DrawTextureHealth.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative;
			DrawTextureHealth.Text = "DrawTexture";
			DrawTextureHealth.Color = new Color(1f, 1f, 1f, 1f);
			DrawTextureHealth.ParentRect = new Rect(675f, 239.5f, 300f, 400f);
			ResourceCallback objectContentBinding5 = new ResourceCallback(new LoadCallback(OnHealthIconLoaded), null);
			DrawTextureHealth.Texture = (Texture2D)ResourceCache.Load("i_health", objectContentBinding5);
			DrawTextureHealth.ScaleMode = ScaleMode.ScaleToFit;
			DrawTextureHealth.Rotation = 0f;
			DrawTextureHealth.HandleClick = false;
			AddElement(DrawTextureHealth);

			//
			//LabelHealth
			//
			LabelHealth = new IxtaFen.Label(this);
			LabelHealth.ElementName = "LabelHealth";
			LabelHealth.Rect = new Rect(32f, 60f, 62f, 16f);
			LabelHealth.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative;
			LabelHealth.Text = "Label";
			LabelHealth.Color = new Color(1f, 1f, 1f, 1f);
			LabelHealth.ParentRect = new Rect(675f, 239.5f, 300f, 400f);
			LabelHealth.TextColor = new Color(1f, 1f, 1f, 1f);
			LabelHealth.Alignment = TextAnchor.MiddleCenter;
			LabelHealth.Rotation = 0f;
			LabelHealth.Style = StyleSkinManager.GetStyle("LabelSkill", LabelHealth.Style);
			LabelHealth.HandleClick = true;
			AddElement(LabelHealth);

			//
			//DrawTextureLuck
			//
			DrawTextureLuck = new IxtaFen.DrawTexture(this);
			DrawTextureLuck.ElementName = "DrawTextureLuck";
			// Fifth and last row: y is 60 + 18 = 78, bottom edge at 94.
			DrawTextureLuck.Rect = new Rect(6f, 78f, 22f, 16f);
			DrawTextureLuck.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative;
			DrawTextureLuck.Text = "DrawTexture";
			DrawTextureLuck.Color = new Color(1f, 1f, 1f, 1f);
			DrawTextureLuck.ParentRect = new Rect(675f, 239.5f, 300f, 400f);
			ResourceCallback objectContentBinding6 = new ResourceCallback(new LoadCallback(OnLuckIconLoaded), null);
			DrawTextureLuck.Texture = (Texture2D)ResourceCache.Load("i_luck", objectContentBinding6);
			DrawTextureLuck.ScaleMode = ScaleMode.ScaleToFit;
			DrawTextureLuck.Rotation = 0f;
			DrawTextureLuck.HandleClick = false;
			AddElement(DrawTextureLuck);

			//
			//LabelLuck
			//
			LabelLuck = new IxtaFen.Label(this);
			LabelLuck.ElementName = "LabelLuck";
			// The label's bottom edge, 78 + 16 = 94, fits inside the canvas height of 400.
			LabelLuck.Rect = new Rect(32f, 78f, 62f, 16f);
			LabelLuck.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative;
			LabelLuck.Text = "Label";
			LabelLuck.Color = new Color(1f, 1f, 1f, 1f);
			LabelLuck.ParentRect = new Rect(675f, 239.5f, 300f, 400f);
			LabelLuck.TextColor = new Color(1f, 1f, 1f, 1f);
			LabelLuck.Alignment = TextAnchor.MiddleCenter;
			LabelLuck.Rotation = 0f;
			LabelLuck.Style = StyleSkinManager.GetStyle("LabelSkill", LabelLuck.Style);
			LabelLuck.HandleClick = true;
			// After this call the canvas holds eleven elements: one background, five icons and
			// five labels.
			AddElement(LabelLuck);

    }
}
