/*
 * Shows a language picker dialog with six flag buttons and reports the chosen button id when the
 * dialog closes. Init builds one RButton per flag through CreateFlagButton, keys each one 0 to 5
 * in both flagButtons and the dialog's HTML elements, and opens the dialog. OnClick keeps
 * selectedId and the buttons' selected flags in step, and OnClose passes selectedId to the
 * callback given to the constructor.
 */
using IxtaFen;
using System.Collections.Generic;
using UnityEngine;

using ElementCallback = IxtaFen.ElementBase.ClickEventDelegate;

partial class LanguageSelectDialog
{
    private Dictionary<int, RButton> flagButtons = new Dictionary<int, RButton>();
    private ElementCallback onCloseDelegate;
    /// <summary>
    /// Id of the chosen flag. It starts as the constructor argument and may be replaced during Init
    /// and by clicks.
    /// </summary>
    private int selectedId;

    internal LanguageSelectDialog(int _selectedID, ElementCallback _onCloseDelegate)
    {
        this.onCloseDelegate = _onCloseDelegate;
        // This must be set before Init runs, because CreateFlagButton may overwrite it with the
        // system language's button.
        this.selectedId = _selectedID;
        this.Init();
    }

    private void Init()
    {
        DialogWindowData form_user = World.CreateDefaultDialog();
        // Maps the device language to one of the six flags so that the matching button can start
        // selected.
        SystemLanguage systemLanguage = this.ToSupportedLanguage(Application.systemLanguage);
        DialogOptions traits = new DialogOptions();
        traits.WindowId = 160;
        traits.HtmlElements = new Dictionary<int, ElementClickInfo>();
        ElementClickInfo clickInfo = new ElementClickInfo();
        // Only English and Russian are created enabled. The other four flags are created disabled,
        // so their selected argument is ignored.
        this.flagButtons.Add(0, this.CreateFlagButton(0, "flag_english", true, SystemLanguage.English == systemLanguage));
        clickInfo.element = this.flagButtons[0];
        traits.HtmlElements.Add(0, clickInfo);
        clickInfo = new ElementClickInfo();
        this.flagButtons.Add(1, this.CreateFlagButton(1, "flag_russian", true, SystemLanguage.Russian == systemLanguage));
        clickInfo.element = this.flagButtons[1];
        traits.HtmlElements.Add(1, clickInfo);
        clickInfo = new ElementClickInfo();
        this.flagButtons.Add(2, this.CreateFlagButton(2, "flag_chinese", false, SystemLanguage.Chinese == systemLanguage));
        clickInfo.element = this.flagButtons[2];
        traits.HtmlElements.Add(2, clickInfo);
        clickInfo = new ElementClickInfo();
        this.flagButtons.Add(3, this.CreateFlagButton(3, "flag_french", false, SystemLanguage.French == systemLanguage));
        clickInfo.element = this.flagButtons[3];
        traits.HtmlElements.Add(3, clickInfo);
        clickInfo = new ElementClickInfo();
        this.flagButtons.Add(4, this.CreateFlagButton(4, "flag_german", false, SystemLanguage.German == systemLanguage));
        clickInfo.element = this.flagButtons[4];
        traits.HtmlElements.Add(4, clickInfo);
        clickInfo = new ElementClickInfo();
        this.flagButtons.Add(5, this.CreateFlagButton(5, "flag_spanish", false, SystemLanguage.Spanish == systemLanguage));
        clickInfo.element = this.flagButtons[5];
        traits.HtmlElements.Add(5, clickInfo);
        // The dialog calls OnClose when it closes, and OnClose forwards the current selection.
        traits.Host = new DialogCallback(this.OnClose);
        traits.UseHtmlElements = true;
        DialogController frm = new DialogController(traits);
        ScreenBase.OpenDialog(frm);
    }

    /// <summary>
    /// Passes selectedId as the sender argument with null event data, then returns true to the
    /// dialog.
    /// </summary>
    private bool OnClose(object sender, DialogButton btn)
    {
        if (this.onCloseDelegate != null)
        {
            this.onCloseDelegate(this.selectedId, null);
        }

        return true;
    }

    /// <summary>
    /// Builds one borderless flag button with id ellId. The selected state is applied only to
    /// enabled buttons, and a selected button also becomes selectedId; with a Ukrainian system
    /// language, button 1 is selected and selectedId becomes 1. For Spanish, French, German or
    /// Chinese nothing is preselected and the constructor's id stays.
    /// </summary>
    private RButton CreateFlagButton(int ellId, string texture, bool isEnable, bool selected)
    {
        if (World.UseDebugLog) Debug.LogError("sel ------- " + texture + " " + selected + " " + Application.systemLanguage);
        RButton button = new RButton();
        button.m_BorderTop = 0;
        button.m_BorderBottom = 0;
        button.m_BorderLeft = 0;
        button.m_BorderRight = 0;
        button.set_ClickEvent(this.OnClick);
        button.set_AudioClipName("ui_click");
        button.set_ElementID(ellId);
        button.set_IsEnabled(isEnable);
        if (isEnable)
        {
            button.set_IsSelected(selected);
            if (selected) this.selectedId = ellId;
        }
        button.set_ScaleMode(ScaleMode.ScaleToFit);

        // Four texture variants are loaded from the base name with suffixes: "_gl" for active,
        // "_ov" for hover, no suffix for normal and "_di" for disabled. Each load is given its own
        // callback built with this button.
        ResourceCallback textureLoader;
        textureLoader = new ResourceCallback(new LoadCallback(this.OnActiveTextureLoaded), button);
        button.set_TextureActive((Texture2D)ResourceCache.Load(texture + "_gl", textureLoader));
        ResourceCallback hoverLoader = new ResourceCallback(new LoadCallback(this.OnHoverTextureLoaded), button);
        button.set_TextureHover((Texture2D)ResourceCache.Load(texture + "_ov", hoverLoader));
        ResourceCallback normalLoader = new ResourceCallback(new LoadCallback(this.OnNormalTextureLoaded), button);
        button.set_TextureNormal((Texture2D)ResourceCache.Load(texture, normalLoader));
        ResourceCallback disabledLoader = new ResourceCallback(new LoadCallback(this.OnDisabledTextureLoaded), button);
        button.set_TextureDisable((Texture2D)ResourceCache.Load(texture + "_di", disabledLoader));

        return button;
    }

    /// <summary>
    /// Clicking the current choice just sets it selected again. Clicking another button makes it
    /// the choice and clears the selected flag on every other enabled button; the clicked button's
    /// own flag is not set here.
    /// </summary>
    private void OnClick(object sender, ElementEventArgs eventData)
    {
        int id = ((RButton)sender).get_ElementID();
        if (id == this.selectedId)
        {
            ((RButton)sender).set_IsSelected(true);
        }
        else
        {
            this.selectedId = id;
            foreach (KeyValuePair<int, RButton> kvp in this.flagButtons)
            {
                if ((kvp.Value.get_IsEnabled() && (kvp.Value.get_ElementID() != id)) && kvp.Value.get_IsSelected())
                {
                    kvp.Value.set_IsSelected(false);
                }
            }
        }
    }

    /// <summary>
    /// Any language not listed falls back to English, and Belarusian and Ukrainian map to Russian.
    /// </summary>
    private SystemLanguage ToSupportedLanguage(SystemLanguage sl)
    {
        SystemLanguage supported = SystemLanguage.English;
        switch (sl)
        {
            case SystemLanguage.Russian:
                supported = SystemLanguage.Russian;
                break;

            case SystemLanguage.Belarusian:
                supported = SystemLanguage.Russian;
                break;

            case SystemLanguage.Ukrainian:
                supported = SystemLanguage.Russian;
                break;

            case SystemLanguage.Spanish:
                supported = SystemLanguage.Spanish;
                break;

            case SystemLanguage.French:
                supported = SystemLanguage.French;
                break;

            case SystemLanguage.Chinese:
                supported = SystemLanguage.Chinese;
                break;

            case SystemLanguage.German:
                supported = SystemLanguage.German;
                break;
        }

        return supported;
    }
}
