/*
 * Runs the merchant trading screen, and holds several small helpers used by other screens.
 * MerchantScreen.Init builds the layout, tabs and category entries, and registers handlers on the
 * player, the merchant inventory and the timer manager; OnDestroy removes those handlers and
 * deletes the panels. On mouse up, Draw hands a dragged item to DropDraggedItem, and the sell, bag
 * and equip paths move gold and mushrooms by the item's BuyCost or SellCost while recording the
 * trade in the MerchantInventory. While trades are pending, Back, Close and GoToScreen stop and
 * open a confirm dialog built from the inventory's XML. The file also holds mansion screen setup,
 * a tooltip canvas and controller, a range parser, a packet description and a cost-to-markup
 * formatter.
 */
using System;
using System.Collections.Generic;
using IxtaFen;
using UnityEngine;

partial class MerchantScreen : ScreenBase
{
	Texture2D blackSlotTexture = null;

	private Vector2 scrollPosition = Vector2.zero;

	/// <summary>
	/// Static, so the selected tab index is shared by every MerchantScreen instance and outlives a
	/// single screen.
	/// </summary>
	private static int tabIndex = 0;

	private List<BattleAction> actions;

	private FightTimerView fightTimerView;

	internal bool isPanelVisible = true;

	private MerchantWindowLayout layout;

	private SlotListPanel bagPanel;

	private MerchantSlotPanel merchantPanel;

	private MerchantInventory merchantInventory;
	private Texture2D redSlotTexture;
	private EquipPanel equipPanel;
	private EquipSlotsCanvas equipSlotsCanvas;

	private HolderFilter holderFilter = HolderFilter.skills;
	private ItemCategory itemCategory;
	private SpriteAnimationClip animationClip;
	private List<Item> playerItems = new List<Item>();

	/// <summary>
	/// -1 means no slot is selected.
	/// </summary>
	private int selectedSlot = -1;
	private bool isClosingByBack = false;
	private int hoveredSlot = -1;
	/// <summary>
	/// Set on MouseDown and reset to zero on MouseUp inside Draw.
	/// </summary>
	private Vector2 pressPosition = Vector2.zero;
	/// <summary>
	/// Set by ShowConfirmDialog so the dialog result handler knows whether the close was meant to
	/// exit.
	/// </summary>
	private bool exitOnClose;
	/// <summary>
	/// Stored by ShowConfirmDialog; Close invokes it once when nothing is pending, then clears it
	/// so it cannot fire twice.
	/// </summary>
	private EventHandler closeCallback;
	/// <summary>
	/// Target screen remembered by GoToScreen while the confirm dialog is open, for OnConfirmClosed
	/// to use.
	/// </summary>
	private ScreenId pendingScreen;
	private Rect selectionRect;
	/// <summary>
	/// Static flag: Update clears it and calls Refresh once for each time it is set.
	/// </summary>
	private static bool needsRefresh;

	internal MerchantScreen()
	{
    	m_Char.ResetState();
	}

	/// <summary>
	/// Passes both flags to the merchant inventory's rollback for the current player, then rebuilds
	/// the view with UpdateView(false).
	/// </summary>
	internal void RollbackPurchase(bool rolback, bool rollback_money)
	{
		merchantInventory.RollbackMerchant(m_Char, rolback, rollback_money);
		UpdateView(false);
	}

	internal Item FindItemInSlot(int slot, ItemCategory fltr)
	{
		// The merchant inventory exists only after Init, so earlier lookups return null.
		if (merchantInventory != null)
		{
			return merchantInventory.GetItemAt(slot, fltr);
		}

		return null;
	}

	internal override void Reload()
	{
		m_Char.InitItems();
	}

	protected override void OnDestroy()
	{
		// Undoes the registrations made in Init: camera, bag and equip handlers on the player,
		// then the merchant update handler and the fight timer request further down.
		m_Char.RemoveHandler(new CameraPosDelegate(OnCameraPosition));
		m_Char.RemoveHandler(new EventHandler(OnBagChanged), ContainerEvent.ContainsBagChanged);
        m_Char.RemoveHandler(new EventHandler(OnEquipChanged), ContainerEvent.ContainsEquipChanged);
		merchantInventory.Release();
		// Clears the texture of each action, skipping null entries.
		for (int i = 0; i < actions.Count; i++)
		{
			if (actions[i] != null)
			{
				actions[i].Texture = null;
			}
		}
		MerchantInventory.RemoveUpdateHandler(new EventHandler(OnMerchantUpdated));
		TimerManager.RemoveRequest(new EventRequest(FightTimerView.OnFightTimerChanged));
		layout.AnimationsGUI.Delete();
		layout.DrawTextureAnimBg.Delete();
		AnimationCleaner.Cleanup();
		redSlotTexture = null;
		equipPanel.Delete();
		equipPanel = null;
		equipSlotsCanvas.Delete();
		equipSlotsCanvas = null;
		animationClip = null;
		blackSlotTexture = null;
		layout.Delete();
		merchantPanel.Delete();
		bagPanel.Delete();
	}
	private bool isInitialized = false;
	internal override void Draw()
	{
		// After Init sets isInitialized, events other than Layout and Repaint return here; before
		// that, every event type runs the full body.
		if (isInitialized && Event.current.type != EventType.Layout && Event.current.type != EventType.Repaint)
		{
			return;
		}
		// Mouse-up is read before layout.Draw, so the drop below still happens even if the layout
		// handles the event.
		bool flag = Event.current.type == EventType.MouseUp;
		layout.Draw();
		if (fightTimerView != null)
		{
			fightTimerView.Draw();
		}
		if (Event.current.type == EventType.MouseDown)
		{
			pressPosition = Event.current.mousePosition;
		}
		if (flag)
		{
			pressPosition = Vector2.zero;
			// A drop is attempted only when a drag exists and still carries an item.
			if (InventoryManager.DraggedItem != null && InventoryManager.DraggedItem.item != null)
			{
				DropDraggedItem(false);
			}
		}
		if (equipPanel != null && equipPanel.isEnabled)
		{
			equipSlotsCanvas.Draw();
		}
		if (equipPanel != null && equipPanel.SelectedIndex() > -1)
		{
			if (Event.current.type == EventType.Layout)
			{
				// The selection rectangle is computed in the Layout pass and reused in Repaint, so
				// both passes use the same rectangle.
				selectionRect = equipPanel.GetSelectionRect(equipPanel.SelectedIndex(), redSlotTexture);
			}
			if (Event.current.type == EventType.Repaint)
			{
				GUI.DrawTexture(selectionRect, redSlotTexture);
			}
		}
		if (Event.current.type == EventType.Layout)
		{
			// The new-items button turns red and blinking when there are new items outside the
			// tutorial; otherwise it is disabled. Blinking is stopped only while in the tutorial.
			if (this.HasNewItems() && !m_Char.inTutorial)
			{
				// The colour check keeps the button from being reset to blinking on every Layout
				// pass.
				if (this.layout.ButtonColored_NewItems.EColor != PlayerAttribute.red)
				{
					this.layout.ButtonColored_NewItems.EColor = PlayerAttribute.red;
					this.layout.ButtonColored_NewItems.isBlinking = true;
				}
			}
			else
			{
				if (this.layout.ButtonColored_NewItems.EColor != PlayerAttribute.disabled)
				{
					this.layout.ButtonColored_NewItems.EColor = PlayerAttribute.disabled;
				}
				if (m_Char.inTutorial)
				{
					this.layout.ButtonColored_NewItems.isBlinking = false;
				}
			}
		}
		if (merchantPanel != null && isPanelVisible)
		{
			merchantPanel.Draw();
		}
		if (bagPanel != null)
		{
			bagPanel.Draw();
		}
		// The dragged item follows the mouse: its position is set during Layout and it is drawn
		// during Repaint, and only while the panel is visible.
		if (isPanelVisible && InventoryManager.DraggedItem != null)
		{
			
			if (Event.current.type == EventType.Repaint)
			{
				InventoryManager.DraggedItem.Draw();
			}
			if (Event.current.type == EventType.Layout)
			{
				InventoryManager.DraggedItem.SetPosition(Event.current.mousePosition);
			}
		}
		// The base elements are drawn last, so they sit above the panels.
		base.Draw();
	}

    internal override void Update()
    {
        base.Update();

        // Each frame the visible fight timer is fed the player's current fight time.
        if (fightTimerView != null && fightTimerView.Visible)
        {
            fightTimerView.Update(m_Char.GetFightTime());
        }

		if(needsRefresh)
		{
			needsRefresh = false;
			Refresh();
		}
    }

	internal override ScreenId ScreenID
	{
		get { return ScreenId.merchant; }
	}
	
	internal override int GetStartStepTutorial (int step)
	{
		// Always starts the tutorial at step 4, whatever step is passed.
		return 4;
	}

	internal override void Sleep()
	{
		base.Sleep();

		// Merchant resources are released before the modal check; 83 is the same window id that
		// ShowConfirmDialog opens.
		MerchantInventory.ReleaseResources(true, true);

		if (World.IsModalOpen)
		{
			ScreenBase.RemoveDialog(83);
		}
	}

    protected override bool IsPossibleTutorStep(int step)
    {
        // Only tutorial steps 4, 5 and 6 are valid on this screen.
        switch (step)
        {
            case 4:
            case 5:
            case 6:
                return true;
            default:
                return false;
        }
    }

    internal override void WakeUp()
    {
        InitMusic(m_BgMusicClipName);
    }

    internal override void Init(object state)
    {
		// The hero callback holder is created and registered only once for the "VillageStarted"
		// key.
		if (!m_CallBackWraps.ContainsKey("VillageStarted"))
		{
			VillageScreen.HeroCallback = new ClickDelegateHolder();
			m_CallBackWraps.Add("VillageStarted",VillageScreen.HeroCallback);
		}
        isInitialized = true;
        if (m_Char.IsLocked())
        {
            // A locked character adds the "CHAR_LOCK" named lock.
            ElementBase.NamedLocks.Add("CHAR_LOCK", 0);
        }
        
        TimerManager.AddRequest(new EventRequest(FightTimerView.OnFightTimerChanged));
        m_Char.AddHandler(new CameraPosDelegate(OnCameraPosition));
        
        // Music starts here only if loading has finished; WakeUp starts it otherwise.
        if (ScreenHandler.CurrentState == LoadState.done)
        {
            InitMusic(m_BgMusicClipName);
        }
        MerchantInventory.AddUpdateHandler(new EventHandler(OnMerchantUpdated));
        AnimationCleaner.Cleanup();
        
        // The merchant inventory is created and filled, the player's items are initialised, then
        // Prepare runs; the change handler is attached only after this setup.
        merchantInventory = new MerchantInventory();
        merchantInventory.InitItems();

		
        m_Char.InitItems();
        merchantInventory.Prepare();
        merchantInventory.SetChangedHandler(new EventHandler(OnMerchantItemsChanged));
        

        ResourceCallback redCallback = new ResourceCallback(new LoadCallback(OnRedSlotLoaded), null);
        redSlotTexture = (Texture2D)ResourceCache.Load( "sl_red", redCallback);
        layout = new MerchantWindowLayout();
		
        layout.WindowEx_2.ElementName = "WindowEx_2";
		// On screens other than 800x480 the HTML content moves down by 1. Rect is a struct, so a
		// copy is changed and assigned back.
		if (ScreenScaler.GetScreenType() != EScreenTypes.screen800x480)
		{
			Rect value = layout.HTMLContent.Rect;
			value.y += 1f;
			layout.HTMLContent.Rect = value;
		}
        layout.ButtonColored_NewItems.ClickEvent = new ElementBase.ClickEventDelegate(OnNewItemsClick);
        layout.Rect = World.BaseWindowRect;
        m_BackBtn.Rect = layout.DesignRectTemplate.ScreenRect;
        // Tab order is inventory, magic, skills, so index 2 at the SetValue call below selects the
        // skills tab.
        GUIContent[] array = new GUIContent[3];
        array[0] = new GUIContent(Locale.GetText(ClientTextId.LBL_INVENTORY_INV));
        array[1] = new GUIContent(Locale.GetText(ClientTextId.LBL_MAGIC));
        array[2] = new GUIContent(Locale.GetText(ClientTextId.LBL_SKILLS));
        layout.WindowEx_1.ButtonContents = array;
        layout.WindowEx_1.ClickEvent = new ElementBase.ClickEventDelegate(OnTabClick);

        ElementView entryContent = new ElementView();
        entryContent.iconContent = new GUIContent(Locale.GetText(ClientTextId.LBL_WEAPONS));

        ElementView entryContent1 = new ElementView();
        entryContent1.iconContent = new GUIContent(Locale.GetText(ClientTextId.LBL_OUTFIT));

        ElementView entryContent2 = new ElementView();
        entryContent2.iconContent = new GUIContent(Locale.GetText(ClientTextId.LBL_MAGIC));

		ElementView entryContent3 = new ElementView();
		entryContent3.iconContent = new GUIContent(Locale.GetText(1486));


        // Entries are added in this order, so entry index 1 is the outfit entry whose rect the
        // outfit button takes further down.
        layout.WindowEx_2.AddEntry(entryContent);
        layout.WindowEx_2.AddEntry(entryContent1);
        layout.WindowEx_2.AddEntry(entryContent2);
		layout.WindowEx_2.AddEntry(entryContent3);

        layout.WindowEx_2.ClickEvent = new ElementBase.ClickEventDelegate(OnCategoryClick);

        // From here m_Char is the Player of the "world" object's World component; the calls above
        // used the value m_Char held before this line.
        m_Char = GameObject.Find("world").GetComponent<World>().Player;
        m_Char.AddHandler(new EventHandler(OnBagChanged), ContainerEvent.ContainsBagChanged);
        m_Char.AddHandler(new EventHandler(OnEquipChanged), ContainerEvent.ContainsEquipChanged);
        ResourceCallback blackCallback = new ResourceCallback(new LoadCallback(OnBlackSlotLoaded), null);
        blackSlotTexture = (Texture2D)ResourceCache.Load("sl_black", blackCallback);
        // Without resources, the skills tab is initialised and selected at once.
        if (!World.UseResources)
        {
            InitSkillsTab();
            layout.WindowEx_1.SetValue(2);
        }
        this.InitElements();
        // A separate outfit button is laid over category entry 1 and registered as the "outfit"
        // screen element with its own update handler.
        Button button = new Button();
        button.Style = StyleSkinManager.GetStyle("ToggleTabUpper", null);
        button.Rect = layout.WindowEx_2.GetEntryRect(1);
        button.LocaleID = ClientTextId.LBL_OUTFIT;
        button.ClickEvent = new ElementBase.ClickEventDelegate(OnOutfitClick);
        button.ElementName = "outfit";
        ScreenElement outfitElement = new ScreenElement(button);
        outfitElement.UpdateHandler = new EventHandler(this.OnOutfitUpdate);
        m_ScreenSpecificElements.Add("outfit", outfitElement);
        // Keeps a snapshot of all the player's items and listens for later item changes.
        playerItems = m_Char.GetItems(ItemFilter.all);
        m_Char.AddItemsHandler(new EventHandler(this.OnItemsChanged));
    }

    internal override void ShowHUD()
    {
    }

    /// <summary>
    /// Sells or returns the dragged item to the merchant. With find_placement false the hovered
    /// merchant slot is the target; with true, the first free slot for the item's category. When no
    /// slot is found (-1), nothing changes and it returns false.
    /// </summary>
    private bool SellDraggedItem(bool find_placement, out int idx)
    {
        idx = -1;
        if (!find_placement)
        {
            idx = merchantPanel.GetHoveredSlot();
        }
        else
        {
            idx = merchantInventory.FindFreeSlot(InventoryManager.DraggedItem.item.Category);
        }

        if (idx != -1)
        {
            // A SaleId other than "0" marks the player's own item being sold: the player gains its
            // SellCost. For example, SellCost {30, 2} with 100 gold and 5 mushrooms gives 130 and
            // 7.
            if (InventoryManager.DraggedItem.item.SaleId != "0")
            {
				if(World.UseDebugLog)
					Debug.Log("Sale--------!!!!");
                m_Char.SetGold(this.m_Char.GetGold() + InventoryManager.DraggedItem.item.SellCost[0]);
                m_Char.SetMushrooms(this.m_Char.GetMushrooms() + InventoryManager.DraggedItem.item.SellCost[1]);
                this.RemoveFromPlayer(InventoryManager.DraggedItem.item);
                merchantInventory.SellItem(InventoryManager.DraggedItem.item, InventoryManager.DraggedItem.origin);
                this.UpdateMoney();
                InventoryManager.DraggedItem.item = null;
                InventoryManager.DraggedItem = null;
                return true;
            }
            else
            {
                // Otherwise the item goes back to the merchant. BuyCost is refunded only if the
                // inventory records it as purchased.
                if (merchantInventory.IsPurchased(InventoryManager.DraggedItem.item))
                {
                    m_Char.SetGold(this.m_Char.GetGold() + InventoryManager.DraggedItem.item.BuyCost[0]);
                    m_Char.SetMushrooms(m_Char.GetMushrooms() + InventoryManager.DraggedItem.item.BuyCost[1]);
                }
                this.RemoveFromPlayer(InventoryManager.DraggedItem.item);
                merchantInventory.RemovePurchase(InventoryManager.DraggedItem.item);
                merchantInventory.ReturnItem(InventoryManager.DraggedItem.item);
                this.UpdateMoney();
                // Clearing the item before dropping the DraggedItem reference also empties it for
                // any other holder of that object.
                InventoryManager.DraggedItem.item = null;
                InventoryManager.DraggedItem = null;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Places an item into bag slot idx and selects that slot. Items from the merchant are paid for
    /// first: merchant stock costs BuyCost and needs CanAfford, while an item the player sold
    /// earlier is bought back at its SellCost. It returns false only when the player cannot afford
    /// it.
    /// </summary>
    private bool PlaceInBag(ItemLocation src, Item item, int idx)
    {
        if (src == ItemLocation.merchant)
        {
            if (item.FromMerchant)
            {
                if (!this.CanAfford(item))
                {
                    return false;
                }
                m_Char.SetGold(this.m_Char.GetGold() - item.BuyCost[0]);
                m_Char.SetMushrooms(m_Char.GetMushrooms() - item.BuyCost[1]);
            }
            else
            {
                m_Char.SetGold(this.m_Char.GetGold() - item.SellCost[0]);
                m_Char.SetMushrooms(m_Char.GetMushrooms() - item.SellCost[1]);
            }
            merchantInventory.BuyItem(item, src);
            this.UpdateMoney();
        }
        AddToPlayer(item);
        m_Char.OccupySlot(item.Holder, ItemLocation.bag, idx);

        this.SelectSlot(ItemLocation.bag, idx);
        return true;
    }

    private void GoToScreen(ScreenId sc)
    {
		// With no pending trades the screen changes at once, but only if no modal dialog is active
		// and none is queued, or IsDialogAllowed is true (&& binds before ||). Otherwise the call
		// does nothing.
		if (!merchantInventory.HasChanges())
		{
			if (!ScreenBase.isActiveModalDialog && !ScreenBase.isDialogsInQueue || this.IsDialogAllowed())
			{
				World.ChangeScreen(sc, new ScreenState2());
			}
            return; 
		}
		else
		{
			// Pending trades: the target is kept in pendingScreen and the confirm dialog decides
			// what happens next.
			pendingScreen = sc;
			this.ShowConfirmDialog(false, new EventHandler(this.OnConfirmClosed), false);
		}
    }

    /// <summary>
    /// Finds a bag slot for an item and places it through PlaceInBag. With ExcludeMerchant the
    /// first free slot is chosen automatically; otherwise the mouse must be over the bag panel and
    /// the hovered slot is used.
    /// </summary>
    private bool MoveToBag(ItemLocation src, Item item, bool ExcludeMerchant, out int index)
    {
        index = -1;
        if (ExcludeMerchant)
        {
            HolderFilter holder = HolderFilter.bag_holders;
            // Potions look in the magic holders; all other kinds look in the bag holders.
            if (item.Kind == ItemKind.potions)
            {
                holder = HolderFilter.magic_holders;
            }
            index = m_Char.FindFreeSlot(holder);
        }
        else
        {
            if (!bagPanel.ScreenRect.Contains(Event.current.mousePosition))
            {
                index = -1;
                return false;
            }
            index = bagPanel.GetHoveredSlot();
        }
        if (index != -1)
        {
            // A hovered index inside the holder's capacity is used unless it is occupied, in which
            // case the first free slot replaces it. An index beyond capacity always falls back to
            // the first free slot. With no free slot, the purchase dialog opens and it returns
            // false.
            if (index < m_Char.GetHolderCapacity(item.Holder))
            {
                if (m_Char.IsSlotOccupied(item.Holder, ItemLocation.bag, index))
                {
                    int num = m_Char.FindFreeSlot(item.Holder);
                    if (num == -1)
                    {
                        OpenPurchaseDialog(this);
                        return false;
                    }
                    index = num;
                }
                return this.PlaceInBag(src, item, index);
            }
            else
            {
                int num2 = m_Char.FindFreeSlot(item.Holder);
                if (num2 != -1)
                {
                    return this.PlaceInBag(src, item, num2);
                }
                OpenPurchaseDialog(this);
            }
        }
        return false;
    }

    /// <summary>
    /// Static, but it needs a screen instance because the dialog result goes to that instance's
    /// OnPurchaseDialogResult.
    /// </summary>
    internal static void OpenPurchaseDialog(MerchantScreen sm)
    {
        ScreenBase.OpenDialogWindow(48, new DialogCallback(sm.OnPurchaseDialogResult));
    }

    /// <summary>
    /// Drops a dragged item onto the equip panel. A locked character or an empty drag returns false
    /// with idx -1. For merchant items, CheckItemDrop validates the drop before ProcessItemDrop
    /// runs, so money is checked before anything is placed.
    /// </summary>
    private bool EquipItem(out int idx, ItemLocation src, DraggedItem item, bool ToEquip, bool bPotionsDoubleClick)
    {
        if (m_Char.IsLocked())
        {
            idx = -1;
            return false;
        }
        Item itemData = item.item;
        if (itemData == null)
        {
            idx = -1;
            return false;
        }
        bool flag = false;
        PlacementResult eReasone = PlacementResult.fail;
        if (src == ItemLocation.merchant)
        {
            eReasone = equipPanel.CheckItemDrop(item, src, out idx, ToEquip, bPotionsDoubleClick);
            if (eReasone == PlacementResult.success)
            {
                // An item the player sold in this session is bought back: it leaves the sold list
                // and its SellCost is charged before processing.
                if (merchantInventory.IsSoldItem(itemData))
                {
                    merchantInventory.RemoveSoldItem(itemData);
                    m_Char.SetGold(m_Char.GetGold() - itemData.SellCost[0]);
                    m_Char.SetMushrooms(m_Char.GetMushrooms() - itemData.SellCost[1]);

                    eReasone = equipPanel.ProcessItemDrop(item, src, out idx, ToEquip, bPotionsDoubleClick);
                }
                else if (CanAfford(item.item))
                {
                    eReasone = equipPanel.ProcessItemDrop(item, src, out idx, ToEquip, bPotionsDoubleClick);
                    if (World.UseDebugLog)
                    {
                        Debug.LogError(" rez---- " + eReasone);
                    }
                }
                else
                {
                    // A merchant item the player cannot afford is turned into the cost result and
                    // is never processed.
                    eReasone = PlacementResult.cost;
                }
            }
            else if (eReasone == PlacementResult.requirement)
            {
                ItemCheckResult name2 = m_Char.CheckItemUsable(itemData);
                InventoryManager.ShowRequirementMessage(name2, itemData);
            }
            else if (eReasone == PlacementResult.full_health)
            {
                InventoryManager.ShowFullHealthMessage();
            }
            else if (eReasone == PlacementResult.boost_type)
            {
                InventoryManager.ShowBoostTypeMessage();
            }
        }
        else
        {
            // Items already owned by the player are processed directly, with no cost check.
            eReasone = equipPanel.ProcessItemDrop(item, src, out idx, ToEquip, bPotionsDoubleClick);
        }

        if (eReasone == PlacementResult.full_health)
        {
            InventoryManager.ShowFullHealthMessage();
        }

        if (eReasone == PlacementResult.busy)
        {
            // A full target slot (busy) opens the purchase dialog only for merchant items.
            if (src == ItemLocation.merchant)
            {
                OpenPurchaseDialog(this);
            }
        }
        else if (eReasone == PlacementResult.success)
        {
            flag = true;
        }

        // Buy-and-use boosts go through a merchant dialog whose request is owned by the dragged
        // item. The method returns true at once, without selecting a slot or charging here.
        if (eReasone == PlacementResult.boost_buy_and_use)
        {
            if (World.UseDebugLog)
            {
                Debug.LogError(">>>>>>>>>>>>>>>>>>>>>..   == EReasone.boost_buy_and_use ");
            }
            ItemUseRequest request = new ItemUseRequest(item.item, false);
            request.Owner = item;
            InventoryManager.ShowMerchantDialog(new DialogCallback(OnBoostDialogResult), request);
            return true;
        }
        if (flag)
        {
            if (World.UseDebugLog)
            {
                Debug.LogError(">>>>>>>>>>>....." + src + " " + itemData.FromMerchant);
            }
            // On success, a merchant item joins the player. Merchant stock is charged BuyCost and
            // recorded as bought; an item still marked as sold is removed from that list and
            // charged BuyCost.
            if (src == ItemLocation.merchant)
            {
                this.AddToPlayer(itemData);
                if (itemData.FromMerchant)
                {
                    m_Char.SetGold(m_Char.GetGold() - itemData.BuyCost[0]);
                    m_Char.SetMushrooms(m_Char.GetMushrooms() - itemData.BuyCost[1]);
                    merchantInventory.BuyItem(itemData, src);
                    this.UpdateMoney();
                }
                else if (merchantInventory.IsSoldItem(itemData))
                {
					if(World.UseDebugLog)
						Debug.LogError(" SOLD REMOVE ");
                    merchantInventory.RemoveSoldItem(itemData);
                    m_Char.SetGold(m_Char.GetGold() - itemData.BuyCost[0]);
                    m_Char.SetMushrooms(m_Char.GetMushrooms() - itemData.BuyCost[1]);
                }
            }
            this.SelectSlot(ItemLocation.equip, idx);
        }
        return flag;
    }

    private void ShowMerchantItems(ItemCategory fltr)
    {
        if (merchantPanel != null)
        {
            // Clears the merchant selection before loading the items for the given category.
            merchantPanel.set_SelectedSlot(-1);
            List<Item> list = merchantInventory.GetItems(fltr, true);
            merchantPanel.SetItems(list, HolderFilter.merchant);
        }
    }

    /// <summary>
    /// Leaving by Back has three stages. Pending merchant trades open the confirm dialog with exit
    /// set. Equip changes are committed and saved, and OnSavedBack continues afterwards. Otherwise
    /// OnBackConfirmed runs at once.
    /// </summary>
    protected override void Back(object sender, ElementEventArgs eventData)
    {
        if (merchantInventory.HasChanges())
        {
            this.isClosingByBack = true;
            this.ShowConfirmDialog(true, null, false);
            return;
        }
        if (this.HasEquipChanges())
        {
            this.m_Char.CommitItems();
            this.m_Char.SaveItems(new EventHandler(OnSavedBack));
            return;
        }
        this.OnBackConfirmed(null, null);
    }

    internal override bool Close(EventHandler clb, bool exit)
    {
        if (World.UseDebugLog)
            Debug.Log("Close Close 0 ");
        // Returns false while merchant trades are pending, so the caller has to wait. clb and exit
        // are used only for the dialog.
        if (merchantInventory.HasChanges())
        {
			if(World.UseDebugLog)
				Debug.Log(" Close Close 1 ");
            this.ShowConfirmDialog(exit, clb, false);
            return false;
        }
        // Equip changes are committed and saved, but closing goes on and returns true without
        // waiting for the save.
        if (this.HasEquipChanges())
        {
            this.m_Char.CommitItems();
            this.m_Char.SaveItems(new EventHandler(OnSavedClose));
        }
        if (closeCallback != null)
        {
			
			if(World.UseDebugLog)
				Debug.LogError("CLOSE!!!!!!!!!!!!!!!!!!!!!");
            closeCallback(null, null);
            closeCallback = null;
        }
        return true;
    }

    private void ShowConfirmDialog(bool exit, EventHandler m_Event, bool boost)
    {
        // exit and the callback are stored before the dialog opens, so the result handler and a
        // later Close can use them.
        this.exitOnClose = exit;
        this.closeCallback = m_Event;
        DialogOptions traits = new DialogOptions();
        traits.WindowId = 83;
        DialogWindowData windowHTMLContentFromBinary = WindowsManager.GetWindowHTMLContentFromBinary(traits.WindowId);
        // On 800x480 screens the template height grows by 10 before the inventory builds the
        // window XML for that height.
        if (ScreenScaler.GetScreenType() == EScreenTypes.screen800x480)
        {
            windowHTMLContentFromBinary.heigth += 10f;
        }
        int num2 = 100;
        // The out value from BuildWindowXml becomes the dialog's minimum height, paired with the
        // template width.
        string sParam = this.merchantInventory.BuildWindowXml(windowHTMLContentFromBinary.heigth, out num2, boost);
        traits.HtmlOverride = sParam;
        traits.MinSize = new Vector2(windowHTMLContentFromBinary.width, num2);
        traits.Host = new DialogCallback(OnRollbackDialogResult);
        traits.Template = windowHTMLContentFromBinary;
        ScreenBase.OpenDialog(new DialogController(traits));
    }
	
	public override Canvas GetScreenCanvas ()
	{
		return layout;
	}
}
public partial class TooltipController
{
	internal ToolTipCanvas tooltip;

	internal bool isHidden;

	internal TooltipController()
	{
		CreateTooltip();
	}

	public void SetHTML(HTMLContent content)
	{
		tooltip.HTMLContent = content;
	}

	/// <summary>
	/// Returns 0 when no tooltip window exists.
	/// </summary>
	internal int GetWindowID()
	{
		if (tooltip != null && tooltip.Window != null)
		{
			return tooltip.Window.WindowID;
		}
		return 0;
	}

	internal void Draw()
	{
		if (tooltip != null)
		{
			tooltip.Draw();
		}
	}

	internal int GetWndID()
	{
		return 0;
	}
}

internal partial class MansionScreen : ScreenBase
{
	/// <summary>
	/// The scroll controller provides the canvas and drawing for this screen, so GetScreenCanvas
	/// relies on it being set.
	/// </summary>
	LocationScrollController scrollController;

	Scene scene;

	bool isReady;

	int locationIndex;

    internal MansionScreen()
	{
	}

	protected override void OnDestroy()
	{
		if (scrollController != null)
		{
			scrollController.OnDestroy();
		}
	}
	
	protected override bool IsContainsHelpBtn ()
	{
		return false;
	}
	
	protected override bool IsContainsBackBtn ()
	{
		return false;
	}
	
	public override Canvas GetScreenCanvas ()
	{
		return scrollController.GetCanvas();
	}
	
	internal override object GetState()
	{
		// Captures the current location and the main camera position; Init reads this same
		// ScreenPositionData back to restore the view.
		ScreenPositionData positionData = new ScreenPositionData(scene.CurrentLocation,Camera.main.transform.position);
		return positionData;
	}

	internal override Scene GetScene()
	{
		return scene;
	}

	internal override void Draw()
	{
		if (scrollController != null)
		{
			scrollController.Draw();
		}
		base.Draw();
	}
    
    internal override ScreenId ScreenID
	{
		get { return ScreenId.mansion; }
	}

	internal override void Show(bool bShow)
	{
	}

	internal override int GetStartStepTutorial(int step)
	{
		// Always starts the tutorial at step 33, whatever step is passed.
		return 33;
	}

	protected override bool IsPossibleTutorStep(int step)
	{
		// Only tutorial steps 34, 35 and 36 are valid on this screen.
		switch (step)
		{
			case 34:
			case 35:
			case 36:
				return true;
			default:
				return false;
		}
	}
	
	internal override void WakeUp ()
	{
        InitMusic(m_BgMusicClipName);
	}

	internal override void Init(object state)
	{
        EnableFinalizeFadeIn = false;
		
		// Coming from the village with enough memory, the cached root object is destroyed and
		// unused assets are unloaded. rootObject is then null, so the load branch further down
		// runs.
		if(World.rootObject != null && World.HasEnoughMemory && World.lastLocation == ScreenId.village)
		{
			if(World.UseDebugLog)
            	Debug.LogWarning("########################## Destroy !!!!!!!!!!!!!!!!!!!!");
			UnityEngine.Object.DestroyImmediate(World.rootObject);
			World.rootObject = null;
			Resources.UnloadUnusedAssets();
		}
		
		World.lastLocation = ScreenId.mansion;
		
        ResourceCache.PrepareScreen(ScreenId.mansion);
        
        // The mansion tutorial starts at step 34 only when neither preference key has been saved.
        if(!World.Instance.Preferences.HasKey("MANSION") && !World.Instance.Preferences.HasKey("TUTOTORIAL_CANCEL"))
        {
            m_Char.inTutorial = true;
            
            World.StartTutorialStep(34);
        }
        
        if (ScreenHandler.CurrentState == LoadState.done)
        {
            InitMusic(m_BgMusicClipName);
        }
		
		Scene.m_Inited += new EventHandler(OnSceneInited);
	    
		if(state != null && World.UseDebugLog)
			Debug.LogError("STATE TYPE === " + state.GetType());
		
		// state must be null or a ScreenPositionData; any other type makes this cast throw an
		// InvalidCastException.
		ScreenPositionData stt = (ScreenPositionData)state;
		if(stt == null)
	    {
			foreach (Camera cam in Camera.allCameras)
			{
				Vector3 powPos = World.Instance.CameraScene.m_MansionPos[0];
                	// Each camera moves only in x and y and keeps its own z. With no saved state
                	// it goes to the first mansion position and location index 0.
                	cam.transform.position = new Vector3(powPos.x, powPos.y, cam.transform.position.z);
	        }		    
	        locationIndex = 0;
	    }
	    else
	    {
			foreach (Camera cam in Camera.allCameras)
			{
				Vector3 powPos = stt.CameraPosition;
                	cam.transform.position = new Vector3(powPos.x, powPos.y, cam.transform.position.z);
	        }
	        
	        locationIndex = stt.Location;
			if(World.UseDebugLog)
				Debug.LogError("m_State --------------------- " + locationIndex +" "+ stt.CameraPosition);
	    }
		
		
		// A cached root object is reactivated and OnSceneInited is called directly. Otherwise the
		// mansion scene is loaded and OnMansionLoaded handles the result.
		if(World.HasEnoughMemory && World.rootObject != null)
		{
			m_ScreenGameObject = World.rootObject;
			m_ScreenGameObject.active = true;
			World.rootObject.SetActiveRecursively(true);
			OnSceneInited(null,null);
			if(World.UseDebugLog)
				Debug.LogWarning("############################   INIT MANSION");
		}
		else
		{
			ResourceCallback callback = new ResourceCallback(new LoadCallback(OnMansionLoaded), null);
        	ResourceCache.Load(PlaceholderType.GetMansionName(), callback);
			if(World.UseDebugLog)
				Debug.LogWarning("############################   Load MANSION");
		}
	}

	internal override void ShowHUD()
	{
		World.Instance.EventController.SetMenuVisible(true);
		World.Instance.EventController.SetHudVisible(true);
	}
}
/// <summary>
/// Sets up a fixed 800x480 tooltip canvas holding a window and an HTML content child. The
/// constructor builds it, and TooltipController fills the HTML later through SetHTML.
/// </summary>
public class ToolTipCanvas : Canvas
{
	public Window Window;

	public HTMLContent HTMLContent;

	public ToolTipCanvas()
	{
		Init();
	}

	public void Init()
	{
		Rect = new Rect(0f, 0f, 800f, 480f);
		CanvasName = "ToolTipWindow";
		Window = new Window(this);
		Window.ElementName = "Window";
		Window.Rect = new Rect(0f, 0f, 100f, 100f);
		Window.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		Window.Text = string.Empty;
		Window.Color = new Color(1f, 1f, 1f, 1f);
		Window.ParentRect = new Rect(425f, 199.5f, 800f, 480f);
		Window.Rotation = 0f;
		Window.Style = StyleSkinManager.GetStyle("label", Window.Style);
		Window.HandleClick = false;
		AddElement(Window);
		HTMLContent = new HTMLContent(this);
		HTMLContent.ElementName = "HTMLContent";
		HTMLContent.Rect = new Rect(29.375f, 32.91667f, 20f, 20f);
		HTMLContent.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		HTMLContent.Text = "HTMLContent";
		HTMLContent.Color = new Color(1f, 1f, 1f, 1f);
		// With the window as parent and relative layout, the HTML content's rect is offset from
		// the window.
		HTMLContent.Parent = Window;
		HTMLContent.EditorScreenRect = new Rect(660f, 357.5f, 160f, 96f);
		HTMLContent.ParentRect = new Rect(425f, 199.5f, 800f, 480f);
		HTMLContent.HtmlText = string.Empty;
		HTMLContent.Rotation = 0f;
		HTMLContent.HandleClick = false;
		AddElement(HTMLContent);
	}
}
internal class ClickListener: ListenerBase
{
	/// <summary>
	/// The constructor stores the handler and the area; Activate and DeActivate leave them unused.
	/// </summary>
	EventHandler clickHandler;

	Rect area;

	Vector2 lastPosition = Vector2.zero;

	internal ClickListener(EventHandler _tmp, Rect _rc)
	{
		clickHandler = _tmp;
		area = _rc;
	}

	internal override void Activate()
	{
	}

	internal override void DeActivate()
	{
	}
}



/// <summary>
/// Holds an inclusive integer range parsed from text.
/// </summary>
internal class IntRange
{

	internal int Min;

	internal int Max;

	internal IntRange(int i)
	{
		Max = i;
		Min = i;
	}

	internal IntRange(string str)
	{
		// ".." becomes ";" so both separators work. "3..5" gives Min 3 and Max 5, "7" gives 7 and
		// 7, and "1..2..3" gives 1 and 2, ignoring the rest. int.Parse throws on parts that are
		// not numbers.
		string[] array = str.Replace("..", ";").Split(new char[]
		{
			';'
		});
		if (array.Length > 0)
		{
			Min = int.Parse(array[0]);
		}
		if (array.Length > 1)
		{
			Max = int.Parse(array[1]);
		}
		else
		{
			Max = Min;
		}
	}
}
internal class SlotMachineFinishPacket : Packet
{

	internal SlotMachineFinishPacket()
	{
	}

	/// <summary>
	/// Relative request path; the model name string lists two names separated by a semicolon.
	/// </summary>
	internal override string GetAddUrl()
	{
		return "gambling/slot_machine_finish/";
	}

	internal override string GetModelName()
	{
		return "current_user;user";
	}
}
internal class CostFormatter
{

	public CostFormatter()
	{
	}

	/// <summary>
	/// Turns a two-element cost (index 0 gold, index 1 mushrooms) into text markup with the sign
	/// flipped. {50, 0} shows gold -50 only; {-20, 3} shows gold 20 and mushrooms -3, joined by
	/// &lt;f&gt;. If both are zero, an empty text tag is returned.
	/// </summary>
	internal static string FormatCost(int[] cost)
	{
		string letter1 = string.Empty;
		string letter2 = string.Empty;
		int goldCount = (cost[0] > 0) ? -cost[0] : Mathf.Abs(cost[0]);
		int mushroomCount = ((cost[1] > 0) ? -cost[1] : Mathf.Abs(cost[1]));
		if (goldCount != 0)
		{
			letter1 = "<t font=font_6;text=[i:i_s_gold] [c:#e9b93dff]" + goldCount + ";>";
		}
		if (mushroomCount != 0)
		{
			letter2 = "<t font=font_6;text=[i:i_s_shroo] [c:#dc66c2ff]" + mushroomCount + ";>";
		}
		if (goldCount != 0 && mushroomCount != 0)
		{
			return string.Format("{0}<f>{1}", letter1, letter2);
		}
		if (goldCount != 0)
		{
			return letter1;
		}
		if (mushroomCount != 0)
		{
			return letter2;
		}
		return "<t font=font_6;text=;>";
	}
}
public class ScreenUtils
{

	/// <summary>
	/// The constructor is private, so no code outside this class can create an instance.
	/// </summary>
	private ScreenUtils()
	{
		Init();
	}

	private void Init()
	{
	}
}
