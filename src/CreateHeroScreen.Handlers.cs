/*
 * Drives the hero-creation screen. Gender and race clicks change m_Char, then redraw the toggles,
 * the skill bars and the animated preview. The body arrows step the body index within the race's
 * body count. Create first checks the name locally and blocks the screen under the "CreateHero"
 * named lock. The server then checks the name, unless it is the untouched generated one, and
 * ChangeSkinPacket makes the hero before the village opens. isNameEdited and initialName link the
 * random-name path to that skip.
 */
using UnityEngine;
using IxtaFen;
using System;
using System.Collections.Generic;

internal partial class CreateHeroScreen
{
	/// <summary>
	/// The order here fixes each index: entry i of a race's value list, shownStats, the labels and
	/// the bars all mean Skills[i].
	/// </summary>
	private static readonly SkillType[] Skills = new SkillType[] { SkillType.attack, SkillType.defence, SkillType.agility, SkillType.health, SkillType.luck };

	/// <summary>The skill bars show the skills the chosen race starts with.</summary>
	private void ShowTraits()
	{
		List<int> traits;
		// When no list is stored for the current race, or there is no table yet, the hero's own
		// skill totals are shown instead.
		if (traitChoices == null || !traitChoices.TryGetValue(m_Char.CurrRace, out traits))
		{
			traits = new List<int>();
			foreach (SkillType skill in Skills)
			{
				traits.Add(m_Char.GetSkillTotal(skill));
			}
		}
		Label[] labels = new Label[] { panel.Label_AttackN, panel.Label_DefenceN, panel.Label_AgilityN, panel.Label_HealthN, panel.Label_LuckN };
		ProgressBarColored[] bars = new ProgressBarColored[] { panel.ProgressBar_Attack, panel.ProgressBar_Defence, panel.ProgressBar_Agility, panel.ProgressBar_Health, panel.ProgressBar_Luck };
		// Bounded by both lengths, so a list shorter than five leaves the later bars as they were
		// instead of indexing past its end.
		for (int i = 0; i < Skills.Length && i < traits.Count; i++)
		{
			if (shownStats != null)
			{
				shownStats[i] = traits[i];
			}
			labels[i].Text = traits[i].ToString();
			bars[i].Value = GetValue(traits[i]);
		}
	}

	/// <summary>Whether the hero may be changed now (a request is out): the controls follow.</summary>
	private void SetControlsEnabled(bool enabled)
	{
		panel.TextField.IsEnabled = enabled;
		panel.ToggleButtonMale.IsEnabled = enabled;
		panel.ToggleButtonFemale.IsEnabled = enabled;
		panel.ToggleButton_Human.IsEnabled = enabled;
		panel.ToggleButton_Elf.IsEnabled = enabled;
		panel.ToggleButton_Orc.IsEnabled = enabled;
		panel.ButtonTexture.IsEnabled = enabled;
		panel.ButtonTexture_1.IsEnabled = enabled;
		panel.ButtonColored.IsEnabled = enabled;
		panel.ButtonColored_1.IsEnabled = enabled;
	}

	/// <summary>The hero's name changed (a random one came): the field shows it.</summary>
	private void OnHeroNameChanged(string name)
	{
		panel.TextField.Value = name;
	}

	/// <summary>The player writes the name.</summary>
	private void OnNameFieldClick(object sender, ElementEventArgs e)
	{
		isNameEdited = true;
	}

	private static bool IsNameValid(string name)
	{
		// Length is counted after the caller's Trim: "Al" fails, "Ala" and any name of up to 15
		// characters pass.
		if (name.Length < 3 || name.Length > 15)
		{
			return false;
		}
		foreach (char c in name)
		{
			// char.IsLetterOrDigit accepts Unicode letters and digits, so non-Latin names pass.
			// Besides those, only the space is allowed, so "Sir_X" fails on '_'.
			if (!char.IsLetterOrDigit(c) && c != ' ')
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>Done: the name is checked with the server, then the hero is made (ChangeSkinPacket).</summary>
	private void OnCreateClick(object sender, ElementEventArgs e)
	{
		// Trimmed first, so surrounding spaces neither count toward the length nor reach the
		// server.
		string name = panel.TextField.Value.Trim();
		if (!IsNameValid(name))
		{
			World.ShowDialog("ib_notice", Locale.GetText(ClientTextId.LBL_ERROR_INPUT_NAME), Locale.GetText(ClientTextId.LBL_ERROR_INPUT_NAME_DESC), SoundKind.ui_negative);
			return;
		}
		// Stops a second click from sending a second request while one is out. The lock is
		// released only in UnlockCreate.
		if (ElementBase.NamedLocks.Contains("CreateHero"))
		{
			return;
		}
		ElementBase.NamedLocks.Add("CreateHero", 1);
		World.Instance.GameStateHolder.SetLoading("CreateHero", true);
		SetControlsEnabled(false);
		// A generated name left untouched skips the server check. OnNameChecked is called directly
		// with false, which it reads as "name free".
		if (name == initialName && !isNameEdited)
		{
			OnNameChecked(false, null);
			return;
		}
		ServerHandler.SendPacketWithHandler(new CheckNameRequest(name), OnNameChecked);
	}

	private void OnNameChecked(object sender, EventArgs e)
	{
		// Only a boxed true means the name is taken. false, null or any other sender goes on to
		// create the hero.
		if (sender is bool && (bool)sender)
		{
			// Unlocked before the dialog, so the player can change the name and press Create
			// again.
			UnlockCreate();
			World.ShowDialog("ib_notice", Locale.GetText(ClientTextId.LBL_LOGIN_BUSY), Locale.GetText(ClientTextId.LBL_LOGIN_BUSY_DESC), SoundKind.ui_negative);
			return;
		}
		// Read again from the field, which cannot be edited meanwhile because the controls have
		// been off since OnCreateClick.
		string name = panel.TextField.Value.Trim();
		m_Char.SetUserName(name);
		ServerHandler.SendPacketWithHandler(new ChangeSkinPacket(name, m_Char.CurrRace, m_Char.CurrGender, m_Char.GetFaceID(), m_Char.GetBodyIndex()), OnHeroCreated);
	}

	private void UnlockCreate()
	{
		ElementBase.NamedLocks.Remove("CreateHero");
		World.Instance.GameStateHolder.SetLoading("CreateHero", false);
		SetControlsEnabled(true);
	}

	/// <summary>The hero is made: the game starts in the village.</summary>
	private void OnHeroCreated(object sender, EventArgs e)
	{
		// Runs whatever the answer holds, so the lock and loading state are always cleared before
		// the screen changes.
		UnlockCreate();
		m_Char.heroCraft = ScreenId.village;
		World.ChangeScreen(ScreenId.village, (ScreenState2)null);
	}

	/// <summary>Random: the server makes up a name for the hero's gender.</summary>
	private void OnRandomNameClick(object sender, ElementEventArgs e)
	{
		// Ignores clicks while a generate request is out. OnNameGenerated releases the lock on any
		// answer.
		if (ElementBase.NamedLocks.Contains("RANDOM_CLICK"))
		{
			return;
		}
		ElementBase.NamedLocks.Add("RANDOM_CLICK", 1);
		// The coming name counts as untouched, so Create may skip the name check as long as the
		// field still equals initialName.
		isNameEdited = false;
		ServerHandler.SendPacketWithHandler(new GenerateNamePacket(m_Char, 1), OnNameGenerated);
	}

	private void OnNameGenerated(object sender, EventArgs e)
	{
		ElementBase.NamedLocks.Remove("RANDOM_CLICK");
		// A non-string answer leaves initialName and the hero's name unchanged.
		if (sender is string)
		{
			initialName = (string)sender;
			m_Char.SetUserName(initialName);
		}
	}

	/// <summary>The races' starting skills came (m_Char.raceParams): each race's five skills, and the largest for the bars.</summary>
	private void ApplyRaceParams(object sender, EventArgs e)
	{
		Dictionary<string, object> races = sender as Dictionary<string, object>;
		if (races == null)
		{
			return;
		}
		foreach (KeyValuePair<string, object> race in races)
		{
			Dictionary<string, object> param = race.Value as Dictionary<string, object>;
			CharacterRace rc;
			// Keys that don't parse as a CharacterRace and values that aren't maps are skipped.
			if (param == null || !Enum.TryParse<CharacterRace>(race.Key, out rc))
			{
				continue;
			}
			List<int> values = new List<int>();
			foreach (SkillType skill in Skills)
			{
				// A missing skill counts as 0, so {"attack": 12} gives [12, 0, 0, 0, 0].
				// Convert.ToInt32 also takes boxed long or double values.
				int value = param.ContainsKey(skill.ToString()) ? Convert.ToInt32(param[skill.ToString()]) : 0;
				values.Add(value);
				// MaxStatTotal only grows. It ends as the largest single value over all races and
				// skills.
				MaxStatTotal = Mathf.Max(MaxStatTotal, value);
			}
			SetTraitChoices(rc, values);
		}
		ShowTraits();
	}

	/// <summary>The toggles show the hero's gender and race, the bars the race's skills.</summary>
	private void ShowGenderAndRace()
	{
		panel.ToggleButtonMale.Value = m_Char.CurrGender == Gender.male;
		panel.ToggleButtonFemale.Value = m_Char.CurrGender == Gender.female;
		panel.ToggleButton_Human.Value = m_Char.CurrRace == CharacterRace.human;
		panel.ToggleButton_Elf.Value = m_Char.CurrRace == CharacterRace.elf;
		panel.ToggleButton_Orc.Value = m_Char.CurrRace == CharacterRace.orc;
		ShowTraits();
	}

	/// <summary>The hero as it looks now, in the preview.</summary>
	private void StartHeroAnimation()
	{
		animationClip = AnimationClipHelper.GetClipByUser(m_Char);
		// No clip leaves the previous preview as it was.
		if (animationClip == null)
		{
			return;
		}
		panel.AnimationsGUI.SpriteClip = animationClip;
		panel.AnimationsGUI.Init(delegate(object sender, EventArgs e)
		{
			panel.AnimationsGUI.Start(0);
		});
	}

	/// <summary>A new hero starts as a human.</summary>
	private void EnsureValidRace()
	{
		// Any race other than these three is reset to human.
		if (m_Char.CurrRace != CharacterRace.human && m_Char.CurrRace != CharacterRace.elf && m_Char.CurrRace != CharacterRace.orc)
		{
			m_Char.CurrRace = CharacterRace.human;
		}
	}

	private void SetGender(Gender gender)
	{
		m_Char.CurrGender = gender;
		ShowGenderAndRace();
		StartHeroAnimation();
	}

	private void OnFemaleClick(object sender, ElementEventArgs e)
	{
		SetGender(Gender.female);
	}

	private void OnMaleClick(object sender, ElementEventArgs e)
	{
		SetGender(Gender.male);
	}

	private void SetRace(CharacterRace race)
	{
		m_Char.CurrRace = race;
		// Reset to 1 because bodies are numbered from 1 and each race may have a different count.
		m_Char.SetBodyIndex(1);
		ShowGenderAndRace();
		StartHeroAnimation();
	}

	private void OnOrcClick(object sender, ElementEventArgs e)
	{
		SetRace(CharacterRace.orc);
	}

	private void OnElfClick(object sender, ElementEventArgs e)
	{
		SetRace(CharacterRace.elf);
	}

	private void OnHumanClick(object sender, ElementEventArgs e)
	{
		SetRace(CharacterRace.human);
	}

	/// <summary>The hero's looks changed: the preview follows.</summary>
	private void OnAppearanceChanged(object sender, EventArgs e)
	{
		StartHeroAnimation();
	}

	/// <summary>A second after the start the screen fades in.</summary>
	private void OnFadeInWaitDone(UnityEngine.Object assign, ResourceCallback wd)
	{
		EnableFinalizeFadeIn = true;
	}

	private int BodyCount()
	{
		// Uses the race's "bodies" entry, raised to at least 1. A missing entry gives 1.
		if (m_Char.raceParams != null && m_Char.raceParams.ContainsKey(m_Char.CurrRace.ToString()))
		{
			Dictionary<string, object> race = (Dictionary<string, object>)m_Char.raceParams[m_Char.CurrRace.ToString()];
			if (race.ContainsKey("bodies"))
			{
				return Mathf.Max(1, Convert.ToInt32(race["bodies"]));
			}
		}
		return 1;
	}

	/// <summary>The next look of the race.</summary>
	private void OnNextBodyClick(object sender, ElementEventArgs e)
	{
		int count = BodyCount();
		// Cycles forward through 1..count. With count 3: 1→2, 2→3, 3→1.
		m_Char.SetBodyIndex(m_Char.GetBodyIndex() % count + 1);
	}

	/// <summary>The previous look of the race.</summary>
	private void OnPrevBodyClick(object sender, ElementEventArgs e)
	{
		int count = BodyCount();
		// Cycles backward. With count 3: 1 gives (1+3-2)%3+1 = 3, 3 gives 2, and 2 gives 1.
		m_Char.SetBodyIndex((m_Char.GetBodyIndex() + count - 2) % count + 1);
	}
}
