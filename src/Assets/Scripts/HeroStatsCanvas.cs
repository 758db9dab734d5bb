/*
 * Builds the hero-stats panel in code: a 360 by 336 canvas named "HeroStats" with a points label
 * on top and five rows of four elements each, for attack, defence, agility, health and luck. The
 * constructor runs Init, which creates each element, gives it a rect, colour, style and text, and
 * adds it to the canvas with AddElement. The public fields keep a handle on each element so code
 * holding the canvas can reach it after construction. Every row is the same set of four, shifted
 * down 17 units from the one before.
 */
using IxtaFen;
using UnityEngine;

public class HeroStatsCanvas : IxtaFen.Canvas
{
	/// <summary>
	/// Top line of the panel, x 2 to 98 and y 1 to 11, above the first row; its text starts empty.
	/// </summary>
	public Label Label_Points;

	/// <summary>
	/// Attack row, y 13 to 27: icon, value label, cost and "+" button, left to right at x 3, 17, 44
	/// and 78.
	/// </summary>
	public DrawTexture DrawTexture_Attack;

	public Label Label_Attack;

	public HTMLContent Label_AttackCost;

	public Button Button_UpAttack;

	/// <summary>
	/// Defence row, y 30 to 44, 17 below the attack row, same four columns.
	/// </summary>
	public DrawTexture DrawTexture_Defence;

	public Label Label_Defence;

	public HTMLContent Label_DefenceCost;

	public Button Button_UpDefence;

	/// <summary>
	/// Agility row, y 47 to 61.
	/// </summary>
	public DrawTexture DrawTexture_Agility;

	public Label Label_Agility;

	public HTMLContent Label_AgilityCost;

	public Button Button_UpAgility;

	/// <summary>
	/// Health row, y 64 to 78.
	/// </summary>
	public DrawTexture DrawTexture_Health;

	public Label Label_Health;

	public HTMLContent Label_HealthCost;

	public Button Button_UpHealth;

	/// <summary>
	/// Luck row, y 81 to 95, the last; the rows fill only the top-left 98 by 95 of the 360 by 336
	/// canvas rect.
	/// </summary>
	public DrawTexture DrawTexture_Luck;

	public Label Label_Luck;

	public HTMLContent Label_LuckCost;

	public Button Button_UpLuck;

	/// <summary>
	/// Every field is assigned by Init before the constructor returns, so a new canvas comes out
	/// with all 21 elements in place.
	/// </summary>
	public HeroStatsCanvas()
	{
		Init();
	}

	/// <summary>
	/// Sets the canvas rect and name first, then makes the 21 elements (1 top label plus 5 rows of
	/// 4) in screen order, top line then row by row, each row left to right. Init itself removes
	/// nothing, so a second call adds a second set through AddElement and the fields point at the
	/// new set.
	/// </summary>
	public void Init()
	{
		// The canvas rect; every element's ParentRect below repeats the same 0, 0, 360, 336, so
		// the two must be changed together.
		Rect = new Rect(0f, 0f, 360f, 336f);
		CanvasName = "HeroStats";

		// Centred where the row labels are left-aligned: it is 96 wide from x 2, so it spans all
		// four columns rather than one.
		Label_Points = new Label(this);
		Label_Points.ElementName = "Label_Points";
		Label_Points.Rect = new Rect(2f, 1f, 96f, 10f);
		Label_Points.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		Label_Points.Text = string.Empty;
		Label_Points.Color = new Color(1f, 1f, 1f, 1f);
		Label_Points.TextColor = new Color(1f, 1f, 1f, 1f);
		Label_Points.Alignment = TextAnchor.MiddleCenter;
		Label_Points.Rotation = 0f;
		// Style looked up by the skin name "label" from StyleSkinManager, with the element's
		// present Style passed as the second argument; the row labels use the same name.
		Label_Points.Style = StyleSkinManager.GetStyle("label", Label_Points.Style);
		Label_Points.ParentRect = new Rect(0f, 0f, 360f, 336f);
		Label_Points.HandleClick = true;
		AddElement(Label_Points);

		// Icon of the row: a 12 by 14 texture at x 3, with HandleClick off, as for the "+"
		// buttons; the labels and cost fields have it on.
		DrawTexture_Attack = new DrawTexture(this);
		DrawTexture_Attack.ElementName = "DrawTexture_Attack";
		DrawTexture_Attack.Rect = new Rect(3f, 13f, 12f, 14f);
		DrawTexture_Attack.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		// A texture element's Text is set to its own element name; the icons get no other text.
		DrawTexture_Attack.Text = "DrawTexture_Attack";
		DrawTexture_Attack.Color = new Color(1f, 1f, 1f, 1f);
		DrawTexture_Attack.Rotation = 0f;
		// Loaded by name through ResourceCache; the cast to Texture2D throws InvalidCastException
		// if the loaded object is of another type, and lets a null through as a null texture.
		DrawTexture_Attack.Texture = (Texture2D)ResourceCache.Load("i_attack");
		DrawTexture_Attack.ParentRect = new Rect(0f, 0f, 360f, 336f);
		DrawTexture_Attack.HandleClick = false;
		AddElement(DrawTexture_Attack);

		// Value label, x 17 to 42, left-aligned so a number of any width starts next to the icon;
		// its text starts empty.
		Label_Attack = new Label(this);
		Label_Attack.ElementName = "Label_Attack";
		Label_Attack.Rect = new Rect(17f, 13f, 25f, 14f);
		Label_Attack.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		Label_Attack.Text = string.Empty;
		Label_Attack.Color = new Color(1f, 1f, 1f, 1f);
		Label_Attack.TextColor = new Color(1f, 1f, 1f, 1f);
		Label_Attack.Rotation = 0f;
		Label_Attack.Style = StyleSkinManager.GetStyle("label", Label_Attack.Style);
		Label_Attack.Alignment = TextAnchor.MiddleLeft;
		Label_Attack.ParentRect = new Rect(0f, 0f, 360f, 336f);
		// HandleClick on, as for the top label and the cost fields.
		Label_Attack.HandleClick = true;
		AddElement(Label_Attack);

		// Cost field, x 44 to 74: an HTMLContent, so it has both Text and HtmlText, both emptied
		// here, and no Style or TextColor is set for it.
		Label_AttackCost = new HTMLContent(this);
		Label_AttackCost.ElementName = "Label_AttackCost";
		Label_AttackCost.Rect = new Rect(44f, 13f, 30f, 14f);
		Label_AttackCost.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		Label_AttackCost.Text = string.Empty;
		Label_AttackCost.Color = new Color(1f, 1f, 1f, 1f);
		Label_AttackCost.HtmlText = string.Empty;
		Label_AttackCost.Rotation = 0f;
		Label_AttackCost.ParentRect = new Rect(0f, 0f, 360f, 336f);
		Label_AttackCost.HandleClick = true;
		AddElement(Label_AttackCost);

		// Button of the row, 18 by 14 at x 78, the rightmost column ending at x 96; it carries
		// "ui_click" as AudioClipName and shows "+". Init attaches no click handler, so code
		// holding the field has to hook it.
		Button_UpAttack = new Button(this);
		Button_UpAttack.ElementName = "Button_UpAttack";
		Button_UpAttack.Rect = new Rect(78f, 13f, 18f, 14f);
		Button_UpAttack.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		Button_UpAttack.Color = new Color(1f, 1f, 1f, 1f);
		Button_UpAttack.AudioClipName = "ui_click";
		Button_UpAttack.Rotation = 0f;
		Button_UpAttack.Style = StyleSkinManager.GetStyle("button", Button_UpAttack.Style);
		Button_UpAttack.Text = "+";
		Button_UpAttack.ParentRect = new Rect(0f, 0f, 360f, 336f);
		Button_UpAttack.HandleClick = false;
		AddElement(Button_UpAttack);

		// Same four elements as the attack row, each Rect's y raised by 17 (13 to 30); icon
		// "i_defence".
		DrawTexture_Defence = new DrawTexture(this);
		DrawTexture_Defence.ElementName = "DrawTexture_Defence";
		DrawTexture_Defence.Rect = new Rect(3f, 30f, 12f, 14f);
		DrawTexture_Defence.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		DrawTexture_Defence.Text = "DrawTexture_Defence";
		DrawTexture_Defence.Color = new Color(1f, 1f, 1f, 1f);
		DrawTexture_Defence.Rotation = 0f;
		DrawTexture_Defence.Texture = (Texture2D)ResourceCache.Load("i_defence");
		DrawTexture_Defence.ParentRect = new Rect(0f, 0f, 360f, 336f);
		DrawTexture_Defence.HandleClick = false;
		AddElement(DrawTexture_Defence);

		Label_Defence = new Label(this);
		Label_Defence.ElementName = "Label_Defence";
		Label_Defence.Rect = new Rect(17f, 30f, 25f, 14f);
		Label_Defence.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		Label_Defence.Text = string.Empty;
		Label_Defence.Color = new Color(1f, 1f, 1f, 1f);
		Label_Defence.TextColor = new Color(1f, 1f, 1f, 1f);
		Label_Defence.Rotation = 0f;
		Label_Defence.Style = StyleSkinManager.GetStyle("label", Label_Defence.Style);
		Label_Defence.Alignment = TextAnchor.MiddleLeft;
		Label_Defence.ParentRect = new Rect(0f, 0f, 360f, 336f);
		Label_Defence.HandleClick = true;
		AddElement(Label_Defence);

		Label_DefenceCost = new HTMLContent(this);
		Label_DefenceCost.ElementName = "Label_DefenceCost";
		Label_DefenceCost.Rect = new Rect(44f, 30f, 30f, 14f);
		Label_DefenceCost.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		Label_DefenceCost.Text = string.Empty;
		Label_DefenceCost.Color = new Color(1f, 1f, 1f, 1f);
		Label_DefenceCost.HtmlText = string.Empty;
		Label_DefenceCost.Rotation = 0f;
		Label_DefenceCost.ParentRect = new Rect(0f, 0f, 360f, 336f);
		Label_DefenceCost.HandleClick = true;
		AddElement(Label_DefenceCost);

		// Defence "+" button: same size, sound and text as Button_UpAttack, 17 lower.
		Button_UpDefence = new Button(this);
		Button_UpDefence.ElementName = "Button_UpDefence";
		Button_UpDefence.Rect = new Rect(78f, 30f, 18f, 14f);
		Button_UpDefence.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		Button_UpDefence.Color = new Color(1f, 1f, 1f, 1f);
		Button_UpDefence.AudioClipName = "ui_click";
		Button_UpDefence.Rotation = 0f;
		Button_UpDefence.Style = StyleSkinManager.GetStyle("button", Button_UpDefence.Style);
		Button_UpDefence.Text = "+";
		Button_UpDefence.ParentRect = new Rect(0f, 0f, 360f, 336f);
		Button_UpDefence.HandleClick = false;
		AddElement(Button_UpDefence);

		// Agility: y 47, icon "i_agility"; only the names, the y and the texture name differ from
		// the rows above.
		DrawTexture_Agility = new DrawTexture(this);
		DrawTexture_Agility.ElementName = "DrawTexture_Agility";
		DrawTexture_Agility.Rect = new Rect(3f, 47f, 12f, 14f);
		DrawTexture_Agility.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		DrawTexture_Agility.Text = "DrawTexture_Agility";
		DrawTexture_Agility.Color = new Color(1f, 1f, 1f, 1f);
		DrawTexture_Agility.Rotation = 0f;
		DrawTexture_Agility.Texture = (Texture2D)ResourceCache.Load("i_agility");
		DrawTexture_Agility.ParentRect = new Rect(0f, 0f, 360f, 336f);
		DrawTexture_Agility.HandleClick = false;
		AddElement(DrawTexture_Agility);

		Label_Agility = new Label(this);
		Label_Agility.ElementName = "Label_Agility";
		Label_Agility.Rect = new Rect(17f, 47f, 25f, 14f);
		Label_Agility.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		Label_Agility.Text = string.Empty;
		Label_Agility.Color = new Color(1f, 1f, 1f, 1f);
		Label_Agility.TextColor = new Color(1f, 1f, 1f, 1f);
		Label_Agility.Rotation = 0f;
		Label_Agility.Style = StyleSkinManager.GetStyle("label", Label_Agility.Style);
		Label_Agility.Alignment = TextAnchor.MiddleLeft;
		Label_Agility.ParentRect = new Rect(0f, 0f, 360f, 336f);
		Label_Agility.HandleClick = true;
		AddElement(Label_Agility);

		Label_AgilityCost = new HTMLContent(this);
		Label_AgilityCost.ElementName = "Label_AgilityCost";
		Label_AgilityCost.Rect = new Rect(44f, 47f, 30f, 14f);
		Label_AgilityCost.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		Label_AgilityCost.Text = string.Empty;
		Label_AgilityCost.Color = new Color(1f, 1f, 1f, 1f);
		Label_AgilityCost.HtmlText = string.Empty;
		Label_AgilityCost.Rotation = 0f;
		Label_AgilityCost.ParentRect = new Rect(0f, 0f, 360f, 336f);
		Label_AgilityCost.HandleClick = true;
		AddElement(Label_AgilityCost);

		Button_UpAgility = new Button(this);
		Button_UpAgility.ElementName = "Button_UpAgility";
		Button_UpAgility.Rect = new Rect(78f, 47f, 18f, 14f);
		Button_UpAgility.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		Button_UpAgility.Color = new Color(1f, 1f, 1f, 1f);
		Button_UpAgility.AudioClipName = "ui_click";
		Button_UpAgility.Rotation = 0f;
		Button_UpAgility.Style = StyleSkinManager.GetStyle("button", Button_UpAgility.Style);
		Button_UpAgility.Text = "+";
		Button_UpAgility.ParentRect = new Rect(0f, 0f, 360f, 336f);
		Button_UpAgility.HandleClick = false;
		AddElement(Button_UpAgility);

		// Health: y 64, icon "i_health".
		DrawTexture_Health = new DrawTexture(this);
		DrawTexture_Health.ElementName = "DrawTexture_Health";
		DrawTexture_Health.Rect = new Rect(3f, 64f, 12f, 14f);
		DrawTexture_Health.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		DrawTexture_Health.Text = "DrawTexture_Health";
		DrawTexture_Health.Color = new Color(1f, 1f, 1f, 1f);
		DrawTexture_Health.Rotation = 0f;
		DrawTexture_Health.Texture = (Texture2D)ResourceCache.Load("i_health");
		DrawTexture_Health.ParentRect = new Rect(0f, 0f, 360f, 336f);
		DrawTexture_Health.HandleClick = false;
		AddElement(DrawTexture_Health);

		Label_Health = new Label(this);
		Label_Health.ElementName = "Label_Health";
		Label_Health.Rect = new Rect(17f, 64f, 25f, 14f);
		Label_Health.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		Label_Health.Text = string.Empty;
		Label_Health.Color = new Color(1f, 1f, 1f, 1f);
		Label_Health.TextColor = new Color(1f, 1f, 1f, 1f);
		Label_Health.Rotation = 0f;
		Label_Health.Style = StyleSkinManager.GetStyle("label", Label_Health.Style);
		Label_Health.Alignment = TextAnchor.MiddleLeft;
		Label_Health.ParentRect = new Rect(0f, 0f, 360f, 336f);
		Label_Health.HandleClick = true;
		AddElement(Label_Health);

		Label_HealthCost = new HTMLContent(this);
		Label_HealthCost.ElementName = "Label_HealthCost";
		Label_HealthCost.Rect = new Rect(44f, 64f, 30f, 14f);
		Label_HealthCost.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		Label_HealthCost.Text = string.Empty;
		Label_HealthCost.Color = new Color(1f, 1f, 1f, 1f);
		Label_HealthCost.HtmlText = string.Empty;
		Label_HealthCost.Rotation = 0f;
		Label_HealthCost.ParentRect = new Rect(0f, 0f, 360f, 336f);
		Label_HealthCost.HandleClick = true;
		AddElement(Label_HealthCost);

		Button_UpHealth = new Button(this);
		Button_UpHealth.ElementName = "Button_UpHealth";
		Button_UpHealth.Rect = new Rect(78f, 64f, 18f, 14f);
		Button_UpHealth.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		Button_UpHealth.Color = new Color(1f, 1f, 1f, 1f);
		Button_UpHealth.AudioClipName = "ui_click";
		Button_UpHealth.Rotation = 0f;
		Button_UpHealth.Style = StyleSkinManager.GetStyle("button", Button_UpHealth.Style);
		Button_UpHealth.Text = "+";
		Button_UpHealth.ParentRect = new Rect(0f, 0f, 360f, 336f);
		Button_UpHealth.HandleClick = false;
		AddElement(Button_UpHealth);

		// Luck: y 81, icon "i_luck"; a sixth row would go at y 98, still well inside the 336-high
		// canvas.
		DrawTexture_Luck = new DrawTexture(this);
		DrawTexture_Luck.ElementName = "DrawTexture_Luck";
		DrawTexture_Luck.Rect = new Rect(3f, 81f, 12f, 14f);
		DrawTexture_Luck.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		DrawTexture_Luck.Text = "DrawTexture_Luck";
		DrawTexture_Luck.Color = new Color(1f, 1f, 1f, 1f);
		DrawTexture_Luck.Rotation = 0f;
		DrawTexture_Luck.Texture = (Texture2D)ResourceCache.Load("i_luck");
		DrawTexture_Luck.ParentRect = new Rect(0f, 0f, 360f, 336f);
		DrawTexture_Luck.HandleClick = false;
		AddElement(DrawTexture_Luck);

		Label_Luck = new Label(this);
		Label_Luck.ElementName = "Label_Luck";
		Label_Luck.Rect = new Rect(17f, 81f, 25f, 14f);
		Label_Luck.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		Label_Luck.Text = string.Empty;
		Label_Luck.Color = new Color(1f, 1f, 1f, 1f);
		Label_Luck.TextColor = new Color(1f, 1f, 1f, 1f);
		Label_Luck.Rotation = 0f;
		Label_Luck.Style = StyleSkinManager.GetStyle("label", Label_Luck.Style);
		Label_Luck.Alignment = TextAnchor.MiddleLeft;
		Label_Luck.ParentRect = new Rect(0f, 0f, 360f, 336f);
		Label_Luck.HandleClick = true;
		AddElement(Label_Luck);

		Label_LuckCost = new HTMLContent(this);
		Label_LuckCost.ElementName = "Label_LuckCost";
		Label_LuckCost.Rect = new Rect(44f, 81f, 30f, 14f);
		Label_LuckCost.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		Label_LuckCost.Text = string.Empty;
		Label_LuckCost.Color = new Color(1f, 1f, 1f, 1f);
		Label_LuckCost.HtmlText = string.Empty;
		Label_LuckCost.Rotation = 0f;
		Label_LuckCost.ParentRect = new Rect(0f, 0f, 360f, 336f);
		Label_LuckCost.HandleClick = true;
		AddElement(Label_LuckCost);

		// Last of the 21 AddElement calls; to add a stat, copy one row's four blocks, add 17 to
		// each y, and declare its four fields with the others.
		Button_UpLuck = new Button(this);
		Button_UpLuck.ElementName = "Button_UpLuck";
		Button_UpLuck.Rect = new Rect(78f, 81f, 18f, 14f);
		Button_UpLuck.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		Button_UpLuck.Color = new Color(1f, 1f, 1f, 1f);
		Button_UpLuck.AudioClipName = "ui_click";
		Button_UpLuck.Rotation = 0f;
		Button_UpLuck.Style = StyleSkinManager.GetStyle("button", Button_UpLuck.Style);
		Button_UpLuck.Text = "+";
		Button_UpLuck.ParentRect = new Rect(0f, 0f, 360f, 336f);
		Button_UpLuck.HandleClick = false;
		AddElement(Button_UpLuck);

	}
}
