/*
 * Compares two heroes side by side so the player can keep one. The left hero comes from the
 * HeroInfo passed to Init and the current character; the right one comes from the static
 * RightCharacter, which must be set before Init. Init stops any running tutorial step, removes
 * dialog 125, builds the dialog with a title and an HTML message, wires the details and keep
 * buttons, hides the top panel and calls InitHeroes, and then fills the name and level labels.
 * FillParams writes one character's stats and building levels into a table. OnDestroy deletes the
 * dialog's three animation elements.
 */
using System.Collections.Generic;

using IxtaFen;

using UnityEngine;

partial class HeroCompareScreen:ScreenBase{
	int stepIndex=0;
	static int leftIndex;
	static int rightIndex;
	internal static AppInstance SelfInstance;
	HeroInfo heroInfo;
	List<BattleAction> leftActions;
	List<BattleAction> rightActions;
	SpriteAnimationClip leftClip;
	SpriteAnimationClip rightClip;
	HeroCompareDialog dialog;

	internal static PlayerData RightCharacter;
	/// <summary>
	/// Runs once when the type is first used, so SelfInstance holds whatever AppInstance.Self was
	/// at that moment.
	/// </summary>
	static HeroCompareScreen(){
		SelfInstance=AppInstance.Self;
	}
	internal override ScreenId ScreenID{
		get{return ScreenId.facebook_synch;}
	}
	internal override void Show(bool bShow){}
	internal override int GetStartStepTutorial(int step){
		return -1;
	}
	internal override void Init(object state){
		if (m_Char.inTutorial) {
			// When no placeholder object is found, the tutorial step is left running.
			GameObject tutorialObject=GameObject.Find(PlaceholderType.GetName());
			if(tutorialObject!=null){
				TutorialHandler handler=tutorialObject.GetComponent<TutorialHandler>();
				if(this!=null){
					handler.StopStep();
				}
			}
		}
		ScreenBase.RemoveDialog(125);
		// The cast throws if state is of another type; a null state passes here and throws when
		// heroInfo is first used.
		this.heroInfo=(HeroInfo)state;

		this.dialog=new HeroCompareDialog();
		this.dialog.Rect = World.BaseWindowRect;

		this.dialog.WindowEx.TitleText = Locale.GetText(ClientTextId.DLG_HERO_ALREADY_EXISTS);

		this.dialog.HTMLContent.ParamTable=new Dictionary<string, string>();
		// Puts the markup before every word: "A B" becomes "[f:font_6][c:#feb7b5ff]A
		// [f:font_6][c:#feb7b5ff]B" once the leading space is trimmed away.
		string s=" "+Locale.GetText(1).Trim();
		s=s.Replace(" ", " [f:font_6][c:#feb7b5ff]").Trim();
		this.dialog.HTMLContent.ParamTable.Add("game_name",s);
		this.dialog.HTMLContent.HtmlText = "<v><s><v><f><c><t font=font_4;text="+Locale.GetText(ClientTextId.LBL_HERO_REPLACED)+";><f></v></s></v>";

		// The back button stays wired, but hidden, so players cannot click it.
		this.dialog.ButtonColored_Back.IsVisible = false;
		this.dialog.ButtonColored_Back.ClickEvent = new ElementBase.ClickEventDelegate(BackBtn_ClickEvent);

		this.dialog.ButtonColored_LDetails.ClickEvent = new ElementBase.ClickEventDelegate(ShowLeftDetails);
		this.dialog.ButtonColored_RDetails.ClickEvent = new ElementBase.ClickEventDelegate(ShowRightDetails);
		this.dialog.ButtonColored_LKeep.ClickEvent = new ElementBase.ClickEventDelegate(KeepLeftHero);
		this.dialog.ButtonColored_RKeep.ClickEvent = new ElementBase.ClickEventDelegate(KeepRightHero);
		// ShowHUD hides the top panel too, so it stays hidden whenever the HUD is refreshed.
		World.Instance.EventController.SetTopPanelVisible(false);
		this.InitHeroes();

		this.dialog.Label_HeroNameL.Text = this.heroInfo.name;
		this.dialog.Label_HeroNameR.Text = RightCharacter.GetName();
		// The left label reads the level and race from m_Char, not from heroInfo.
		this.dialog.Label_HeroInfL.Text = Locale.GetText(ClientTextId.LBL_PLAYER_LEVEL)+" "+m_Char.GetLevel()+" "+World.GetRaceName(m_Char.CurrRace);
		this.dialog.Label_HeroInfR.Text = Locale.GetText(ClientTextId.LBL_PLAYER_LEVEL)+" "+RightCharacter.GetLevel()+" "+World.GetRaceName(RightCharacter.CurrRace);
	}
	internal override void ShowHUD(){
		World.Instance.EventController.SetTopPanelVisible(false);
	}
	internal override void Draw(){
		dialog.Draw();

		base.Draw();
	}
	/// <summary>
	/// Uses Dictionary.Add, so the table must not already hold any of these keys or it throws
	/// ArgumentException; each value is its number prefixed with the same color tag.
	/// </summary>
	void FillParams(PlayerData character,Dictionary<string,object> table){
		table.Add("lvl","[c:#feb7b5ff]"+character.GetLevel());
		table.Add("race","[c:#feb7b5ff]"+World.GetRaceName(character.CurrRace));
		table.Add("gender","[c:#feb7b5ff]"+World.GetGenderName(character.CurrGender));
		table.Add("defence","[c:#feb7b5ff]"+character.GetSkillTotal(SkillType.defence));
		table.Add("attack","[c:#feb7b5ff]"+character.GetSkillTotal(SkillType.attack));
		table.Add("agility","[c:#feb7b5ff]"+character.GetSkillTotal(SkillType.agility));
		table.Add("health","[c:#feb7b5ff]"+character.GetSkillTotal(SkillType.health));
		table.Add("luck","[c:#feb7b5ff]"+character.GetSkillTotal(SkillType.luck));
		string s=character.GetBuildingLevel(BuildingType.tower).ToString();
		table.Add("tower","[c:#feb7b5ff]"+s);
		s=character.GetBuildingLevel(BuildingType.gold_treasury).ToString();
		table.Add("g_treasury","[c:#feb7b5ff]"+s);
		s=character.GetBuildingLevel(BuildingType.shrooms_treasury).ToString();
		table.Add("s_treasury","[c:#feb7b5ff]"+s);
		s=character.GetBuildingLevel(BuildingType.wall).ToString();
		table.Add("walls","[c:#feb7b5ff]"+s);
		s=character.GetBuildingLevel(BuildingType.road).ToString();
		table.Add("h_road","[c:#feb7b5ff]"+s);
		s=character.GetBuildingLevel(BuildingType.landscape).ToString();
		table.Add("landscape","[c:#feb7b5ff]"+s);
		s=character.GetBuildingLevel(BuildingType.golden_mine).ToString();
		table.Add("g_mine","[c:#feb7b5ff]"+s);
		s=character.GetBuildingLevel(BuildingType.stable).ToString();
		table.Add("stable","[c:#feb7b5ff]"+s);
	}
	protected override bool IsContainsBackBtn(){return false;}
	protected override void OnDestroy(){
		this.dialog.AnimationsGUI_L.Delete();
		this.dialog.AnimationsGUI_R.Delete();
		this.dialog.DrawTextureAnimBg.Delete();
	}
	public override Canvas GetScreenCanvas(){
		return this.dialog;
	}
}
