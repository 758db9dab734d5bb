/*
 * Runs the hero editor: clicks change the character's gender, race, body index and name, and each
 * change ends in RefreshHeroPreview, which sets the toggles and restarts the preview clip. Save
 * compares the hero's shrooms with skinCost, then sends ChangeSkinPacket; the server's answer
 * clears the backup and goes back. Leaving without saving goes through SaveHeroChanges, which puts
 * the backed-up look back. The character and the canvas are shared by every handler through m_Char
 * and m_hero.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using IxtaFen;
using UnityEngine;

internal partial class HeroEditScreen
{
    /// <summary>
    /// Stays 0 until SetSkinCost runs; with 0 the shroom check in OnConfirmClicked stops only a
    /// hero whose count is negative.
    /// </summary>
    private int skinCost;

    /// <summary>
    /// Does nothing for either value of bShow.
    /// </summary>
    internal override void Show(bool bShow)
    {
    }

    /// <summary>What a new look costs (shrooms, the price table's change_skin_price), shown on the Save button.</summary>
    private void SetSkinCost(int cost)
    {
        skinCost = cost;
        m_hero.ButtonColored_2.Text = Locale.GetText(ClientTextId.BTN_SAVE) + " " + cost;
    }

    /// <summary>The next look of the race.</summary>
    private void OnNextBodyClick(object sender, ElementEventArgs e)
    {
        int count = 1;
        if (m_Char.raceParams != null && m_Char.raceParams.ContainsKey(m_Char.CurrRace.ToString()))
        {
            Dictionary<string, object> race = (Dictionary<string, object>)m_Char.raceParams[m_Char.CurrRace.ToString()];
            if (race.ContainsKey("bodies"))
            {
                // Max keeps count at least 1, so a missing, zero or negative bodies value cannot
                // make the modulo below divide by zero; a value Convert cannot turn into an int
                // throws.
                count = Mathf.Max(1, Convert.ToInt32(race["bodies"]));
            }
        }
        // Cycles through 1 to count: with count 3, index 1 gives 2, 2 gives 3 and 3 gives 1; index
        // 0 also gives 1.
        m_Char.SetBodyIndex(m_Char.GetBodyIndex() % count + 1);
        RefreshHeroPreview();
    }

    /// <summary>A random name from the server.</summary>
    private void OnNameButtonClicked(object sender, ElementEventArgs e)
    {
        ServerHandler.SendPacketWithHandler(new GenerateNamePacket(m_Char, 1), OnNameGenerated);
    }

    private void OnNameGenerated(object sender, EventArgs e)
    {
        // Only a string reply renames the hero; the canvas's name field keeps its text.
        if (sender is string)
        {
            m_Char.SetUserName((string)sender);
        }
    }

    private void OpenEditDialog(object sender, ElementEventArgs e)
    {
        OpenEditDialog();
    }

    /// <summary>The window to write the hero's new name.</summary>
    private void OpenEditDialog()
    {
        // A fresh field on each opening, filled with the current name and capped at 15 characters;
        // OnEditDialogClosed reads it.
        m_Name = new TextField();
        m_Name.MaxLength = 15;
        m_Name.Style = StyleSkinManager.GetStyle("TextFieldHero");
        m_Name.Value = m_Char.GetName();
        m_HTMLContent = new HTMLContent();
        m_HTMLContent.HtmlText = "<v><f><c><t text=" + Locale.GetText(ClientTextId.LBL_ERROR_INPUT_NAME_DESC) + ";><f></v>";
        DialogOptions traits = new DialogOptions();
        traits.Template = CreateEditDialogData();
        traits.WindowId = 1500;
        // The same id, 1500, goes on the options and on their template.
        traits.Template.id = traits.WindowId;
        traits.UseHtmlElements = true;
        traits.HtmlElements = new Dictionary<int, ElementClickInfo>();
        ElementClickInfo name = new ElementClickInfo();
        name.element = m_Name;
        traits.HtmlElements.Add(1, name);
        ElementClickInfo info = new ElementClickInfo();
        info.element = m_HTMLContent;
        traits.HtmlElements.Add(2, info);
        traits.Host = new DialogCallback(OnEditDialogClosed);
        ScreenBase.OpenDialog(new DialogController(traits));
    }

    private bool OnEditDialogClosed(object sender, DialogButton bt)
    {
        // Only Ok with a non-blank value renames, trimmed: " Hero 1 " becomes "Hero 1", all-space
        // input is ignored, and true is returned for every button.
        if (bt == DialogButton.Ok && m_Name != null && m_Name.Value.Trim() != string.Empty)
        {
            m_Char.SetUserName(m_Name.Value.Trim());
        }
        return true;
    }

    private void RefreshHeroPreview(object sender, ElementEventArgs e)
    {
        // Randomizes first, so the refresh below shows the new look.
        m_Char.RandomizeAppearance();
        RefreshHeroPreview();
    }

    /// <summary>The preview shows the hero as edited now.</summary>
    private void RefreshHeroPreview()
    {
        m_hero.ToggleButtonMale.Value = m_Char.CurrGender == Gender.male;
        m_hero.ToggleButtonFemale.Value = m_Char.CurrGender == Gender.female;
        m_hero.ToggleButton_Human.Value = m_Char.CurrRace == CharacterRace.human;
        m_hero.ToggleButton_Elf.Value = m_Char.CurrRace == CharacterRace.elf;
        m_hero.ToggleButton_Orc.Value = m_Char.CurrRace == CharacterRace.orc;
        m_startAnimation = AnimationClipHelper.GetClipByUser(m_Char);
        // With no clip for the current look, the preview keeps the clip it had.
        if (m_startAnimation == null)
        {
            return;
        }
        m_hero.AnimationsGUI.SpriteClip = m_startAnimation;
        m_hero.AnimationsGUI.Init(delegate(object s, EventArgs a)
        {
            m_hero.AnimationsGUI.Start(0);
        });
    }

    private void OnMaleSelected(object sender, ElementEventArgs e)
    {
        m_Char.CurrGender = Gender.male;
        RefreshHeroPreview();
    }

    private void OnFemaleSelected(object sender, ElementEventArgs e)
    {
        m_Char.CurrGender = Gender.female;
        RefreshHeroPreview();
    }

    private void SetRace(CharacterRace race)
    {
        m_Char.CurrRace = race;
        // The body index restarts at 1 with each race, since OnNextBodyClick counts bodies per
        // race and an index kept from the old race may lie past the new race's count.
        m_Char.SetBodyIndex(1);
        RefreshHeroPreview();
    }

    private void OnOrcSelected(object sender, ElementEventArgs e)
    {
        SetRace(CharacterRace.orc);
    }

    private void OnHumanSelected(object sender, ElementEventArgs e)
    {
        SetRace(CharacterRace.human);
    }

    private void OnElfSelected(object sender, ElementEventArgs e)
    {
        SetRace(CharacterRace.elf);
    }

    /// <summary>Save: the new look is bought (ChangeSkinPacket) when the hero has the shrooms.</summary>
    private void OnConfirmClicked(object sender, ElementEventArgs e)
    {
        if (m_Char.GetMushrooms() < skinCost)
        {
            // The notice's &value becomes the cost, and nothing is sent.
            World.ShowDialog("ib_notice", Locale.GetText(ClientTextId.LBL_WND_EDIT_HERO), Locale.GetText(ClientTextId.DLG_DEALER_NOT_SHROOMS_FOR_EDIT_HERO).Replace("&value", skinCost.ToString()), SoundKind.ui_negative);
            return;
        }
        // OnHeroChanged runs with false before the packet and with true once the answer arrives in
        // OnSkinChanged.
        OnHeroChanged(false);
        string name = m_hero.TextField.Value.Trim() != string.Empty ? m_hero.TextField.Value.Trim() : m_Char.GetName();
        ServerHandler.SendPacketWithHandler(new ChangeSkinPacket(name, m_Char.CurrRace, m_Char.CurrGender, m_Char.GetFaceID(), m_Char.GetBodyIndex()), OnSkinChanged);
    }

    private void OnSkinChanged(object sender, EventArgs e)
    {
        OnHeroChanged(true);
        // With the backup cleared, a later SaveHeroChanges returns at once and the saved look
        // stays.
        m_Char.m_BackUpChar = null;
        World.GoBack();
    }

    /// <summary>Leaving without saving: the hero gets back the look it had (the backup taken at Init).</summary>
    private void SaveHeroChanges()
    {
        UserProfile backUp = m_Char.m_BackUpChar;
        if (backUp == null)
        {
            return;
        }
        m_Char.SetBodyIndex(backUp.UserBodyIndex);
        m_Char.CurrGender = backUp.UserGender;
        m_Char.CurrRace = backUp.UserRace;
        m_Char.SetUserName(backUp.UserName);
        // Cleared, so a second call finds no backup and changes nothing.
        m_Char.m_BackUpChar = null;
    }
}
