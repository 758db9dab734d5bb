/*
 * Runs the arena screen where the player looks for an opponent. Init builds the Arena canvas,
 * fills the skill toolbar and creates the three tab views. Unless a pending opponent or a bool
 * state turns it off, Init also sends a FindOpponentPacket whose reply goes to OnOpponentFound.
 * Each frame, Update refreshes the fight-timer bar and Draw renders the canvas, the current tab
 * and the no-opponent overlay; both return early while arenaCanvas is null, which it stays when
 * Init returns before building it. OnDestroy releases the animations and clips the canvas loaded.
 */
using System.Collections.Generic;
using IxtaFen;
using UnityEngine;
using Canvas = IxtaFen.Canvas;

internal partial class FindOpponentScreen : ScreenBase
{
	private int maxCount = 100;

	private List<BattleAction> battleActions;

	private Arena arenaCanvas;

	internal string[] tabNames = new string[3]
	{
		"Ignore",
		"Ch_Warrior0rdwarfMale",
		"Creature_Wolf"
	};

	private SkillSearchCanvas skillSearchCanvas;

	private ItemTab itemTab;

	private TeamTab teamTab;

	private IxtaFen.Label infoLabel;

	/// <summary>
	/// Index of the tab Draw renders: 0 is the skill search canvas, 1 the item tab and 2 the team
	/// tab; any other value draws no tab.
	/// </summary>
	private int currentTab;

	private ClickDelegateHolder StartBattle = new ClickDelegateHolder();

	private SpriteAnimationClip animationClip;

	private PlayerData opponent;

	/// <summary>
	/// Remaining fight-timer seconds, refreshed by every Update while the canvas exists.
	/// </summary>
	private float timer;

	private NotOpponentCanvas notOpponentCanvas;

	/// <summary>
	/// Y positions of ButtonColored and the cost content, recorded in Init right after the canvas
	/// is built.
	/// </summary>
	private float buttonColoredY;

	private float costContentY;

	private SearchType searchType = SearchType.random;

	public bool UseAutoSearch = true;

	/// <summary>
	/// Static, so it outlives the screen instance. When it is set, Init sends no search, shows this
	/// opponent and starts the WaitForTime coroutine.
	/// </summary>
	private static PlayerData pendingOpponent;

	private static int cachedIndex;

	private static int cachedPage;

	internal override bool IsSendBlank()
	{
		return false;
	}

	protected override void Back(object sender, ElementEventArgs e)
	{
		// Consumes the current GUI event so the click that triggered Back is not handled again by
		// other controls in the same frame.
		if (UnityEngine.Event.current != null)
		{
			UnityEngine.Event.current.Use();
		}
		// During tutorial step 23, the only step this screen accepts, the back button does
		// nothing.
		if (m_Char.inTutorial && TutorialHandler.NextStep == 23)
		{
			return;
		}
		World.GoBack();
	}

	private void EatShroom()
	{
		// With no opponent loaded, the request carries an empty user id.
		string userId = string.Empty;
		if (opponent != null)
		{
			userId = opponent.m_UserID;
		}
		// The loading state and the EatShroom named lock are set before the packet goes out, and
		// OnShroomEaten receives the reply.
		World.Instance.GameStateHolder.SetLoading("EatShroom", true);
		ElementBase.NamedLocks.Add("EatShroom", 1);
		Packet packet = new EatShroomPacket(userId);
		ServerHandler.SendPacketWithHandler(packet, OnShroomEaten);
	}

	internal override void Update()
	{
		base.Update();
		if (arenaCanvas == null)
		{
			return;
		}
		timer = World.Instance.LoaderHandler.GetRemainingSeconds(TimerKind.fight_timer);
		// The fill is the remaining share of the timer length as a percentage, so 30 s left of 120
		// s gives 25; expired or negative time shows an empty bar.
		if (timer <= 0f)
		{
			arenaCanvas.ProgressBar_Timer.Value = 0f;
		}
		else
		{
			arenaCanvas.ProgressBar_Timer.Value = timer / World.Instance.LoaderHandler.GetTimerLength(TimerKind.fight_timer) * 100f;
		}
		arenaCanvas.ProgressBar_Timer.Text = World.Instance.LoaderHandler.GetRemainingText(TimerKind.fight_timer);
		// ShowSearchCost is called again only when whether the timer is running differs from
		// timerCostShown, so the cost display is rebuilt on that change and not every frame.
		if (timer > 0f != timerCostShown)
		{
			ShowSearchCost();
		}
	}

	internal override void Draw()
	{
		if (arenaCanvas == null)
		{
			return;
		}
		arenaCanvas.Draw();
		switch (currentTab)
		{
		case 0:
			skillSearchCanvas.Draw();
			break;
		case 1:
			itemTab.Draw();
			break;
		case 2:
			teamTab.Draw();
			break;
		}
		// The no-opponent overlay is drawn after the tab, and base.Draw comes last.
		if (notOpponentCanvas.Visible)
		{
			notOpponentCanvas.Draw();
		}
		base.Draw();
	}

	internal override ScreenId ScreenID
	{
		get
		{
			return ScreenId.arena;
		}
	}

	internal override void Show(bool bShow)
	{
	}

	internal override int GetStartStepTutorial(int step)
	{
		// The tutorial always enters this screen at step 23, matching IsPossibleTutorStep.
		return 23;
	}

	protected override bool IsPossibleTutorStep(int step)
	{
		int num = step;
		if (num == 23)
		{
			return true;
		}
		return false;
	}

	internal override void ShowHUD()
	{
	}

	internal override void Init(object state)
	{
		// The guard keeps a repeated Init from adding StartBattle a second time.
		if (!m_CallBackWraps.ContainsKey("StartBattle"))
		{
			m_CallBackWraps.Add("StartBattle", this.StartBattle);
		}
		// In the tutorial, a saved FightLogID other than "-1" replays that fight: the log is
		// requested, OnAttackAnswer handles the reply, and the rest of Init is skipped.
		if (m_Char.inTutorial)
		{
			string value = World.Instance.Preferences.GetValue("FightLogID", "-1");
			if (value != "-1")
			{
				Packet packet = new PacketGetFightLog(value);
				ServerHandler.SendPacketWithHandler(packet, OnAttackAnswer);
				return;
			}
		}
		if (ScreenHandler.CurrentState == LoadState.done)
		{
			InitMusic(m_BgMusicClipName);
		}
		EnableFinalizeFadeIn = false;
		// flag decides whether a search is sent; any bool state, true or false, turns it off, and
		// so does a pending opponent.
		bool flag = true;
		if (state != null && state.GetType() == typeof(bool))
		{
			flag = false;
		}
		// If the fight timer cannot be started, Init stops here without building the canvas.
		if (!World.Instance.LoaderHandler.CanStartTimer(TimerKind.fight_timer, false))
		{
			return;
		}
		if (pendingOpponent != null)
		{
			flag = false;
		}
		AnimationCleaner.UnloadAllClips();
		arenaCanvas = new Arena();
		if (ScreenScaler.GetScreenType() == 0)
		{
			ResourceCallback fontCallback = new ResourceCallback(OnAttackFontLoaded, null);
			arenaCanvas.Btn_Attack.Font = ResourceCache.Load("font_5", fontCallback) as Font;
		}
		string text = string.Empty;
		// Tutorial bot name; when it is present, the search targets it by id instead of a random
		// opponent.
		if (m_Char.inTutorial)
		{
			text = World.Instance.Preferences.GetValue("TUTOR_BOT_NAME", string.Empty);
		}
		if (flag)
		{
			Packet packet2 = null;
			if (text == string.Empty)
			{
				packet2 = new FindOpponentPacket(SearchType.random, null);
			}
			else
			{
				packet2 = new FindOpponentPacket(SearchType.id, text);
			}
			ServerHandler.SendPacketWithHandler(packet2, OnOpponentFound);
		}
		arenaCanvas.Btn_Attack.ClickEvent = OnAttackClick;
		arenaCanvas.Rect = World.BaseWindowRect;
		if (ScreenScaler.GetScreenType() == 0)
		{
			// Rect is a struct, so this copy is edited and then assigned back at the end of the
			// block.
			Rect rect = arenaCanvas.OpponentName_Label.Rect;
			rect.width = 41f;
			rect.x = 1f;
			arenaCanvas.OpponentName_Label.Style.border.left = 25;
			arenaCanvas.OpponentName_Label.Style.border.right = 25;
			arenaCanvas.OpponentName_Label.Font = ResourceCache.Load("font_4") as Font;
			arenaCanvas.OpponentName_Label.Rect = rect;
		}
		m_BackBtn.Rect = arenaCanvas.DesignRectTemplate.ScreenRect;
		arenaCanvas.WindowEx.TitleText = "FIND AN OPPONENT";
		arenaCanvas.WindowEx.ButtonContents = new GUIContent[3];
		arenaCanvas.WindowEx.ButtonContents[0] = new GUIContent(Locale.GetText(ClientTextId.LBL_TAB_FIND_BY_SKILL));
		arenaCanvas.WindowEx.ButtonContents[1] = new GUIContent(Locale.GetText(ClientTextId.LBL_TAB_FIND_BY_NAME));
		arenaCanvas.WindowEx.ButtonContents[2] = new GUIContent(Locale.GetText(ClientTextId.LBL_TAB_ZOMBIE));
		arenaCanvas.WindowEx.TitleText = Locale.GetText(ClientTextId.LBL_WND_FIND_AN_OPPONENT);
		arenaCanvas.WindowEx.ClickEvent = OnTabClick;
		arenaCanvas.Toolbar.Contents = new ContentElement[3];
		arenaCanvas.Toolbar.Contents[0] = new ContentElement(new GUIContent(Locale.GetText(ClientTextId.LBL_SKILLS)), arenaCanvas.Toolbar.Style);
		arenaCanvas.Toolbar.Contents[1] = new ContentElement(new GUIContent(Locale.GetText(ClientTextId.LBL_YOURS)), arenaCanvas.Toolbar.Style);
		arenaCanvas.Toolbar.Contents[2] = new ContentElement(new GUIContent(Locale.GetText(ClientTextId.LBL_HIS)), arenaCanvas.Toolbar.Style);
		arenaCanvas.Toolbar_1.Contents = new ContentElement[15];
		// Slots 0-4 hold the attack, defence, agility, health and luck icons. Each load passes its
		// slot index to OnTabIconLoaded, and the icon is assigned here directly only when
		// World.UseResources is false.
		string texture = TextureManager.GetTexture(SkillType.attack);
		ResourceCallback iconCallback = new ResourceCallback(OnTabIconLoaded, 0);
		Texture2D image = ResourceCache.Load(texture, iconCallback) as Texture2D;
		if (!World.UseResources)
		{
			arenaCanvas.Toolbar_1.Contents[0] = new ContentElement(new GUIContent(image), arenaCanvas.Toolbar.Style);
		}
		texture = TextureManager.GetTexture(SkillType.defence);
		iconCallback = new ResourceCallback(OnTabIconLoaded, 1);
		image = (ResourceCache.Load(texture, iconCallback) as Texture2D);
		if (!World.UseResources)
		{
			arenaCanvas.Toolbar_1.Contents[1] = new ContentElement(new GUIContent(image), arenaCanvas.Toolbar.Style);
		}
		texture = TextureManager.GetTexture(SkillType.agility);
		iconCallback = new ResourceCallback(OnTabIconLoaded, 2);
		image = (ResourceCache.Load(texture, iconCallback) as Texture2D);
		if (!World.UseResources)
		{
			arenaCanvas.Toolbar_1.Contents[2] = new ContentElement(new GUIContent(image), arenaCanvas.Toolbar.Style);
		}
		texture = TextureManager.GetTexture(SkillType.health);
		iconCallback = new ResourceCallback(OnTabIconLoaded, 3);
		image = (ResourceCache.Load(texture, iconCallback) as Texture2D);
		if (!World.UseResources)
		{
			arenaCanvas.Toolbar_1.Contents[3] = new ContentElement(new GUIContent(image), arenaCanvas.Toolbar.Style);
		}
		texture = TextureManager.GetTexture(SkillType.luck);
		iconCallback = new ResourceCallback(OnTabIconLoaded, 4);
		image = (ResourceCache.Load(texture, iconCallback) as Texture2D);
		if (!World.UseResources)
		{
			arenaCanvas.Toolbar_1.Contents[4] = new ContentElement(new GUIContent(image), arenaCanvas.Toolbar.Style);
		}
		// Slots 5-9 show, for skill types 1 to 5, the skill total plus any item boost, tinted with
		// the skill's boost color only when the boost is positive. For example, a total of 12 with
		// boost 3 shows a tinted "15", and boost -2 shows "10" in white.
		Dictionary<SkillType, int> dictionary = new Dictionary<SkillType, int>();
		m_Char.AddBoostSkills(ItemFilter.all, ref dictionary);
		int num = 5;
		for (int i = 1; i < 6; i++)
		{
			int num2 = m_Char.GetSkillTotal((SkillType)i);
			Color color = Color.white;
			if (dictionary.ContainsKey((SkillType)i))
			{
				int num3 = dictionary[(SkillType)i];
				if (num3 > 0)
				{
					color = IxtaFen.ColorPalette.GetBoostColorBySkill((SkillType)i);
				}
				num2 += num3;
			}
			arenaCanvas.Toolbar_1.Contents[num] = new ContentElement(new GUIContent(num2.ToString()), arenaCanvas.Toolbar.Style, color);
			num++;
		}
		// Slots 10-14 are blank and complete the 15-entry toolbar.
		arenaCanvas.Toolbar_1.Contents[10] = new ContentElement(new GUIContent(string.Empty), arenaCanvas.Toolbar.Style);
		arenaCanvas.Toolbar_1.Contents[11] = new ContentElement(new GUIContent(string.Empty), arenaCanvas.Toolbar.Style);
		arenaCanvas.Toolbar_1.Contents[12] = new ContentElement(new GUIContent(string.Empty), arenaCanvas.Toolbar.Style);
		arenaCanvas.Toolbar_1.Contents[13] = new ContentElement(new GUIContent(string.Empty), arenaCanvas.Toolbar.Style);
		arenaCanvas.Toolbar_1.Contents[14] = new ContentElement(new GUIContent(string.Empty), arenaCanvas.Toolbar.Style);
		// The tab views are created before RestoreTab and ShowCurrentTab run.
		CreateSkillSearchCanvas();
		CreateItemTab();
		CreateTeamTab();
		RestoreTab();
		// The search button starts disabled, and its clicks go to OnSearchClick.
		arenaCanvas.ButtonColored.IsEnabled = false;
		arenaCanvas.ButtonColored.ClickEvent = OnSearchClick;
		arenaCanvas.ProgressBar_Timer.Value = 100f;
		buttonColoredY = arenaCanvas.ButtonColored.Rect.y;
		costContentY = arenaCanvas.HTMLContent_Cost.Rect.y;
		notOpponentCanvas = new NotOpponentCanvas();
		notOpponentCanvas.Rect = arenaCanvas.DesignRect_NotOpponent.ScreenRect;
		notOpponentCanvas.Visible = false;
		arenaCanvas.Toolbar.Value = -1;
		arenaCanvas.Toolbar_1.Value = -1;
		arenaCanvas.HTMLContent.HtmlText = "<h><v><f><c><t text=[loc:918]><f></v></h>";
		ShowCurrentTab();
		ShowSearchCost();
		// A pending opponent is shown at once, and WaitForTime is started with OnOpponentWaitDone
		// as its callback and 1f as its argument.
		if (pendingOpponent != null)
		{
			ShowPendingOpponent();
			ResourceCallback waitCallback = new ResourceCallback(OnOpponentWaitDone, 1f);
			World.Instance.StartNamedCoroutine("WaitForTime", waitCallback);
		}
	}

	public void FindByName(string opponentName)
	{
		// An empty name sends nothing; FindById has no such check.
		if (opponentName != string.Empty)
		{
			Packet packet = new FindOpponentPacket(SearchType.name, opponentName);
			ServerHandler.SendPacketWithHandler(packet, OnOpponentFound);
		}
	}

	public void FindById(string id)
	{
		Packet packet = new FindOpponentPacket(SearchType.id, id);
		ServerHandler.SendPacketWithHandler(packet, OnOpponentFound);
	}

	protected override void OnDestroy()
	{
		// The null checks cover a screen whose Init returned before creating the canvas or the
		// overlay.
		if (arenaCanvas != null && arenaCanvas.AnimationsGUI != null)
		{
			arenaCanvas.AnimationsGUI.Delete();
		}
		if (arenaCanvas != null && arenaCanvas.DrawTextureAnimBg != null)
		{
			arenaCanvas.DrawTextureAnimBg.Delete();
		}
		AnimationCleaner.UnloadAllClips();
		if (notOpponentCanvas != null)
		{
			notOpponentCanvas.Delete();
		}
	}

	public override Canvas GetScreenCanvas()
	{
		return arenaCanvas;
	}
}
