/*
 * Runs the hero screen. Init builds the canvas, the equip panel and the tab handlers, then opens
 * the tab given as state or the one last saved. Each Show*Tab method writes its tab into
 * savedState, and GetState hands back currentTab; the inventory, stats and effects tabs build
 * their canvases only on first use. Items move by a pick-up/drop cycle: StartDrag puts a slot's
 * item into InventoryManager.DraggedItem, UpdateDrag watches the pointer, and the next
 * DrawInventory pass drops the item or puts it back. Skill levels bought here collect in
 * skillChanges until ApplySkillChanges sends them or ResetSelection discards them, and OnDestroy
 * undoes the registrations made in Init.
 */
using System;
using System.Collections.Generic;
using IxtaFen;
using UnityEngine;

internal partial class HeroScreen
{
   /// <summary>
   /// UpdateDrag sets this when the button is released during a drag, and DrawInventory clears it
   /// on the next GUI pass by calling DropOnRelease, which needs Event.current to place the drop.
   /// </summary>
   private bool dropPending;

   /// <summary>
   /// Only records whether the screen is hidden; nothing is built or torn down here.
   /// </summary>
   internal override void Show(bool bShow) {
      isHidden = !bShow;
   }

   internal override void Init(object state) {
      // SharedData is created only once, and it is registered under "HeroStarted" only if that key
      // is still free, so a second Init keeps the first holder and its registration.
      if (SharedData == null) {
         SharedData = new ClickDelegateHolder();
      }
      if (!m_CallBackWraps.ContainsKey("HeroStarted")) {
         m_CallBackWraps.Add("HeroStarted", SharedData);
      }
      // Music starts here only if the screen's resources have finished loading.
      if (ScreenHandler.CurrentState == LoadState.done) {
         InitMusic(m_BgMusicClipName);
      }
      // The matching RemoveRequest in OnDestroy passes a fresh EventRequest for the same static
      // method.
      TimerManager.AddRequest(new EventRequest(FightTimerView.OnFightTimerChanged));
      m_Char.InitItems();
      canvas = new HeroScreenCanvas();
      canvas.Rect = World.BaseWindowRect;
      m_BackBtn.Rect = canvas.DesignRectTemplate.ScreenRect;
      canvas.Label_HeroName.Text = m_Char.GetName();
      canvas.SkillsGroupHtml.IsVisible = false;
      canvas.PanelBoost.Init(m_Char);
      // Tab order on screen is skills, inventory, effects, and OnTabClick maps these indices back
      // to HeroTab values.
      GUIContent[] tabs = new GUIContent[3];
      tabs[0] = new GUIContent(Locale.GetText(ClientTextId.LBL_SKILLS_INV));
      tabs[1] = new GUIContent(Locale.GetText(ClientTextId.LBL_INVENTORY_INV));
      tabs[2] = new GUIContent(Locale.GetText(ClientTextId.LBL_INVENTORY_EFFECTS));
      canvas.DesignRectTab.ButtonContents = tabs;
      canvas.DesignRectTab.ClickEvent = OnTabClick;
      canvas.ToggleButtonHero.Value = true;
      canvas.ToggleButtonPet.Value = false;
      canvas.ToggleButtonHero.ClickEvent = OnHeroToggle;
      canvas.ToggleButtonPet.ClickEvent = OnPetToggle;
      equipSlotsCanvas = new EquipSlotsCanvas();
      equipPanel = new EquipPanel(canvas.DesignRect_Equips.ScreenRect, equipSlotsCanvas, canvas.PanelBoost);
      equipPanel.m_OnItemEquipClick = OnEquipClick;
      equipPanel.m_OnItemEquipDblClick = OnEquipDoubleClick;
      // The returned texture is stored at once, and each callback overwrites the field with
      // whatever the loader later delivers.
      slotTexture = (Texture2D)ResourceCache.Load("sl_black", new ResourceCallback(OnSlotTextureLoaded, null));
      highlightTexture = (Texture2D)ResourceCache.Load("sl_red", new ResourceCallback(OnHighlightTextureLoaded, null));
      // OnDestroy removes these handlers with new delegates for the same method and instance; such
      // delegates compare equal to the ones added here.
      m_Char.AddHandler(new EventHandler(OnBagChanged), ContainerEvent.ContainsBagChanged);
      m_Char.AddHandler(new EventHandler(OnEquipChanged), ContainerEvent.ContainsEquipChanged);
      // The fight timer exists only while the hero is busy, and OnDestroy deletes it only if it
      // was made.
      if (m_Char.IsBusy()) {
         fightTimer = new FightTimerView(canvas.DesignRectActivity.ScreenRect, true, Locale.GetText(ClientTextId.LBL_OUT_TO_QUEST), null);
      }
      // (HeroTab)(-1) matches none of the four tabs, so the tab assigned next can never equal the
      // current one.
      currentTab = (HeroTab)(-1);
      // A HeroTab state wins; any other state reopens the tab last saved. For example, a null
      // state with savedState 3 opens effects.
      ActiveTab = state is HeroTab ? (HeroTab)state : (HeroTab)savedState;
      firstShow = false;
      // A click handler left in SharedData runs once the screen is fully built, with HandlerTarget
      // as its sender.
      if (SharedData.ClickHandler != null) {
         SharedData.ClickHandler(SharedData.HandlerTarget, null);
      }
   }

   internal override object GetState() {
      return currentTab;
   }

   private void OnSlotTextureLoaded(UnityEngine.Object assign, ResourceCallback wd) {
      slotTexture = (Texture2D)assign;
   }

   private void OnHighlightTextureLoaded(UnityEngine.Object assign, ResourceCallback wd) {
      highlightTexture = (Texture2D)assign;
   }

   private void OnTabClick(object sender, ElementEventArgs e) {
      // Tab index 0 opens herostats and index 1 opens heroinventory, so the on-screen order
      // differs from the enum order; any other index leaves the tab unchanged.
      switch (canvas.DesignRectTab.GetValue()) {
         case 0:
            ActiveTab = HeroTab.herostats;
            break;
         case 1:
            ActiveTab = HeroTab.heroinventory;
            break;
         case 2:
            ActiveTab = HeroTab.effects;
            break;
      }
   }

   private void OnHeroToggle(object sender, ElementEventArgs e) {
      canvas.ToggleButtonHero.Value = true;
      canvas.ToggleButtonPet.Value = false;
      // Switching back to the hero moves to hero stats only from the pet tab; a hero tab already
      // open stays.
      if (currentTab == HeroTab.petstats) {
         ActiveTab = HeroTab.herostats;
      }
   }

   private void OnPetToggle(object sender, ElementEventArgs e) {
      canvas.ToggleButtonHero.Value = false;
      canvas.ToggleButtonPet.Value = true;
      ActiveTab = HeroTab.petstats;
   }

   private void ShowInventoryTab() {
      savedState = (int)HeroTab.heroinventory;
      // The canvas and the slot panel are built once and reused on later visits.
      if (inventoryCanvas == null) {
         inventoryCanvas = new HeroInventoryCanvas();
         inventoryCanvas.Rect = canvas.DesignRect.ScreenRect;
         GUIContent[] filters = new GUIContent[2];
         filters[0] = new GUIContent(Locale.GetText(ClientTextId.LBL_INVENTORY_INV));
         filters[1] = new GUIContent(Locale.GetText(ClientTextId.LBL_POTIONS));
         inventoryCanvas.HeroTabInventory.ButtonContents = filters;
         inventoryCanvas.HeroTabInventory.ClickEvent = OnInventoryFilterClick;
         inventoryCanvas.Button.ClickEvent = OnEquipButtonClick;
         // Fifteen slots, each a fifth of the area's width and a third of its height, give a 5×3
         // grid; a 500×300 area gives 100×100 slots.
         slotPanel = new BagSlotPanel(inventoryCanvas, inventoryCanvas.DesignRect.Rect, inventoryCanvas.DesignRect.ScreenRect, 15, false, false, highlightTexture,
            new Vector2(inventoryCanvas.DesignRect.ScreenRect.width / 5f, inventoryCanvas.DesignRect.ScreenRect.height / 3f),
            OnBagSlotClick, OnBagSlotDoubleClick, null, 3, false, true, ScrollMode.vertical);
      }
      // tabIndex keeps the last filter picked, so reopening the tab restores it: 1 shows magic
      // holders, any other value shows bag holders.
      holderFilter = tabIndex == 1 ? HolderFilter.magic_holders : HolderFilter.bag_holders;
      inventoryCanvas.HeroTabInventory.SetValue(tabIndex);
      RefreshBag();
      // Slot -1 is passed because no slot is selected yet.
      ShowItemInfo(ItemLocation.bag, -1);
   }

   private void OnInventoryFilterClick(object sender, ElementEventArgs e) {
      tabIndex = inventoryCanvas.HeroTabInventory.GetValue();
      holderFilter = tabIndex == 1 ? HolderFilter.magic_holders : HolderFilter.bag_holders;
      // Slot numbers refer to the list of the filter in use, so the selection is dropped when the
      // filter changes.
      slotPanel.SelectedSlot = -1;
      RefreshBag();
      ShowItemInfo(ItemLocation.bag, -1);
   }

   private void ShowStatsTab() {
      savedState = (int)HeroTab.herostats;
      if (statsCanvas == null) {
         statsCanvas = new HeroStatsCanvas();
         statsCanvas.Rect = canvas.DesignRect.ScreenRect;
         statsCanvas.Button_UpAttack.ClickEvent = OnUpAttack;
         statsCanvas.Button_UpDefence.ClickEvent = OnUpDefence;
         statsCanvas.Button_UpAgility.ClickEvent = OnUpAgility;
         statsCanvas.Button_UpHealth.ClickEvent = OnUpHealth;
         statsCanvas.Button_UpLuck.ClickEvent = OnUpLuck;
      }
      // Covers SkillType values 1 through 5. Each row shows the current level and the price of the
      // next one: a skill at level 4 shows the cost of level 5.
      for (int i = 1; i < 6; i++) {
         SkillType id = (SkillType)i;
         RefreshSkill(id, m_Char.GetSkillLevel(id));
         RefreshSkillCost(id, m_Char.GetSkillCost(id, m_Char.GetSkillLevel(id) + 1));
      }
      RefreshSkillPoints();
      RefreshSkillButtons();
   }

   private void OnUpAttack(object sender, ElementEventArgs e) {
      TrainSkill(SkillType.attack);
   }

   private void OnUpDefence(object sender, ElementEventArgs e) {
      TrainSkill(SkillType.defence);
   }

   private void OnUpAgility(object sender, ElementEventArgs e) {
      TrainSkill(SkillType.agility);
   }

   private void OnUpHealth(object sender, ElementEventArgs e) {
      TrainSkill(SkillType.health);
   }

   private void OnUpLuck(object sender, ElementEventArgs e) {
      TrainSkill(SkillType.luck);
   }

   /// <summary>A "+" of the skills tab: the level is bought, then the gold left, the buttons and the balloon follow it.</summary>
   private void TrainSkill(SkillType id) {
      UpgradeSkill(id);
      OnSkillUpgraded(id, m_Char.GetSkillLevel(id));
   }

   private void ShowPetTab() {
      // The pet tab only records itself as the saved tab; unlike the other tabs, it builds no
      // canvas here.
      savedState = (int)HeroTab.petstats;
   }

   private void ShowEffectsTab() {
      savedState = (int)HeroTab.effects;
      if (effectsCanvas == null) {
         effectsCanvas = new HeroEffectsCanvas();
         effectsCanvas.Rect = canvas.DesignRect.ScreenRect;
      }
      string rows = string.Empty;
      for (int i = 1; i < 6; i++) {
         string bonus = m_Char.GetBonusSkillText((SkillType)i);
         // Skills with no bonus, or a bonus of exactly "+0", get no row.
         if (!string.IsNullOrEmpty(bonus) && bonus != "+0") {
            rows += "<h><f><i src=" + TextureManager.GetTexture((SkillType)i, IconSize.small) + ";><t text=" + bonus + ";><f></h>";
         }
      }
      // With no rows at all, a single localized placeholder line is shown instead.
      effectsCanvas.HTMLContent.HtmlText = rows == string.Empty ? "<v><f><c><t font=font_4;text=[loc:917];><f></v>" : "<v>" + rows + "</v>";
   }

   /// <summary>
   /// The equip panel and the animations are shown alternately; enabling one hides the other.
   /// </summary>
   private void SetEquipVisible(bool visible) {
      if (equipPanel != null) {
         equipPanel.isEnabled = visible;
      }
      canvas.AnimationsGUI.IsVisible = !visible;
   }

   private void DrawInventory() {
      if (inventoryCanvas == null) {
         return;
      }
      // A release noted by UpdateDrag is handled before the panels are drawn, so this frame
      // already shows the result of the drop.
      if (dropPending) {
         DropOnRelease();
      }
      inventoryCanvas.Draw();
      slotPanel.Draw();
      // The held item follows the pointer only after a real move, so a tap never shows it detached
      // from its slot. It is positioned during Layout and drawn during Repaint.
      if (InventoryManager.DraggedItem != null && dragMoved) {
         if (Event.current.type == EventType.Repaint) {
            InventoryManager.DraggedItem.Draw();
         }
         if (Event.current.type == EventType.Layout) {
            InventoryManager.DraggedItem.SetPosition(Event.current.mousePosition);
         }
      }
   }

   private void OnBagSlotClick(object sender, EventArgs e) {
      int slot = (int)sender;
      ShowItemInfo(ItemLocation.bag, slot);
      // A click on an occupied slot also lifts its item; if the pointer is released without
      // moving, DropOnRelease puts it back in the same slot.
      StartDrag(ItemLocation.bag, slot);
   }

   private void OnBagSlotDoubleClick(object sender, EventArgs e) {
      int slot = (int)sender;
      // The drop runs only if the pick-up succeeded; an empty slot, a locked hero or an item
      // already in hand stops it.
      if (StartDrag(ItemLocation.bag, slot)) {
         DropDraggedItem(true, true, true);
      }
   }

   private void OnEquipClick(object sender, EventArgs e) {
      int slot = (int)sender;
      ShowItemInfo(ItemLocation.equip, slot);
      StartDrag(ItemLocation.equip, slot);
   }

   private void OnEquipDoubleClick(object sender, EventArgs e) {
      if (StartDrag(ItemLocation.equip, (int)sender)) {
         DropDraggedItem(false, true, true);
      }
   }

   private void OnEquipButtonClick(object sender, ElementEventArgs e) {
      // Uses the bag slot selected in the panel; with no selection (-1), StartDrag refuses and
      // nothing moves.
      if (StartDrag(ItemLocation.bag, slotPanel.SelectedSlot)) {
         DropDraggedItem(true, true, true);
      }
   }

   /// <summary>Takes the item of a slot into the hand (InventoryManager.DraggedItem); false when the slot is empty.</summary>
   private bool StartDrag(ItemLocation src, int idx) {
      // Refuses a negative index, a locked hero, or a hand that is already holding an item.
      if (idx < 0 || m_Char.IsLocked() || InventoryManager.DraggedItem != null) {
         return false;
      }
      if (m_Char.GetItem(idx, src, Filter) == null) {
         return false;
      }
      // Bag items start from their grid cell, equipped items from the equip panel's selected slot.
      Rect rc = src == ItemLocation.bag ? slotPanel.GetSlotRect(idx) : equipPanel.GetSelectedSlotRect();
      m_Char.GetInventory().PickUpItem(Filter, src, idx, rc);
      dragStarted = InventoryManager.DraggedItem != null;
      dragMoved = false;
      // Outside a GUI event there is no Event.current, so the drag starts from (0,0).
      dragStart = Event.current != null ? Event.current.mousePosition : Vector2.zero;
      // dragOffset is the distance from the slot's corner to the pointer: a press at (130,220) on
      // a slot at (100,200) gives (30,20).
      dragOffset = dragStart - new Vector2(rc.x, rc.y);
      return dragStarted;
   }

   /// <summary>While the hand holds an item: notes whether the finger moved; once it lets go, the next GUI pass drops
   /// the item there (the drop reads the pointer from the GUI event).</summary>
   private void UpdateDrag() {
      if (!dragStarted || InventoryManager.DraggedItem == null) {
         return;
      }
      if (Input.GetMouseButton(0)) {
         // Input.mousePosition counts y from the bottom, while GUI coordinates count from the top:
         // with a screen height of 800, an input y of 600 becomes a GUI y of 200.
         Vector2 pos = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
         // The press becomes a drag only when the pointer moves more than 10 pixels. A move from
         // (100,200) to (106,208) is exactly 10, so it is still a tap; once set, dragMoved stays
         // true.
         dragMoved = dragMoved || (pos - dragStart).magnitude > 10f;
         return;
      }
      dropPending = true;
   }

   /// <summary>The finger let go: a drag drops the item on the slot under the finger (EquipPanel checks that slot), a tap
   /// puts it back.</summary>
   private void DropOnRelease() {
      // The flag is cleared first, so one release triggers at most one drop.
      dropPending = false;
      if (InventoryManager.DraggedItem == null) {
         return;
      }
      // A moved item is dropped at the pointer; a tapped item returns to the source and index it
      // was taken from.
      if (dragMoved) {
         DropDraggedItem(false, false, false);
         return;
      }
      m_Char.RestoreItem(Filter, InventoryManager.DraggedItem.Source, InventoryManager.DraggedItem.Index);
      ClearDrag();
      dragStarted = false;
   }

   private bool OnBagFullClosed(object sender, DialogButton bt) {
      return true;
   }

   /// <summary>Leaving without answering the keep-skills question: the levels bought here are dropped (the server's are read again) and nothing stays selected.</summary>
   internal void ResetSelection() {
      // Player info is requested again only if levels were bought here, so the server's values
      // replace the local ones.
      if (skillChanges.Count != 0) {
         skillChanges.Clear();
         sumCost = 0;
         ServerHandler.SendPacket(new PlayerInfoPacket2());
      }
      // An item still in hand goes back to its origin before the hand is emptied; ClearDrag alone
      // would leave it in neither place.
      if (InventoryManager.DraggedItem != null) {
         m_Char.RestoreItem(Filter, InventoryManager.DraggedItem.Source, InventoryManager.DraggedItem.Index);
      }
      ClearDrag();
      if (slotPanel != null) {
         slotPanel.SelectedSlot = -1;
      }
   }

   private void ClearDrag() {
      // Only empties the hand; callers that must return the item call RestoreItem first.
      InventoryManager.DraggedItem = null;
   }

   private void RefreshItem(Item item) {
      if (item != null) {
         item.Refresh();
      }
   }

   private void RefreshBag() {
      // Nothing is listed until the inventory tab has built its slot panel.
      if (slotPanel == null) {
         return;
      }
      // Asks for 15 slots, matching the 15 cells of the panel built in ShowInventoryTab.
      items = m_Char.GetItemSlots(15, ItemLocation.bag, Filter);
      slotPanel.SetItems(items, Filter);
   }

   private void RefreshEquip() {
      if (equipPanel != null) {
         // Refreshes the holders for ItemKind 1 through 6.
         for (int i = 0; i < 6; i++) {
            equipPanel.HandleHolderChanged((ItemKind)(i + 1));
         }
      }
      canvas.PanelBoost.Init(m_Char);
   }

   private void RefreshSlot(ItemLocation src, int idx) {
      if (src == ItemLocation.bag && slotPanel != null) {
         slotPanel.SelectedSlot = idx;
      }
      ShowItemInfo(src, idx);
   }

   private void RefreshSkillPoints() {
      if (statsCanvas != null) {
         statsCanvas.Label_Points.Text = Locale.GetText(ClientTextId.LBL_SKILLS) + " " + m_Char.GetSkillPoints();
      }
   }

   private void RefreshSkillButtons() {
      for (int i = 1; i < 6; i++) {
         // A "+" button is disabled whenever that skill's next level cannot be afforded.
         SetSkillButtonDisabled((SkillType)i, !CanAffordSkill((SkillType)i));
      }
   }

   private void RefreshSkill(SkillType id, int level) {
      // The stats labels exist only after the stats tab has been opened once.
      if (statsCanvas == null) {
         return;
      }
      string text = level.ToString();
      switch (id) {
         case SkillType.attack:
            statsCanvas.Label_Attack.Text = text;
            break;
         case SkillType.defence:
            statsCanvas.Label_Defence.Text = text;
            break;
         case SkillType.agility:
            statsCanvas.Label_Agility.Text = text;
            break;
         case SkillType.health:
            statsCanvas.Label_Health.Text = text;
            break;
         case SkillType.luck:
            statsCanvas.Label_Luck.Text = text;
            break;
      }
   }

   private void RefreshSkillCost(SkillType id, int cost) {
      if (statsCanvas == null) {
         return;
      }
      // A cost of 120 becomes the coloured text "120" followed by the gold icon.
      string html = "<h><f><t text=[c:#e9b93dff]" + cost + " [i:i_gold];><f></h>";
      switch (id) {
         case SkillType.attack:
            statsCanvas.Label_AttackCost.HtmlText = html;
            break;
         case SkillType.defence:
            statsCanvas.Label_DefenceCost.HtmlText = html;
            break;
         case SkillType.agility:
            statsCanvas.Label_AgilityCost.HtmlText = html;
            break;
         case SkillType.health:
            statsCanvas.Label_HealthCost.HtmlText = html;
            break;
         case SkillType.luck:
            statsCanvas.Label_LuckCost.HtmlText = html;
            break;
      }
   }

   private void RefreshAll() {
      m_Char.InitItems();
      RefreshBag();
      RefreshEquip();
      canvas.Label_HeroName.Text = m_Char.GetName();
      // Stat labels are rebuilt only if the stats tab is the one on screen; other tabs pick up the
      // change the next time they open.
      if (currentTab == HeroTab.herostats) {
         ShowStatsTab();
      }
   }

   private void OnBagChanged(object sender, EventArgs e) {
      // Only sets needsRefresh; no redraw happens inside the container event.
      needsRefresh = true;
   }

   private void OnEquipChanged(object sender, EventArgs e) {
      needsRefresh = true;
   }

   private void AskSkillChangeConfirm() {
      DialogOptions traits = new DialogOptions();
      traits.WindowId = 84;
      string skills = string.Empty;
      // Each change adds "<label> +<levels>" and two spaces, so +2 attack and +1 luck give both
      // entries on one line.
      foreach (KeyValuePair<SkillType, int> change in skillChanges) {
         skills += World.GetStatLabel(change.Key) + " +" + change.Value + "  ";
      }
      traits.HtmlParams = new Dictionary<string, object>();
      // The dialog's HTML takes the list through its "skills" parameter.
      traits.HtmlParams.Add("skills", skills);
      traits.UseHtmlParams = true;
      traits.Host = new DialogCallback(OnSkillChangeAnswer);
      ScreenBase.OpenDialog(new DialogController(traits));
   }

   private bool OnSkillChangeAnswer(object sender, DialogButton bt) {
      // Returns true for every button after handing it to OnSkillChangeConfirm.
      OnSkillChangeConfirm(sender, bt);
      return true;
   }

   /// <summary>Sends the skill levels bought on this screen to the server.</summary>
   private void ApplySkillChanges() {
      ServerHandler.SendPacket(new SkillsUpPacket(skillChanges));
      // Cleared only after the packet is built from it, so the same levels are never sent twice.
      skillChanges.Clear();
      sumCost = 0;
   }

   private bool HasItemChanges() {
      return m_Char.HasItemChanges();
   }

   private void OnItemsSaved(object sender, EventArgs e) {
      // Once the items are saved, the screen closes the way Back does.
      CloseScreen(sender, e);
   }

   private void CloseScreen(object sender, EventArgs e) {
      World.GoBack();
   }

   protected override void OnDestroy() {
      m_Char.RemoveHandler(new EventHandler(OnBagChanged), ContainerEvent.ContainsBagChanged);
      m_Char.RemoveHandler(new EventHandler(OnEquipChanged), ContainerEvent.ContainsEquipChanged);
      TimerManager.RemoveRequest(new EventRequest(FightTimerView.OnFightTimerChanged));
      ClearDrag();
      if (fightTimer != null) {
         fightTimer.Delete();
      }
      if (equipPanel != null) {
         equipPanel.Delete();
         // The slot canvas is deleted together with the equip panel because Init creates both at
         // the same time.
         equipSlotsCanvas.Delete();
      }
      if (slotPanel != null) {
         slotPanel.Delete();
      }
      if (canvas != null) {
         canvas.AnimationsGUI.Delete();
         canvas.DrawTextureAnimBg.Delete();
         canvas.Delete();
      }
      AnimationCleaner.Cleanup();
   }
}
