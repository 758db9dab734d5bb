/*
 * Runs the hero screen, a tabbed view of inventory, stats, pet and effects. It supports
 * drag-and-drop of items between bag and equip slots and staged skill upgrades. Drops go through
 * DropDraggedItem to DropInBag or DropInEquip, all working on the shared
 * InventoryManager.DraggedItem, and the item is restored when placement fails. Skill upgrades
 * change the character locally and are recorded in skillChanges. Back then calls
 * AskSkillChangeConfirm, or commits and sends item changes, or simply closes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using IxtaFen;
using UnityEngine;

internal partial class HeroScreen : ScreenBase {
   internal static ClickDelegateHolder SharedData;
   private bool firstShow = true;
   private static int savedState;
   private List<BattleAction> battleActions;
   private FightTimerView fightTimer;
   private SpriteAnimationClip heroAnimation;
   private BagSlotPanel slotPanel;
   private EquipPanel equipPanel;
   private EquipSlotsCanvas equipSlotsCanvas;
   private List<Item> items = new List<Item>();
   private Texture2D slotTexture;
   private Texture2D highlightTexture;
   private HeroScreenCanvas canvas;
   private IxtaFen.ProgressBarColored progressBar;
   private HeroStatsCanvas statsCanvas;
   private HeroInventoryCanvas inventoryCanvas;
   private HeroEffectsCanvas effectsCanvas;
   private bool dragStarted;
   private Vector2 dragStart = Vector2.zero;
   private bool dragMoved;
   private Vector2 dragOffset = Vector2.zero;
   private HolderFilter holderFilter;
   private HeroTab currentTab;
   private int tabIndex;
   /// <summary>
   /// Running total of the skill point costs spent by upgrades staged on this screen.
   /// </summary>
   private int sumCost;
   private bool isHidden;
   /// <summary>
   /// Static, so any code can request a refresh; the next Update clears it and calls RefreshAll
   /// once.
   /// </summary>
   private static bool needsRefresh;
   /// <summary>
   /// Counts, per skill, the upgrade steps staged locally; a non-empty map makes Back ask for
   /// confirmation instead of closing.
   /// </summary>
   private Dictionary<SkillType, int> skillChanges = new Dictionary<SkillType, int>();
   private static Dictionary<string, int> nameIndices;

   internal HeroScreen() {
      m_Char.SaveState();
   }

   internal override void ShowHUD() {}

   /// <summary>
   /// Write-only; assigning the current tab again does nothing. Only the inventory tab shows the
   /// equip panel, and the pet tab leaves DesignRectTab unchanged.
   /// </summary>
   private HeroTab ActiveTab {
      set {
         if (currentTab != value) {
            currentTab = value;
            switch (currentTab) {
               case HeroTab.heroinventory:
                  canvas.DesignRectTab.SetValue(1);
                  ShowInventoryTab();
                  SetEquipVisible(true);
                  break;
               case HeroTab.herostats:
                  canvas.DesignRectTab.SetValue(0);
                  ShowStatsTab();
                  SetEquipVisible(false);
                  break;
               case HeroTab.petstats:
                  ShowPetTab();
                  SetEquipVisible(false);
                  break;
               case HeroTab.effects:
                  canvas.DesignRectTab.SetValue(2);
                  ShowEffectsTab();
                  SetEquipVisible(false);
                  break;
            }
         }
      }
   }

   internal override bool Close(EventHandler clb, bool exit) {
      return true;
   }

   /// <summary>
   /// The action button is enabled only for an item found in the bag. With no item at the index, a
   /// dragged item's description is shown if there is one; otherwise a fixed placeholder text is
   /// shown with the button disabled.
   /// </summary>
   private void ShowItemInfo(ItemLocation src, int idx) {
      Item item = m_Char.GetItem(idx, src, Filter);
      if (item != null) {
         inventoryCanvas.Button.IsEnabled = src == ItemLocation.bag;
         item.FillDescription(inventoryCanvas.HTMLContent, true, string.Empty);
      } else {
         if (InventoryManager.DraggedItem == null && inventoryCanvas != null) {
            inventoryCanvas.Button.IsEnabled = false;
            inventoryCanvas.HTMLContent.HtmlText = "<v><f><c><t font=font_4;text=[loc:828];><f></v>";
         } else {
            if (InventoryManager.DraggedItem != null) {
               inventoryCanvas.Button.IsEnabled = false;
               InventoryManager.DraggedItem.Item.FillDescription(inventoryCanvas.HTMLContent, true, string.Empty);
            }
         }
      }
   }

   private HolderFilter Filter {
      get { return holderFilter; }
   }

   /// <summary>
   /// Skips everything while hidden. Equip slots draw only when the equip panel is enabled, then
   /// come the current tab's canvas and the fight timer, with base.Draw last.
   /// </summary>
   internal override void Draw() {
      if (isHidden) {
         return;
      }
      canvas.Draw();
      if (equipPanel != null && equipPanel.isEnabled) {
         equipSlotsCanvas.Draw();
      }
      switch (currentTab) {
         case HeroTab.heroinventory:
            DrawInventory();
            break;
         case HeroTab.herostats:
            if (statsCanvas != null) {
               statsCanvas.Draw();
            }
            break;
         case HeroTab.effects:
            if (effectsCanvas != null) {
               effectsCanvas.Draw();
            }
            break;
      }
      if (fightTimer != null) {
         fightTimer.Draw();
      }
      base.Draw();
   }

   /// <summary>
   /// From the bag, a bag drop is tried unless ToEquip. Any result but fail, including busy or
   /// requirement, counts as handled; otherwise equip is tried. From equip, an equip drop is tried
   /// only when ToEquip, and the bag is used whenever that does not succeed.
   /// </summary>
   private void DropDraggedItem(bool ToEquip, bool find_placement, bool dbl) {
      if (InventoryManager.DraggedItem == null) {
         return;
      }
      bool handled = false;
      PlacementResult result = PlacementResult.fail;
      switch (InventoryManager.DraggedItem.Source) {
         case ItemLocation.bag:
            if (World.UseDebugLog) {
               Debug.Log("<ESource.bag:>");
            }
            if (!ToEquip) {
               result = DropInBag(find_placement, dbl);
               handled = result != PlacementResult.fail;
            }
            if (!handled) {
               result = DropInEquip(ToEquip, false, dbl);
               if (World.UseDebugLog) {
                  Debug.LogError(">>>>>>>>>>>>>>>>>>.  " + result);
               }
            }
            break;
         case ItemLocation.equip:
            if (World.UseDebugLog) {
               Debug.Log("<ESource.equip:>   find place = " + find_placement + " " + ToEquip);
            }
            if (ToEquip) {
               result = DropInEquip(ToEquip, false, dbl);
            }
            if (result != PlacementResult.success) {
               result = DropInBag(find_placement, dbl);
            }
            break;
      }
      if (result == PlacementResult.busy) {
         ScreenBase.OpenDialogWindow(107, OnBagFullClosed);
      }
      if (result == PlacementResult.full_health) {
         InventoryManager.ShowFullHealthNotice();
      }
      // Any unsuccessful outcome puts the dragged item back at its source location and index; the
      // drag state is cleared either way.
      if (result != PlacementResult.success && InventoryManager.DraggedItem != null) {
         m_Char.RestoreItem(Filter, InventoryManager.DraggedItem.Source, InventoryManager.DraggedItem.Index);
      }
      ClearDrag();
      dragMoved = false;
      dragStarted = false;
   }

   private PlacementResult DropInBag(bool find_placement, bool dbl) {
      if (inventoryCanvas != null) {
         // Outside the inventory area only a double-click may drop; with no inventory canvas this
         // check is skipped.
         if (!inventoryCanvas.DesignRect.ScreenRect.Contains(Event.current.mousePosition) && !dbl) {
            return PlacementResult.fail;
         }
      }
      int slot = -1;
      // A plain drop targets the hovered slot and find_placement a free slot from FindFreeSlot; -1
      // from either means busy.
      if (!find_placement) {
         slot = slotPanel.GetHoveredSlot();
      } else {
         slot = m_Char.FindFreeSlot(HolderFilter.bag_holders);
      }
      if (slot == -1) {
         return PlacementResult.busy;
      }
      RefreshItem(InventoryManager.DraggedItem.Item);
      // An empty slot takes the item only if its index is below the holder capacity; an empty slot
      // past capacity counts as busy.
      if (!m_Char.IsSlotOccupied(Filter, ItemLocation.bag, slot)) {
         if (m_Char.GetHolderCapacity(Filter) > slot) {
            if (World.UseDebugLog) {
               Debug.Log("EMPTY!!!!");
            }
            m_Char.RestoreItem(Filter, ItemLocation.bag, slot);
            RefreshBag();
            RefreshEquip();
            RefreshSlot(ItemLocation.bag, slot);
            return PlacementResult.success;
         }
         return PlacementResult.busy;
      }
      // When an equipped item is dropped on an occupied slot, the item already in that bag slot
      // must pass CheckItemUsable, else a requirement notice is shown.
      if (InventoryManager.DraggedItem.Source == ItemLocation.equip) {
         Item item = m_Char.GetItem(slot, ItemLocation.bag, Filter);
         ItemCheckResult check = m_Char.CheckItemUsable(item);
         if (check != ItemCheckResult.ok) {
            InventoryManager.ShowRequirementNotice(check, item);
            return PlacementResult.requirement;
         }
      }
      if (m_Char.PlaceDraggedItem(ItemLocation.bag, slot, Filter)) {
         RefreshBag();
         RefreshEquip();
         RefreshSlot(ItemLocation.bag, slot);
         return PlacementResult.success;
      }
      return PlacementResult.fail;
   }

   private PlacementResult DropInEquip(bool ToEquip, bool bPotionsDoubleClick, bool dbl) {
      if (World.UseDebugLog) {
         Debug.LogError(">>>>>>>>>>>>>>>>>>>   CheckDropInEquip  ");
      }
      // Refuses unless the pointer is over the equip slots or the drop is a double-click.
      if (!equipPanel.IsPointOverSlots(Event.current.mousePosition) && !dbl) {
         return PlacementResult.fail;
      }
      if (InventoryManager.DraggedItem == null) {
         return PlacementResult.fail;
      }
      int slot;
      // The pre-check matters only for boost_type, which is rejected with a notice; otherwise
      // ProcessItemDrop decides the result and the target slot.
      PlacementResult result = equipPanel.CheckBoostDrop(InventoryManager.DraggedItem, InventoryManager.DraggedItem.Source, out slot, ToEquip, bPotionsDoubleClick);
      if (result == PlacementResult.boost_type) {
         InventoryManager.ShowBoostTypeNotice();
         return result;
      }
      result = equipPanel.ProcessItemDrop(InventoryManager.DraggedItem, InventoryManager.DraggedItem.Source, out slot, ToEquip, bPotionsDoubleClick);
      if (result == PlacementResult.success) {
         RefreshSlot(ItemLocation.bag, -1);
         RefreshSlot(ItemLocation.equip, slot);
      }
      return result;
   }

   internal override ScreenId ScreenID {
      get { return ScreenId.hero; }
   }

   /// <summary>
   /// Returns 13 whatever step is passed.
   /// </summary>
   internal override int GetStartStepTutorial(int step) {
      return 13;
   }

   /// <summary>
   /// Dialog 84 is removed only while a modal is open.
   /// </summary>
   internal override void Sleep() {
      base.Sleep();
      if (World.IsModalOpen) {
         ScreenBase.RemoveDialog(84);
      }
   }

   /// <summary>
   /// Only steps 12 and 13 are accepted.
   /// </summary>
   protected override bool IsPossibleTutorStep(int step) {
      switch (step) {
         case 12:
            return true;
         case 13:
            return true;
         default:
            return false;
      }
   }

   internal override void Reload() {
      m_Char.InitItems();
   }

   private void OnSkillUpgraded(SkillType id, int e) {
      RefreshSkillPoints();
      RefreshSkillButtons();
      UpdateToolTip(id, e);
   }

   /// <summary>
   /// Touches the toast only when it shows this same skill, bumping UpdateCount along with the new
   /// cost text.
   /// </summary>
   private void UpdateToolTip(SkillType id, int e) {
      if (World.Instance.Toast != null && World.Instance.Toast.Skill != null && World.Instance.Toast.Skill == id) {
         World.Instance.Toast.UpdateCount++;
         World.Instance.Toast.ValueText = GetNextCostText(id, e + 1);
      }
   }

   /// <summary>
   /// Formats the cost of the skill's next level with N1, then keeps the text before the culture's
   /// decimal separator. For example, a cost of 1234 under en-US becomes 1,234.0 and then 1,234.
   /// </summary>
   private string GetNextCostText(SkillType id, int e) {
      string text = m_Char.GetSkillCost(id, m_Char.GetSkillLevel(id) + 1).ToString("N1");
      text = text.Substring(0, text.IndexOf(NumberFormatInfo.CurrentInfo.NumberDecimalSeparator, StringComparison.Ordinal));
      return text;
   }

   /// <summary>
   /// The fight timer advances only while visible. needsRefresh is cleared before RefreshAll, so a
   /// refresh requested during it runs on the next frame.
   /// </summary>
   internal override void Update() {
      base.Update();
      if (fightTimer != null && fightTimer.Visible) {
         fightTimer.Update(m_Char.GetFightTimeLeft());
      }
      if (needsRefresh) {
         needsRefresh = false;
         RefreshAll();
      }
      UpdateDrag();
   }

   private void OnDialogClosed(object sender, DialogButton rez) {}

   /// <summary>
   /// Yes applies the staged skill changes; No drops them and sends PlayerInfoPacket2. Whichever
   /// button is pressed, the screen then goes back.
   /// </summary>
   private void OnSkillChangeConfirm(object sender, DialogButton bt) {
      if (World.UseDebugLog) {
         Debug.Log("OnSkillChangeConfirm");
      }
      switch (bt) {
         case DialogButton.Yes:
            if (World.UseDebugLog) {
               Debug.Log("OnSkillChangeConfirm");
            }
            ApplySkillChanges();
            break;
         case DialogButton.No:
            skillChanges.Clear();
            Packet packet = new PlayerInfoPacket2();
            ServerHandler.SendPacket(packet);
            break;
      }
      World.GoBack();
   }

   /// <summary>
   /// Ignored until EnableFinalizeFadeIn is true. Staged skill changes take priority over item
   /// changes, which are committed and sent with OnItemsSaved as callback; only with neither does
   /// the screen close here.
   /// </summary>
   protected override void Back(object sender, ElementEventArgs eventData) {
      if (!EnableFinalizeFadeIn) {
         return;
      }
      if (skillChanges.Count != 0) {
         AskSkillChangeConfirm();
      } else if (HasItemChanges()) {
         m_Char.CommitItems();
         m_Char.SendItems(OnItemsSaved);
      } else {
         CloseScreen(null, null);
      }
   }

   private void UpgradeSkill(SkillType id) {
      if (m_Char.IsBusy()) {
         return;
      }
      // When points fall short, the skill's button is disabled and dialog 17 opens with the skill
      // icon as the skillname parameter.
      if (!CanAffordSkill(id)) {
         SetSkillButtonDisabled(id, true);
         DialogOptions traits = new DialogOptions();
         traits.WindowId = 17;
         traits.HtmlParams = new Dictionary<string, object>();
         traits.HtmlParams.Add("skillname", "  [t:" + TextureManager.GetTexture(id, IconSize.midle) + "]");
         traits.UseHtmlParams = true;
         ScreenBase.OpenDialog(new DialogController(traits));
      } else {
         if (!skillChanges.ContainsKey(id)) {
            skillChanges.Add(id, 0);
         }
         // The cost is read before the level is raised, so it is the price of reaching nextLevel.
         // For example, level 4, a cost of 10 and 25 points leave 15 points, level 5, a staged
         // count of 1 and sumCost up by 10.
         int nextLevel = m_Char.GetSkillLevel(id) + 1;
         int cost = m_Char.GetSkillCost(id, nextLevel);
         PlayerData player = m_Char;
         player.SetSkillPoints(player.GetSkillPoints() - cost);
         sumCost += cost;
         if (World.UseDebugLog) {
            Debug.LogWarning("m_sumCost = " + sumCost + " " + cost);
         }
         skillChanges[id]++;
         m_Char.SetSkillLevel(id, nextLevel);
         int level = m_Char.GetSkillLevel(id);
         RefreshSkill(id, level);
         RefreshSkillCost(id, m_Char.GetSkillCost(id, m_Char.GetSkillLevel(id) + 1));
      }
   }

   /// <summary>
   /// Skill types without a case here are ignored.
   /// </summary>
   private void SetSkillButtonDisabled(SkillType id, bool bDisable) {
      switch (id) {
         case SkillType.agility:
            statsCanvas.Button_UpAgility.m_DisableState = bDisable;
            break;
         case SkillType.attack:
            statsCanvas.Button_UpAttack.m_DisableState = bDisable;
            break;
         case SkillType.defence:
            statsCanvas.Button_UpDefence.m_DisableState = bDisable;
            break;
         case SkillType.health:
            statsCanvas.Button_UpHealth.m_DisableState = bDisable;
            break;
         case SkillType.luck:
            statsCanvas.Button_UpLuck.m_DisableState = bDisable;
            break;
      }
   }

   /// <summary>
   /// A cost exactly equal to the available points is affordable.
   /// </summary>
   private bool CanAffordSkill(SkillType id) {
      int cost = m_Char.GetSkillCost(id, m_Char.GetSkillLevel(id) + 1);
      return cost <= m_Char.GetSkillPoints();
   }

   public override IxtaFen.Canvas GetScreenCanvas() {
      return canvas;
   }
}
