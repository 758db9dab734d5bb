/*
 * Guild screen. It shows a tabbed window whose Tab and Configuration setters switch the visible
 * detail panel, and Draw then renders the guild canvas plus the active panel. GetState saves the
 * current tab and Init restores it, defaulting to structure. A player with no guild gets a dialog
 * with a name field on entry. Update sends a members-list request at most once per five minutes,
 * and only after something sets the request flag. OnDestroy destroys and drops the static chat
 * message cache.
 */
using System;
using System.Collections.Generic;
using UnityEngine;using IxtaFen;

using Debug = UnityEngine.Debug;

partial class GuildScreen : ScreenBase
{
    public const int MIN_NAME_LENGTH = 2;
    public const int MAX_NAME_LENGTH = 16;
    /// <summary>
    /// 300 seconds between members-list requests.
    /// </summary>
    public const float TIME_MEMBERS_UPDATE = 5 * 60;
    private GuildCanvas m_guildCanvas;
    private GuildStructureCanvas m_structure;
    private GuildWarCanvas m_detailsWar;
    private GuildWarBattleCanvas m_battleConfig;
    private ChatPanel m_chat;
    private GuildTab m_tab;
    private GuildWarView m_configuration;
    private IxtaFen.ButtonColored m_bPlaceEdit;
    private IxtaFen.ButtonColored m_bPlaceWarWar;
    private IxtaFen.ButtonColored m_bPlaceWarConfigBattle;
    private IxtaFen.ButtonColored m_bPlaceWarConfigStatus;

    private bool m_bIsNeedToUpdateMembersList = false;
    /// <summary>
    /// Starting at minus the interval lets the first request go out at once. At Time.time = 10, the
    /// difference is 10 - (-300) = 310, which is more than 300.
    /// </summary>
    private float m_curUpdateMemberListTimer = -TIME_MEMBERS_UPDATE;

    /// <summary>
    /// Layout markup for four blocks in a two-by-two grid, with the placeholders &amp;block1 to
    /// &amp;block4.
    /// </summary>
    private string m_blocksLayout = "<v>\r\n                      <h  height=50%;><v width=25%;>&block1</v><v width=25%;>&block2</v></h>\r\n                      <h  height=50%;><v width=25%;>&block3</v><v width=25%;>&block4</v></h>\r\n                     </v>";
    /// <summary>
    /// Template for a single block, with icon, description, button-id and cost placeholders.
    /// </summary>
    private string m_blockTemplate = "<h>\r\n                     <f>\r\n                     <v width=25%; height=25%;>\r\n                     <f>\r\n                     <i  width=20%; height=20%; scale=ScaleToFit; src=val_icon;>\r\n                     <f>\r\n                     </v>\r\n                     <f>\r\n                     <v width=25%; height=25%;>\r\n                     <f>\r\n                     <t text=val_text_desc;>\r\n                     <f>\r\n                     </v>\r\n                     <f>\r\n                     </h>\r\n                     <f>\r\n                     <h>\r\n                     <f>\r\n                     <v>\r\n                     <f>\r\n                     <e eid=&btn_id; width=20%; height=15%;>\r\n                     <f>\r\n                     </v>\r\n                     <v>\r\n                     <f>\r\n                     <t text=val_text_cost;>\r\n                     <f>\r\n                     </v>\r\n                     <f>\r\n                     </h>";
    private IxtaFen.TextField m_guildName;

    /// <summary>
    /// Setting the same tab again does nothing. A new value shows that tab's panel, and edit is
    /// handled like the others.
    /// </summary>
    private GuildTab Tab
    {
        get
        {
            return m_tab;
        }
        set
        {
            if (m_tab == value)
            {
                return;
            }
            m_tab = value;
            switch (m_tab)
            {
            case GuildTab.structure:
                ShowDetailsStructure();
                break;
            case GuildTab.chat:
                ShowChat();
                break;
            case GuildTab.edit:
                ShowDetailsEdit();
                break;
            case GuildTab.war:
                ShowDetailsWar();
                break;
            }
        }
    }

    /// <summary>
    /// Same pattern for the war sub-view. The items view opens ShowConfiguration.
    /// </summary>
    private GuildWarView Configuration
    {
        get
        {
            return m_configuration;
        }
        set
        {
            if (m_configuration == value)
            {
                return;
            }
            m_configuration = value;
            switch (m_configuration)
            {
            case GuildWarView.battle:
                ShowConfigBattle();
                break;
            case GuildWarView.war_status:
                ShowConfigStatus();
                break;
            case GuildWarView.items:
                ShowConfiguration();
                break;
            }
        }
    }

    internal override object GetState()
    {
        return new GuildScreenState { Tab = m_tab };
    }

    #region Draw and Update
    internal override void Draw()
    {
        m_guildCanvas.Draw();
        // The war tab draws its battle panel only in the battle sub-view. Items and war_status add
        // nothing here.
        switch (m_tab)
        {
            case GuildTab.structure: m_structure.Draw(); break;
            case GuildTab.chat: m_chat.Draw(); break;
            case GuildTab.war:
                m_detailsWar.Draw();
                switch (m_configuration)
                {
                    case GuildWarView.battle: 
                        m_battleConfig.Draw(); break;
                    case GuildWarView.items: break;
                    case GuildWarView.war_status:break;
                }
                break;
        }

        base.Draw();
    }
    #endregion
    internal override ScreenId ScreenID
    {
        get { return ScreenId.guild; }
    }
    internal override int GetStartStepTutorial(int step)
    {
        return -1;
    }

    internal override void ShowHUD()
    {
    }

    internal override void Init(object state)
    {
        if(ScreenHandler.CurrentState == LoadState.done)
        {
            InitMusic(m_BgMusicClipName);
        }

        m_guildCanvas = new GuildCanvas();
        m_guildCanvas.Rect = World.BaseWindowRect;

        m_BackBtn.Rect = m_guildCanvas.DesignRectTemplate.ScreenRect;

        // Four tab titles: structure, chat, war, and add requests.
        GUIContent[] titles = new GUIContent[4];
        titles[0] = new GUIContent(Locale.GetText(ClientTextId.GUILD_LBL_STRUCTURE));
        titles[1] = new GUIContent(Locale.GetText(ClientTextId.GUILD_CHAT));
        titles[2] = new GUIContent(Locale.GetText(ClientTextId.WAR));
        titles[3] = new GUIContent(Locale.GetText(ClientTextId.GUILD_ADD_REQUESTS));
        m_guildCanvas.WindowEx.ButtonContents = titles;
        m_guildCanvas.WindowEx.ShowTitle = true;
        m_guildCanvas.WindowEx.TitleText = Locale.GetText(ClientTextId.LBL_GUILD);
        m_guildCanvas.WindowEx.ClickEvent = new IxtaFen.ElementBase.ClickEventDelegate(TabSelected);
        // A missing or different-typed state falls back to the structure tab. Assigning Tab runs
        // the matching Show method.
        GuildScreenState currTap = state as GuildScreenState;
        if (currTap == null)
        {
            Tab = GuildTab.structure;
        }
        else
        {
            Tab = currTap.Tab;
        }

        // A guild id of 0 or less means the player has no guild, so a dialog with a name field is
        // opened.
        if (m_Char.GetGuildId() <= 0)
        {
            m_guildName = new IxtaFen.TextField();
            m_guildName.MaxLength = 15;
            m_guildName.Style = StyleSkinManager.GetStyle("TextFieldHero");
            DialogOptions setting = new DialogOptions();
			setting.WindowId = 157;
            setting.SetHost( new DialogCallback( OnCloseMSGGuildPriceBox ) );

            // The name field is embedded in the dialog as HTML element 0, and the price text is
            // supplied as the "value" parameter.
            setting.HtmlElements = new System.Collections.Generic.Dictionary<int, IxtaFen.ElementClickInfo>();
            IxtaFen.ElementClickInfo container = new IxtaFen.ElementClickInfo();
            container.element = m_guildName;
            setting.HtmlElements.Add(0, container);
            setting.UseHtmlElements = true;
            setting.UseHtmlParams = true;
            setting.HtmlParams = new System.Collections.Generic.Dictionary<string, object>();
            setting.HtmlParams.Add("value", "[c:#dc66c2ff]10 [i:i_shroo]");
            ScreenBase.OpenDialog(new DialogController(setting));
        }
    }


    public override IxtaFen.Canvas GetScreenCanvas()
    {
        return m_guildCanvas;
    }

    internal override void Update()
    {
        //обновление списка участников гильдии
        if (m_bIsNeedToUpdateMembersList && UnityEngine.Time.time - m_curUpdateMemberListTimer > TIME_MEMBERS_UPDATE)
        {
            m_curUpdateMemberListTimer = UnityEngine.Time.time;
            m_bIsNeedToUpdateMembersList = false;
            Packet q = new GuildMembersPacket(m_Char.GetGuildId());
            ServerHandler.SendPacketWithHandler(q, new System.EventHandler(OnGetGuildMembersListResult));
        }

        base.Update();
    }




    protected override void OnDestroy()
    {
        // Cached chat messages are destroyed before the static cache is cleared and set to null,
        // so the next screen starts with a fresh cache.
        if (ChatPanel.contentCache != null)
        {
            foreach (KeyValuePair<string, ChatMessage> message in ChatPanel.contentCache)
            {
                message.Value.Destroy();
            }
            ChatPanel.contentCache.Clear();
        }
        ChatPanel.contentCache = null;
    }

}
