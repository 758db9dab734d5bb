/*
 * Hero creation screen built on a CreateHeroPanel. Init lays out the panel, wires its buttons to
 * handlers and registers hero-change, name and appearance listeners on m_Char. It then randomizes
 * the appearance and starts a one-second wait coroutine. OnDestroy removes those listeners and
 * deletes the panel's animation elements. Draw records where and when a mouse press began; on
 * release it steps the body preview forward or back by drag direction when dragging is flagged.
 * CloseDlg clears the CreateHero loading flag and named lock.
 */
using UnityEngine;
using IxtaFen;
using System;

using System.Collections.Generic;


internal partial class CreateHeroScreen : ScreenBase
{
    private static int reservedCounter;

    /// <summary>
    /// Shared by all instances. GetValue divides by it to turn a stat into a share of 100.
    /// </summary>
    internal static int MaxStatTotal;

    private bool isFirstShow;

    private bool isNameEdited;

    private List<BattleAction> habitEntries;

    private Facebook facebook;

    private SpriteAnimationClip animationClip;

    private CreateHeroPanel panel;

    /// <summary>
    /// Created in Init, so SetTraitChoices must not be called before Init.
    /// </summary>
    private Dictionary<CharacterRace, List<int>> traitChoices;

    /// <summary>
    /// Sized to five entries in Init.
    /// </summary>
    private int[] shownStats;

    private bool isDragging;

    private Vector2 pressPosition;

    private float pressTime;

    private string initialName;

    private TextField nameField;

	internal CreateHeroScreen()
	{
		isFirstShow = true;
		panel = new CreateHeroPanel();
		pressPosition = Vector2.zero;
		initialName = string.Empty;
	}

	public static bool whithFB = false;

	protected override bool IsContainsHelpBtn()
	{
		return false;
	}

	internal override void Reinit()
	{
	}

	/// <summary>
	/// The CreateHero loading flag and named lock are released only after the base close has run.
	/// </summary>
	internal override void CloseDlg(bool escape)
	{
		base.CloseDlg(escape);
		World.Instance.GameStateHolder.SetLoading("CreateHero", false);
		ElementBase.NamedLocks.Remove("CreateHero");
	}

	protected override bool IsContainsBackBtn()
	{
		return false;
	}

	protected override float GetTimeFadeIn()
	{
		return 3f;
	}

	/// <summary>
	/// Replaces the list if the race already has one, otherwise adds it. The caller's list object
	/// itself is stored.
	/// </summary>
	internal void SetTraitChoices(CharacterRace rc, List<int> arr)
	{
		if (!traitChoices.ContainsKey(rc))
		{
			traitChoices.Add(rc, arr);
		}
		else
		{
			traitChoices[rc] = arr;
		}
	}

	internal override ScreenId ScreenID
	{
		get
		{
			return ScreenId.craft_hero;
		}
	}

	/// <summary>
	/// Maps a stat onto the bars' 0 to 100 scale. With MaxStatTotal 50, a value of 20 gives 40.
	/// Below 1 it returns 0, which avoids dividing by zero.
	/// </summary>
	private float GetValue(float val)
	{
		if (MaxStatTotal < 1)
		{
			return 0f;
		}
		return val * 100f / MaxStatTotal;
	}

	internal override void Update()
	{
		base.Update();
	}

	internal override void Draw()
	{
		panel.Draw();
		if ((Event.current).type == EventType.MouseDown)
		{
			pressPosition = (Event.current).mousePosition;
			pressTime = Time.time;
		}
		// On release, num is press x minus release x. A leftward drag with positive num shows the
		// next body; any other flagged drag shows the previous one. For example, a press at x 300
		// and a release at 220 gives num 80, so the next body is shown.
		if ((Event.current).type == EventType.MouseUp)
		{
			float num = pressPosition.x - (Event.current).mousePosition.x;
			if (isDragging)
			{
				if (num > 0f && isDragging)
				{
					OnNextBodyClick(null, null);
				}
				else
				{
					OnPrevBodyClick(null, null);
				}
			}
			// Cleared on every mouse release, whether or not a body change happened.
			isDragging = false;
		}
		base.Draw();
	}

	internal override void Show(bool bShow)
	{
	}

	internal override int GetStartStepTutorial(int step)
	{
		return -1;
	}

	internal override void WakeUp()
	{
		InitMusic(m_BgMusicClipName);
	}

	internal override void Init(object state)
	{
		// On screen type 0, three labels move up by one unit only when the screen height is 240
		// pixels or less; otherwise the offset is 0.
		if (ScreenScaler.GetScreenType() == 0)
		{
			float num = 0f;
			if ((Screen.height) <= 240)
			{
				num = 1f;
			}

				Rect r = (panel.Label_4).Rect;
				r.y -= num;
				(panel.Label_4).Rect = r;

				r = (panel.Label_3).Rect;
				r.y -= num;
				(panel.Label_3).Rect = r;

				r = (panel.Label_2).Rect;
				r.y -= num;
				(panel.Label_2).Rect = r;
		}
		EnableFinalizeFadeIn = false;
		World.Instance.Preferences.Delete();
		if (ScreenHandler.CurrentState == LoadState.done)
		{
			InitMusic(m_BgMusicClipName);
		}
		panel.Rect = World.BaseWindowRect;
		(panel.DrawTexture_Test).Texture = (StyleSkinManager.GetStyle("Button", null).normal).background;
		(panel.WindowEx).TitleText = Locale.GetText(ClientTextId.LBL_CREATE_A_HERO);
		(panel.ButtonColored_1).ClickEvent = new ElementBase.ClickEventDelegate(OnRandomNameClick);
		(panel.ButtonColored).ClickEvent = new ElementBase.ClickEventDelegate(OnCreateClick);
		(panel.Label_AgilityN).Text = m_Char.GetSkillTotal(SkillType.agility).ToString();
		(panel.Label_AttackN).Text = m_Char.GetSkillTotal(SkillType.attack).ToString();
		(panel.Label_DefenceN).Text = m_Char.GetSkillTotal(SkillType.defence).ToString();
		(panel.Label_HealthN).Text = m_Char.GetSkillTotal(SkillType.health).ToString();
		(panel.Label_LuckN).Text = m_Char.GetSkillTotal(SkillType.luck).ToString();
		(panel.ProgressBar_Attack).MaxValue = 100f;
		(panel.ProgressBar_Agility).MaxValue = 100f;
		(panel.ProgressBar_Defence).MaxValue = 100f;
		(panel.ProgressBar_Health).MaxValue = 100f;
		(panel.ProgressBar_Luck).MaxValue = 100f;
		this.ShowTraits();
		initialName = m_Char.GetName();
		int num3 = 5;
		shownStats = new int[num3];
		traitChoices = new Dictionary<CharacterRace, List<int>>();
		// Each listener added here is removed in OnDestroy with a new delegate to the same target
		// and method, which delegate equality matches.
		m_Char.AddHeroChangeListener(new HeroChangeListener(SetControlsEnabled));
		m_Char.AddHeroNameListener(new HeroNameListener(OnHeroNameChanged));

		panel.TextField.Value = m_Char.GetName();
		(panel.ToggleButtonMale).ClickEvent = new ElementBase.ClickEventDelegate(OnMaleClick);
		(panel.ToggleButtonFemale).ClickEvent = new ElementBase.ClickEventDelegate(OnFemaleClick);
		(panel.ToggleButton_Orc).ClickEvent = new ElementBase.ClickEventDelegate(OnOrcClick);
		(panel.ToggleButton_Human).ClickEvent = new ElementBase.ClickEventDelegate(OnHumanClick);
		(panel.ToggleButton_Elf).ClickEvent = new ElementBase.ClickEventDelegate(OnElfClick);
		this.EnsureValidRace();
		this.ShowGenderAndRace();
		if (m_Char.GetName() != null)
		{
			(panel.TextField).Value = m_Char.GetName();
		}
		else
		{
			(panel.TextField).Value = string.Empty;
		}
		TextField textField = panel.TextField;
		// Combine keeps any click handler the field already has and appends OnNameFieldClick.
		textField.ClickEvent = (ElementBase.ClickEventDelegate)(object)Delegate.Combine(textField.ClickEvent, new ElementBase.ClickEventDelegate(OnNameFieldClick));
		(panel.ButtonTexture_1).ClickEvent = new ElementBase.ClickEventDelegate(OnNextBodyClick);
		(panel.ButtonTexture).ClickEvent = new ElementBase.ClickEventDelegate(OnPrevBodyClick);
		m_Char.AddAppearanceListener(new EventHandler(OnAppearanceChanged));
		ApplyRaceParams(m_Char.raceParams, null);
		(panel.ToggleButtonFemale).Value = true;
		(panel.ToggleButtonMale).Value = false;

		m_Char.RandomizeAppearance();
		this.ShowGenderAndRace();
		this.StartHeroAnimation();
		// After one second the named WaitForTime coroutine calls OnFadeInWaitDone.
		ResourceCallback d = new ResourceCallback(new LoadCallback(OnFadeInWaitDone), 1f);
		World.Instance.StartNamedCoroutine("WaitForTime", d);
	}

	internal override void ShowHUD()
	{
		World.Instance.EventController.SetTopPanelVisible(false);
	}

	protected override void OnDestroy()
	{
		World.Instance.LoginHandler = null;
		m_Char.RemoveHeroNameListener(new HeroNameListener(OnHeroNameChanged));
		TextField textField = panel.TextField;
		// Remove with a fresh delegate to the same method drops the handler that Init combined in.
		textField.ClickEvent = (ElementBase.ClickEventDelegate)(object)Delegate.Remove(textField.ClickEvent, new ElementBase.ClickEventDelegate(OnNameFieldClick));
		m_Char.RemoveHeroChangeListener(new HeroChangeListener(SetControlsEnabled));
		m_Char.RemoveAppearanceListener(new EventHandler(OnAppearanceChanged));
		(panel.AnimationsGUI).Delete();
		(panel.DrawTextureAnimBg).Delete();
		AnimationCleaner.UnloadAllClips();
	}

	public override Canvas GetScreenCanvas()
	{
		// The panel itself serves as this screen's canvas.
		return panel;
	}
}
