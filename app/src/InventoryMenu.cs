/*
 * Runs an in-game inventory screen as a step machine. onStart registers entry, update and exit
 * handlers for each StepType, setup binds an owner inventory and a ModeType, and onOpenUpdate
 * advances the current step once per frame before it refreshes icons, cursor, item info, the quick
 * slot panel and the context menu. Grid icons are rebuilt from the slot manager's entries and
 * linked back to them through MenuParam, and most actions end by rebuilding those icons. A shared
 * CursorParam, the selected slot entry and an ItemCombiner carry state between the steps for
 * moving, combining, searching, discarding, item box transfer and the recipe tab.
 */
using System;
using System.Collections.Generic;
namespace app
{
  /// <summary>
  /// The menu itself is a MenuBase. setup must run before it opens, because openProc and every step
  /// handler read the owner inventory, slot manager and mode stored there. The nested helper
  /// classes each drive one panel. The menu feeds them data and calls their update methods from
  /// onOpenUpdate.
  /// </summary>
  public class InventoryMenu : MenuBase
  {
    /// <summary>
    /// Each value except Invalid gets a handler set in onStart. Invalid is only the placeholder
    /// nextStep that tryUseItem reports when a use closes the menu, and it is never passed to
    /// changeStep.
    /// </summary>
    public enum StepType
    {
      Invalid = 0,
      OpenWait = 1,
      ItemSlot = 2,
      ItemSlotContextMenu = 3,
      ItemBox = 4,
      ItemBoxContextMenu = 5,
      CombineSelect2ndItem = 6,
      CombineFailed = 7,
      CombineConfirm = 8,
      ItemMove = 9,
      CantStoreItembox = 10,
      DiscardConfirm = 11,
      SearchWait = 12,
      Search = 13,
      OpenSupplyBoxConfirm = 14,
      OpenSupplyBoxFailed = 15,
      OpenItemBoxCutin = 16,
      DictionaryCombine = 17,
      DictionaryCombineExecute = 18,
      DictionaryCombineFailed = 19,
      Close = 20,
    }
    /// <summary>
    /// Item shows the inventory grid and CombineList shows the recipe grid. Num is a count that
    /// sizes the tab panel array and bounds TabController.setIndex.
    /// </summary>
    public enum TabIndex
    {
      Item = 0,
      CombineList = 1,
      Num = 2
    }
    /// <summary>
    /// Cursor position shared by the inventory grid and the item box list. Type says which of the
    /// two the cursor is on. For a grid cursor, Index is the 1D slot number used by getISlotPos and
    /// the slot manager. The same instance is both read and written by moveCursorItemSlot, so a
    /// copy must be made with Clone when the old position is needed afterwards.
    /// </summary>
    private class CursorParam
    {
      public enum TypeDef
      {
        ItemSlot = 0,
        ItemBoxList = 1
      }
      /// <summary>
      /// Passed to moveCursorItemSlot. Only ItemBoxMode lets a Left press past the grid edge move
      /// the cursor into the item box list. The item move and combine steps pass ItemSlotOnly, so
      /// the cursor stays inside the grid there.
      /// </summary>
      public enum ModeDef
      {
        ItemSlotOnly = 0,
        ItemBoxMode = 1
      }
      public CursorParam.TypeDef Type { get; set; }
      private int _Index = 0;
      public int Index
      {
        get
        {
          return this._Index;
        }
        set
        {
          this._Index = value;
          // Only item-slot indices are remembered, so returning from the item box can restore the
          // last grid position.
          if (this.Type == CursorParam.TypeDef.ItemSlot)
          {
            this.ItemSlotLastIndex = this._Index;
          }
        }
      }
      /// <summary>
      /// Read by forceMoveCursorItemSlot and by the Right press in the item box step, which puts
      /// the cursor back on this grid slot after it has been in the list.
      /// </summary>
      public int ItemSlotLastIndex { get; private set; }
      public CursorParam(CursorParam.TypeDef type, int index)
      {
        this.Type = type;
        this.Index = index;
        // This repeats what the Index setter already did. For a non-grid type it resets the
        // remembered slot to 0.
        if (this.Type == CursorParam.TypeDef.ItemSlot)
        {
          this.ItemSlotLastIndex = this.Index;
        }
        else
        {
          this.ItemSlotLastIndex = 0;
        }
      }
      public CursorParam Clone()
      {
        // The copy is shallow. All fields are values, so the clone does not change with the
        // original.
        return (CursorParam)this.MemberwiseClone();
      }
    }
    /// <summary>
    /// Drives the item description panel: name, manual text, stack or ammo count, quick slot marker
    /// and slot size icon, all taken from the Item passed to setInfo. A missing child element makes
    /// the matching setter skip its part instead of failing. update is polled every frame from
    /// onOpenUpdate to follow items whose data ID can switch while they are shown.
    /// </summary>
    private class HelperItemInfo
    {
      private via.gui.GUIController _GUICtrl;
      private GUIElementCache<via.gui.Panel> _ElemRoot;
      private GUIElementCache<via.gui.Text> _ElemName;
      private GUIElementCache<via.gui.Text> _ElemExp;
      private GUIElementCache<via.gui.Panel> _ElemStackState;
      private GUIElementCache<via.gui.Panel> _ElemStackItemState;
      private GUIElementCache<via.gui.Text> _ElemStackItemNum;
      private GUIElementCache<via.gui.Panel> _ElemStackBulletState;
      private GUIElementCache<via.gui.Text> _ElemStackBulletNum;
      private GUIElementCache<via.gui.Text> _ElemStackBulletNumMax;
      private GUIElementCache<via.gui.Panel> _ElemQuickSlotIcon;
      private GUIElementCache<via.gui.Panel> _ElemNeedSlotIcon;
      private ItemParamSwitcher _ItemParamSw;
      private Item _NowItem;
      /// <summary>
      /// The data ID whose name and text are on screen now. update compares the switcher's current
      /// ID against it, so the texts are rewritten only on a real change.
      /// </summary>
      private string _NowItemDataId = "";
      public HelperItemInfo(via.gui.GUIController guiController, string itemInfoRootPath)
      {
        this._GUICtrl = guiController;
        // The root panel is resolved first. Every child below is created relative to its element,
        // so the child paths are only meaningful under this root.
        this._ElemRoot = new GUIElementCache<via.gui.Panel>(itemInfoRootPath, this._GUICtrl);
        this._ElemName = new GUIElementCache<via.gui.Text>("m_name", this._GUICtrl, this._ElemRoot.Element);
        this._ElemExp = new GUIElementCache<via.gui.Text>("m_exp", this._GUICtrl, this._ElemRoot.Element);
        this._ElemStackState = new GUIElementCache<via.gui.Panel>("stack", this._GUICtrl, this._ElemRoot.Element);
        this._ElemStackItemState = new GUIElementCache<via.gui.Panel>("stack/num_item", this._GUICtrl, this._ElemRoot.Element);
        this._ElemStackItemNum = new GUIElementCache<via.gui.Text>("stack/num_item/m_num", this._GUICtrl, this._ElemRoot.Element);
        this._ElemStackBulletState = new GUIElementCache<via.gui.Panel>("stack/num_bullet", this._GUICtrl, this._ElemRoot.Element);
        this._ElemStackBulletNum = new GUIElementCache<via.gui.Text>("stack/num_bullet/m_num0", this._GUICtrl, this._ElemRoot.Element);
        this._ElemStackBulletNumMax = new GUIElementCache<via.gui.Text>("stack/num_bullet/m_num1", this._GUICtrl, this._ElemRoot.Element);
        this._ElemQuickSlotIcon = new GUIElementCache<via.gui.Panel>("quick", this._GUICtrl, this._ElemRoot.Element);
        this._ElemNeedSlotIcon = new GUIElementCache<via.gui.Panel>("exp_slot", this._GUICtrl, this._ElemRoot.Element);
      }
      /// <summary>
      /// Called by setFocusItem and unFocusItem whenever the focused slot changes. The item, its
      /// parameter switcher and its data ID are stored for update. Then each part of the panel is
      /// refreshed, and a null item blanks the texts and hides the stack panel.
      /// </summary>
      public void setInfo(Item item, InventoryManager.QuickEquipSlotNo quickSlotNo)
      {
        this._NowItem = item;
        if (item)
        {
          this._ItemParamSw = item.GameObject.getComponent<ItemParamSwitcher>();
          this._NowItemDataId = item.ItemDataID;
        }
        else
        {
          this._ItemParamSw = null;
          this._NowItemDataId = "";
        }
        // A null item resets the marker to None, whatever the caller passed, so setQuickSlotIcon
        // shows its DEFAULT state for an empty slot.
        if (item == null)
        {
          quickSlotNo = InventoryManager.QuickEquipSlotNo.None;
        }
        this.setNameAndExp((item ? item.ItemData : null));
        this.setItemNum(item);
        this.setQuickSlotIcon(quickSlotNo);
        this.setSlotIcon(item);
      }
      public void update()
      {
        // Some items can switch their data ID while shown. Name and description are refreshed when
        // the switched ID differs and can be found.
        if (this._NowItem && this._ItemParamSw)
        {
          string id = this._ItemParamSw.getSwitchElement().ItemDataID;
          if (id != this._NowItemDataId)
          {
            ItemData itemData = SingletonBehavior<ItemManager>.Instance.findItemData(id);
            if (itemData != null)
            {
              this.setNameAndExp(itemData);
              this._NowItemDataId = id;
            }
          }
        }
      }
      /// <summary>
      /// Both texts are emptied before the message IDs are set. With a null itemData the panel is
      /// left blank, so name and description from the previous item do not stay on screen. If
      /// either text element is missing, neither is touched.
      /// </summary>
      private void setNameAndExp(ItemData itemData)
      {
        if (this._ElemName.Element == null)
        {
          return;
        }
        if (this._ElemExp.Element == null)
        {
          return;
        }
        this._ElemName.Element.Message = "";
        this._ElemExp.Element.Message = "";
        if (itemData != null)
        {
          this._ElemName.Element.MessageId = itemData.NameMsg;
          this._ElemExp.Element.MessageId = itemData.ManualMsg;
        }
      }
      /// <summary>
      /// Chooses one of three layouts for the stack panel. BULLET is used for shells and weapons
      /// that use a bullet item, ITEM for stackable items, and DEFAULT for items whose stack
      /// maximum is 1. The panel is hidden when there is no item or no item data. An inner element
      /// that is missing only skips its own text or state.
      /// </summary>
      private void setItemNum(Item item)
      {
        if (this._ElemStackState.Element == null)
        {
          return;
        }
        if (item == null || item.ItemData == null)
        {
          this._ElemStackState.Element.Visible = false;
          return;
        }
        this._ElemStackState.Element.Visible = true;
        // Weapons count as bullet-type only if they use a bullet item. Guns show loaded and max
        // rounds, while shells show their stack.
        bool isBulletTypeItem = item.ItemData.Category == Item.ItemCategoryType.Weapon && item.getBulletItemID() != null;
        if (item.ItemData.Category == Item.ItemCategoryType.Shell || isBulletTypeItem)
        {
          this._ElemStackState.Element.PlayState = "BULLET";
          // Guns read loaded and maximum rounds. A shell, or a weapon that uses bullets but is not
          // a gun, reads its stack and stack maximum. For example, a gun with 5 of 10 rounds
          // loaded shows 5 and 10 in the DEFAULT state, and with 0 loaded it shows MIN.
          int loadNum = item.IsGun ? item.getLoadNum() : item.getStackNum();
          int maxLoadNum = item.IsGun ? item.getMaxLoadNum() : item.getMaxStackNum();
          if (this._ElemStackBulletState.Element != null)
          {
            // A count of zero shows the MIN state, a full count MAX, and anything in between
            // DEFAULT.
            if (loadNum == 0)
            {
              this._ElemStackBulletState.Element.PlayState = "MIN";
            }
            else
            {
              this._ElemStackBulletState.Element.PlayState = ((loadNum == maxLoadNum) ? "MAX" : "DEFAULT");
            }
          }
          if (this._ElemStackBulletNum.Element != null)
          {
            this._ElemStackBulletNum.Element.Message = loadNum.ToString();
          }
          if (this._ElemStackBulletNumMax.Element != null)
          {
            this._ElemStackBulletNumMax.Element.Message = maxLoadNum.ToString();
            return;
          }
        }
        else
        {
          int stackNum = item.getStackNum();
          int maxStackNum = item.getMaxStackNum();
          // Single-stack items show no count at all.
          if (maxStackNum == 1)
          {
            this._ElemStackState.Element.PlayState = "DEFAULT";
            return;
          }
          this._ElemStackState.Element.PlayState = "ITEM";
          if (this._ElemStackItemState.Element != null)
          {
            // For example, 10 of 10 shows MAX and 3 of 10 shows DEFAULT. Unlike the bullet layout,
            // there is no MIN state for ordinary items.
            this._ElemStackItemState.Element.PlayState = ((stackNum == maxStackNum) ? "MAX" : "DEFAULT");
          }
          if (this._ElemStackItemNum.Element != null)
          {
            this._ElemStackItemNum.Element.Message = item.getStackNum().ToString();
            return;
          }
        }
      }
      /// <summary>
      /// Maps the four quick slot directions to the TOP, BOTTOM, LEFT and RIGHT states. None and
      /// any other value show DEFAULT. Each branch produces a non-empty name, so the state is
      /// written on every call that gets past the element check.
      /// </summary>
      private void setQuickSlotIcon(InventoryManager.QuickEquipSlotNo quickSlotNo)
      {
        if (this._ElemQuickSlotIcon.Element == null)
        {
          return;
        }
        string quickSlotStateName = "";
        switch (quickSlotNo)
        {
          case InventoryManager.QuickEquipSlotNo.Up:
            quickSlotStateName = "TOP";
            break;
          case InventoryManager.QuickEquipSlotNo.Down:
            quickSlotStateName = "BOTTOM";
            break;
          case InventoryManager.QuickEquipSlotNo.Left:
            quickSlotStateName = "LEFT";
            break;
          case InventoryManager.QuickEquipSlotNo.Right:
            quickSlotStateName = "RIGHT";
            break;
          default:
            quickSlotStateName = "DEFAULT";
            break;
        }
        if (quickSlotStateName != "")
        {
          this._ElemQuickSlotIcon.Element.PlayState = quickSlotStateName;
        }
      }
      private void setSlotIcon(Item item)
      {
        if (this._ElemNeedSlotIcon.Element == null)
        {
          return;
        }
        // With no item, the slot-size icon falls back to DEFAULT.
        string slotIconStateName = (item != null) ? this.getSlotIconStateName(item.ItemData.SlotSize) : "DEFAULT";
        this._ElemNeedSlotIcon.Element.PlayState = slotIconStateName;
      }
      /// <summary>
      /// Slot1, Slot2 and Slot3 map to SIZE1, SIZE2 and SIZE3, which are the state names the
      /// slot-size icon expects.
      /// </summary>
      private string getSlotIconStateName(Item.ItemSlotSize size)
      {
        if (size == Item.ItemSlotSize.Slot1)
        {
          return "SIZE1";
        }
        if (size == Item.ItemSlotSize.Slot2)
        {
          return "SIZE2";
        }
        // Any size other than 1 to 3 maps to DEFAULT.
        if (size != Item.ItemSlotSize.Slot3)
        {
          return "DEFAULT";
        }
        return "SIZE3";
      }
    }
    /// <summary>
    /// Menu-side data attached to an ItemSlotData.ItemParam through its MenuParam field.
    /// setupItemParam creates one for each slot entry, and destroyItemParam detaches them all
    /// before the icons are destroyed.
    /// </summary>
    public class ItemParam
    {
      public InventoryItemIcon ItemIcon;
    }
    /// <summary>
    /// Commands of the context menu. The Move2...One variants move a single unit instead of the
    /// whole stack, and updateGuideContextMenu gives each pair of variants a shared guide text.
    /// None gets an empty guide message.
    /// </summary>
    public enum CommandIconType
    {
      Use = 0,
      Search = 1,
      Combine = 2,
      Discard = 3,
      Move2ItemBox = 4,
      Move2Inventory = 5,
      Move2ItemBoxOne = 6,
      Move2InventoryOne = 7,
      None = 8
    }
    /// <summary>
    /// A single direction reported by getDircTypeFromCommand. None means that no directional
    /// command repeated in this frame, and moveCursorItemSlot then returns false at once.
    /// </summary>
    public enum DircType
    {
      None = 0,
      Up = 1,
      Down = 2,
      Left = 3,
      Right = 4
    }
    /// <summary>
    /// Set by setup. Normal enables every command, the quick slot panel, search, depth of field and
    /// the craft tab. InteractItemSelect lets Decide pick an item and return its ID through
    /// SelectItemResult. ItemBoxMode adds the item box list. BonusGame gets the same command flags
    /// as Normal but none of the Normal-only features. Its context menu opens in the box-transfer
    /// layout, because changeStepItemSlotContextMenu uses the Item layout for Normal only.
    /// </summary>
    public enum ModeType
    {
      Normal = 0,
      InteractItemSelect = 1,
      ItemBoxMode = 2,
      BonusGame = 3
    }
    /// <summary>
    /// Keeps a copy of the owner's four quick slot objects in a QuickSlotData. The separate quick
    /// slot menu is open only while the grid cursor is on a shortcut slot. update runs every frame,
    /// compares the copy with the one from the previous frame, and passes changes to the menu
    /// manager only while the panel is open.
    /// </summary>
    private class HelperQuickSlot
    {
      private MenuHandle _QuickSlotMenuHandle;
      private Inventory _OwnerInventory;
      /// <summary>
      /// _QuickSlotData is the live copy given to the menu manager at open. _QuickSlotDataOld holds
      /// its previous contents for the comparison in update.
      /// </summary>
      private QuickSlotData _QuickSlotData = new QuickSlotData();
      private QuickSlotData _QuickSlotDataOld = new QuickSlotData();
      public HelperQuickSlot(Inventory ownerInventory)
      {
        this._OwnerInventory = ownerInventory;
      }
      public void open()
      {
        if (this._QuickSlotMenuHandle != null)
        {
          return;
        }
        // When the panel opens, the quick slot of item slot 0 is selected. setCursor then moves
        // the selection to the actual slot.
        int selectQuickSlotNo = (int)this._OwnerInventory.ItemSlotManager.itemSlotNo2QuickSlotNo(0);
        // The highlight starts on the quick slot of item slot 0. setCursor moves it to the real
        // slot in the same frame.
        this._QuickSlotMenuHandle = SingletonBehavior<MenuManager>.Instance.openInventoryQuickMenu(this._QuickSlotData, selectQuickSlotNo);
        // update fills the data at once. Because the data changed from its empty state, the filled
        // copy is passed to the menu manager while the handle is already set.
        this.update();
      }
      public void close()
      {
        if (this._QuickSlotMenuHandle == null)
        {
          return;
        }
        // The handle is dropped after the close request, so the next open creates a new quick menu
        // instead of reusing the closing one.
        this._QuickSlotMenuHandle.requestClose();
        this._QuickSlotMenuHandle = null;
      }
      /// <summary>
      /// Only the owner reference is dropped. Callers close first, as closeProc and openProc do.
      /// Afterwards updateQuickSlotData does nothing and setCursor closes the panel.
      /// </summary>
      public void destroy()
      {
        this._OwnerInventory = null;
      }
      private void updateQuickSlotData()
      {
        if (this._OwnerInventory == null)
        {
          return;
        }
        // Exactly four quick slots are mirrored, indexed by the QuickEquipSlotNo values 0 to 3.
        for (int i = 0; i < 4; i++)
        {
          this._QuickSlotData.Datas[i] = this._OwnerInventory.ItemSlotManager.getQuickSlotItemGameObj((InventoryManager.QuickEquipSlotNo)i);
        }
      }
      /// <summary>
      /// Called from updateQuickSlotCursor only when the grid slot is a shortcut slot. The close
      /// branch is therefore taken only when there is no owner. Otherwise the panel is opened if
      /// needed and its highlight is moved to the quick slot that matches the grid slot.
      /// </summary>
      public void setCursor(int itemSlotNo)
      {
        if (this._OwnerInventory != null && this._OwnerInventory.ItemSlotManager.isShortcutSlot(itemSlotNo))
        {
          this.open();
        }
        else
        {
          this.close();
        }
        if (this._QuickSlotMenuHandle == null)
        {
          return;
        }
        // The slot is checked again because open() can return early. The handle can be non-null
        // from an earlier open while this slot is not a shortcut.
        if (!this._OwnerInventory.ItemSlotManager.isShortcutSlot(itemSlotNo))
        {
          return;
        }
        int selectQuickSlotNo = (int)this._OwnerInventory.ItemSlotManager.itemSlotNo2QuickSlotNo(itemSlotNo);
        SingletonBehavior<MenuManager>.Instance.setSelectQuickSlotNo(selectQuickSlotNo);
      }
      public void update()
      {
        // The old data is kept so that the menu manager is updated only when a quick slot object
        // actually changes.
        this._QuickSlotData.copyTo(this._QuickSlotDataOld);
        this.updateQuickSlotData();
        if (!this.isEqualData(this._QuickSlotData, this._QuickSlotDataOld))
        {
          this.applyQuickSlotData(this._QuickSlotData);
        }
      }
      private void applyQuickSlotData(QuickSlotData data)
      {
        if (this._QuickSlotMenuHandle == null)
        {
          return;
        }
        SingletonBehavior<MenuManager>.Instance.setQuickSlotData(data);
      }
      /// <summary>
      /// Compares the four object references one at a time. Contents are not inspected, so a
      /// different object in any slot counts as a change.
      /// </summary>
      private bool isEqualData(QuickSlotData data1, QuickSlotData data2)
      {
        for (int i = 0; i < 4; i++)
        {
          if (data1.Datas[i] != data2.Datas[i])
          {
            return false;
          }
        }
        return true;
      }
    }
    /// <summary>
    /// Drives the tab bar above the grid. When it is disabled, the bar shows DISABLE and setIndex
    /// changes nothing. When it is enabled, the bar shows the state for the inventory extend level,
    /// so the bar follows the same layout as the extend panels.
    /// </summary>
    private class TabController
    {
      private bool _IsEnable = false;
      private Inventory.ExtendLvDef _Level;
      private via.gui.GUIController _GUIContoller;
      private via.gui.Control _RootControl;
      private via.gui.Panel _ContentStatePanel;
      /// <summary>
      /// One cached panel for each tab below Num, two in all, found as navi/tab0 and navi/tab1
      /// under the c_navi control.
      /// </summary>
      private GUIElementCache<via.gui.Panel>[] _TabPanel = new GUIElementCache<via.gui.Panel>[(int)InventoryMenu.TabIndex.Num];
      public TabController(via.gui.GUIController guiController)
      {
        this._GUIContoller = guiController;
        this._ContentStatePanel = this._GUIContoller.getObject<via.gui.Panel>("main/mode");
        this._RootControl = this._GUIContoller.getObject<via.gui.Control>("main/mode/c_navi");
        for (int i = 0; i < (int)InventoryMenu.TabIndex.Num; i++)
        {
          this._TabPanel[i] = new GUIElementCache<via.gui.Panel>("navi/tab" + i.ToString(), this._GUIContoller, this._RootControl);
        }
      }
      public void setEnable(bool isEnable)
      {
        this._IsEnable = isEnable;
        this.update();
      }
      public void setExtendLevel(Inventory.ExtendLvDef level)
      {
        this._Level = level;
        this.update();
      }
      /// <summary>
      /// setEnable and setExtendLevel both call this method, so the bar shows the combination of
      /// the last enable flag and the last level, whichever of the two was set first.
      /// </summary>
      private void update()
      {
        if (this._IsEnable)
        {
          this._RootControl.PlayState = Inventory.getExtendLevelState(this._Level);
          return;
        }
        this._RootControl.PlayState = "DISABLE";
      }
      public void setIndex(InventoryMenu.TabIndex index)
      {
        if (!this._IsEnable)
        {
          return;
        }
        // Num is the count, not a tab, so indices from Num upward are ignored.
        if (index >= InventoryMenu.TabIndex.Num)
        {
          return;
        }
        switch (index)
        {
          case InventoryMenu.TabIndex.Item:
            this._ContentStatePanel.PlayState = "DEFAULT";
            break;
          case InventoryMenu.TabIndex.CombineList:
            this._ContentStatePanel.PlayState = "COMBINELIST";
            break;
        }
        // Exactly one tab panel is marked SELECT and the other shows DEFAULT. The content panel
        // switches between the grid and the recipe list layouts in the switch above.
        for (int i = 0; i < (int)InventoryMenu.TabIndex.Num; i++)
        {
          if (i == (int)index)
          {
            this._TabPanel[i].Element.PlayState = "SELECT";
          }
          else
          {
            this._TabPanel[i].Element.PlayState = "DEFAULT";
          }
        }
      }
    }
    /// <summary>
    /// Panel that previews a two-item combine: result icon, name, description and slot size, and
    /// both materials with their required counts. _IsOpen keeps close from playing the fade out
    /// again when the panel is already closed. The description root passed in is shared with the
    /// item info panel, and open and close switch it between COMBINE and DEFAULT.
    /// </summary>
    private class HelperCombineResult
    {
      private via.gui.GUIController _GUICtrl;
      private GUIElementCache<via.gui.Panel> _ElemRoot;
      private GUIElementCache<via.gui.Panel> _ItemIconPanel;
      private GUIElementCache<via.gui.Text> _ItemNameText;
      private GUIElementCache<via.gui.Text> _ItemExpText;
      private GUIElementCache<via.gui.Text> _MatItem1Name;
      private GUIElementCache<via.gui.Text> _MatItem1Num;
      private GUIElementCache<via.gui.Text> _MatItem2Name;
      private GUIElementCache<via.gui.Text> _MatItem2Num;
      private GUIElementCache<via.gui.Panel> _ItemExpRootPanel;
      private GUIElementCache<via.gui.Panel> _SwitchPanel;
      private bool _IsOpen = false;
      private List<GUIElementCache<via.gui.Panel>> _SetSlotSizeElems = new List<GUIElementCache<via.gui.Panel>>();
      public HelperCombineResult(via.gui.GUIController guiController, string rootPath, string itemExpRootPath)
      {
        this._GUICtrl = guiController;
        this._ElemRoot = new GUIElementCache<via.gui.Panel>(rootPath, this._GUICtrl);
        this._IsOpen = false;
        // Every element listed here takes the same SIZEn state in updateElement, so the
        // description icon, slot frame, equip frame, glow and background all match the result
        // item's slot count.
        string[] slotSizePaths = new string[]
        {
                    "combine/exp/desc/exp_slot",
                    "combine/item/item_slot_rotation/item_slot_size",
                    "combine/item/equip/equip_rotation/equip_size",
                    "combine/item/item_panel_rotation/item_btn/item_glow_size",
                    "combine/item/item_panel_rotation/item_btn/item_bg_size"
        };
        this._SetSlotSizeElems.Clear();
        Array.ForEach<string>(slotSizePaths, delegate (string e)
        {
          this._SetSlotSizeElems.Add(new GUIElementCache<via.gui.Panel>(e, this._GUICtrl, this._ElemRoot.Element));
        });
        this._ItemIconPanel = new GUIElementCache<via.gui.Panel>("combine/item/item_panel_rotation/item_btn/c_item", this._GUICtrl, this._ElemRoot.Element);
        // Playback is turned off and the panel is held in ITEM_TB. The result icon is then picked
        // by setting PlayFrame in updateElement.
        if (this._ItemIconPanel.Element)
        {
          this._ItemIconPanel.Element.Play = false;
          this._ItemIconPanel.Element.PlayState = "ITEM_TB";
        }
        this._ItemNameText = new GUIElementCache<via.gui.Text>("combine/exp/desc/m_name", this._GUICtrl, this._ElemRoot.Element);
        this._ItemExpText = new GUIElementCache<via.gui.Text>("combine/exp/desc/m_exp", this._GUICtrl, this._ElemRoot.Element);
        this._MatItem1Name = new GUIElementCache<via.gui.Text>("combine/combine_name/m_name0", this._GUICtrl, this._ElemRoot.Element);
        this._MatItem1Num = new GUIElementCache<via.gui.Text>("combine/combine_name/m_num0", this._GUICtrl, this._ElemRoot.Element);
        this._MatItem2Name = new GUIElementCache<via.gui.Text>("combine/combine_name/m_name1", this._GUICtrl, this._ElemRoot.Element);
        this._MatItem2Num = new GUIElementCache<via.gui.Text>("combine/combine_name/m_num1", this._GUICtrl, this._ElemRoot.Element);
        this._ItemExpRootPanel = new GUIElementCache<via.gui.Panel>(itemExpRootPath, this._GUICtrl);
        this._SwitchPanel = new GUIElementCache<via.gui.Panel>("combine", this._GUICtrl, this._ElemRoot.Element);
      }
      /// <summary>
      /// Fades the root in, switches the shared description area to COMBINE, resets the switch
      /// panel, and fills in the result and materials. The materials are shown in the order given,
      /// and openCombineResultInfo arranges that order.
      /// </summary>
      public void open(string resultItemDataID, int resultItemNum, string matItem1DataID, int matItem1Num, string matItem2DataID, int matItem2Num)
      {
        if (this._ElemRoot.Element != null)
        {
          this._ElemRoot.Element.PlayState = "FADE_IN";
        }
        this._IsOpen = true;
        if (this._ItemExpRootPanel.Element != null)
        {
          this._ItemExpRootPanel.Element.PlayState = "COMBINE";
        }
        this._SwitchPanel.Element.PlayState = "DEFAULT";
        this.updateElement(resultItemDataID, resultItemNum, matItem1DataID, matItem1Num, matItem2DataID, matItem2Num);
      }
      /// <summary>
      /// With fade false, the panel drops straight to DISABLE. endCombineMode passes false when
      /// combine selection is left on the way to Close.
      /// </summary>
      public void close(bool fade = true)
      {
        if (this._ElemRoot.Element != null && this._IsOpen)
        {
          this._ElemRoot.Element.PlayState = (fade ? "FADE_OUT" : "DISABLE");
          this._IsOpen = false;
          if (this._ItemExpRootPanel.Element != null)
          {
            this._ItemExpRootPanel.Element.PlayState = "DEFAULT";
          }
        }
      }
      /// <summary>
      /// If the result ID is not found, the result icon, name, text and slot-size states keep
      /// whatever they showed last. The two material rows are still refreshed.
      /// </summary>
      private void updateElement(string resultItemDataID, int resultItemNum, string matItem1DataID, int matItem1Num, string matItem2DataID, int matItem2Num)
      {
        ItemData itemData = SingletonBehavior<ItemManager>.Instance.findItemData(resultItemDataID);
        if (itemData != null)
        {
          // The state name is built from the result's slot count, for example SIZE2 for a 2-slot
          // item.
          string desiredState = "SIZE" + itemData.getSlotNum();
          foreach (GUIElementCache<via.gui.Panel> current in this._SetSlotSizeElems)
          {
            if (current.Element != null)
            {
              current.Element.PlayState = desiredState;
            }
          }
          if (this._ItemIconPanel.Element)
          {
            this._ItemIconPanel.Element.PlayFrame = itemData.UISetting.IconFrameNo;
          }
          if (this._ItemNameText.Element)
          {
            this._ItemNameText.Element.MessageId = itemData.NameMsg;
          }
          if (this._ItemExpText.Element)
          {
            this._ItemExpText.Element.MessageId = itemData.ManualMsg;
          }
        }
        this.updateMaterialItemInfo(this._MatItem1Name.Element, this._MatItem1Num.Element, matItem1DataID, matItem1Num);
        this.updateMaterialItemInfo(this._MatItem2Name.Element, this._MatItem2Num.Element, matItem2DataID, matItem2Num);
      }
      private void updateMaterialItemInfo(via.gui.Text itemNameElem, via.gui.Text itemNumElem, string itemDataId, int num)
      {
        ItemData itemData = SingletonBehavior<ItemManager>.Instance.findItemData(itemDataId);
        if (itemNameElem != null)
        {
          // Material names are resolved to text here. An unknown ID shows an empty name but still
          // shows the count.
          itemNameElem.Message = ((itemData != null) ? via.gui.message.get(itemData.NameMsg) : "");
        }
        if (itemNumElem != null)
        {
          itemNumElem.Message = num.ToString();
        }
      }
    }
    private class DictionaryCombineController
    {
      /// <summary>
      /// Grid icon for one recipe. It keeps the recipe data it was built from, and updateIcon and
      /// getCombineData read that data. If the result item is not found, icon frame 0 is used.
      /// </summary>
      private class Icon
      {
        private int _Index;
        private SimpleItemIcon _Icon;
        private ItemCombineData.Data _CombineData;
        public ItemCombineData.Data CombineData
        {
          get
          {
            return this._CombineData;
          }
        }
        /// <summary>
        /// index gives the GUI element a unique name, DictionaryCombineItemIcon followed by the
        /// index, and matches the recipe's position in the dictionary list.
        /// </summary>
        public Icon(int index, ItemCombineData.Data combineData, via.gui.GUIController guiController, via.gui.Panel iconSource, via.gui.Control iconParent)
        {
          this._Index = index;
          this._CombineData = combineData;
          this._Icon = new SimpleItemIcon(guiController, "DictionaryCombineItemIcon" + this._Index, iconSource, iconParent);
          ItemData itemData = SingletonBehavior<ItemManager>.Instance.findItemData(combineData.ResultItemID);
          if (itemData != null)
          {
            this._Icon.setItemIcon(itemData.UISetting.IconFrameNo);
            return;
          }
          this._Icon.setItemIcon(0);
        }
        public void setStackNum(int stackNum)
        {
          // The maximum is passed as int.MaxValue, so the count is never shown as full.
          this._Icon.setStack(stackNum, int.MaxValue);
        }
        public void setVisible(bool isVisible)
        {
          this._Icon.setVisible(isVisible);
        }
        public void setEnable(bool isEnable)
        {
          this._Icon.setEnable(isEnable);
        }
        public void setSelect(bool isSelect)
        {
          this._Icon.setSelect(isSelect);
        }
        public void setPosition(via.vec3 position)
        {
          this._Icon.setPosition(position);
        }
      }
      /// <summary>
      /// Detail panel for the recipe under the cursor. It shows two material entries, the result
      /// name and description, and the result count. open and close also hide and restore the
      /// slot-size row of the shared description area.
      /// </summary>
      private class CombineInfoController
      {
        /// <summary>
        /// One material entry: name text, required count and icon. The icon is disabled when none
        /// of that item is held.
        /// </summary>
        private class Icon
        {
          private via.gui.GUIController _GUIContoller;
          private GUIElementCache<via.gui.Control> _RootControl;
          private GUIElementCache<via.gui.Text> _StackText;
          private ItemIconUtil.ItemIconController _Icon;
          public Icon(via.gui.GUIController guiController, via.gui.Control parent, string name)
          {
            this._GUIContoller = guiController;
            this._RootControl = new GUIElementCache<via.gui.Control>(name, this._GUIContoller, parent);
            this._StackText = new GUIElementCache<via.gui.Text>("stack/num_item/m_num", this._GUIContoller, this._RootControl.Element);
            this._Icon = new ItemIconUtil.ItemIconController(this._GUIContoller, this._RootControl.Element);
          }
          /// <summary>
          /// An unknown item ID returns before anything is written, so the entry keeps the values
          /// from the previously shown recipe.
          /// </summary>
          public void setIcon(string itemID, int num, bool isEnable)
          {
            ItemData itemData = SingletonBehavior<ItemManager>.Instance.findItemData(itemID);
            if (itemData == null)
            {
              return;
            }
            via.gui.Text nameText = this._RootControl.Element.getObject("m_name") as via.gui.Text;
            nameText.MessageId = itemData.NameMsg;
            // The count shown is the amount the recipe needs, not the amount held. Whether
            // anything is held is shown only through the enabled state.
            this._StackText.Element.Message = num.ToString();
            this._Icon.setItemIcon(itemData.UISetting.IconFrameNo);
            this._Icon.setEnable(isEnable);
          }
          public void setVisible(bool isVisible)
          {
            this._RootControl.Element.Visible = isVisible;
          }
        }
        private via.gui.GUIController _GUIContoller;
        private GUIElementCache<via.gui.Control> _RootControl;
        private GUIElementCache<via.gui.Control> _SwitchControl;
        private GUIElementCache<via.gui.Text> _ResultItemNameText;
        private GUIElementCache<via.gui.Text> _ResultItemExpText;
        private GUIElementCache<via.gui.Text> _ResultNumText;
        private GUIElementCache<via.gui.Control> _ResultItemExpSlotControl;
        /// <summary>
        /// Two entries, one for each source item of a recipe, built from c_synthesis0 and
        /// c_synthesis1.
        /// </summary>
        private InventoryMenu.DictionaryCombineController.CombineInfoController.Icon[] _Icons = new InventoryMenu.DictionaryCombineController.CombineInfoController.Icon[2];
        public CombineInfoController(via.gui.GUIController guiController, via.gui.Control parent)
        {
          this._GUIContoller = guiController;
          this._RootControl = new GUIElementCache<via.gui.Control>("c_combine", this._GUIContoller, parent);
          this._SwitchControl = new GUIElementCache<via.gui.Control>("combine", this._GUIContoller, this._RootControl.Element);
          this._ResultItemNameText = new GUIElementCache<via.gui.Text>("exp/desc/m_name", this._GUIContoller, this._SwitchControl.Element);
          this._ResultItemExpText = new GUIElementCache<via.gui.Text>("exp/desc/m_exp", this._GUIContoller, this._SwitchControl.Element);
          this._ResultNumText = new GUIElementCache<via.gui.Text>("synthesis_exp/m_num", this._GUIContoller, this._SwitchControl.Element);
          this._ResultItemExpSlotControl = new GUIElementCache<via.gui.Control>("exp/desc/exp_slot", this._GUIContoller, this._SwitchControl.Element);
          this._Icons[0] = new InventoryMenu.DictionaryCombineController.CombineInfoController.Icon(this._GUIContoller, this._SwitchControl.Element, "c_synthesis0");
          this._Icons[1] = new InventoryMenu.DictionaryCombineController.CombineInfoController.Icon(this._GUIContoller, this._SwitchControl.Element, "c_synthesis1");
        }
        /// <summary>
        /// itemCountFunc returns the total held stack for an item ID. Here only whether that total
        /// is above zero matters. The result item data is used without a null check, so every
        /// recipe shown must name a known result.
        /// </summary>
        public void open(ItemCombineData.Data combineData, Func<string, int> itemCountFunc)
        {
          this._RootControl.Element.PlayState = "DEFAULT";
          this._SwitchControl.Element.Visible = true;
          this._SwitchControl.Element.PlayState = "LIST";
          foreach (InventoryMenu.DictionaryCombineController.CombineInfoController.Icon current in this._Icons)
          {
            current.setVisible(true);
          }
          // A material icon is disabled when the player holds none of it.
          this._Icons[0].setIcon(combineData.SrcItemID1, combineData.SrcItemNum1, itemCountFunc(combineData.SrcItemID1) > 0);
          this._Icons[1].setIcon(combineData.SrcItemID2, combineData.SrcItemNum2, itemCountFunc(combineData.SrcItemID2) > 0);
          ItemData itemData = SingletonBehavior<ItemManager>.Instance.findItemData(combineData.ResultItemID);
          this._ResultItemNameText.Element.MessageId = itemData.NameMsg;
          this._ResultItemExpText.Element.MessageId = itemData.ManualMsg;
          // The result count is formatted into the localized Com_cross message. For example, a
          // recipe that makes 3 fills 3 into that message.
          this._ResultNumText.Element.Message = string.Format(via.gui.message.get(via.gui.MsgID.Com_cross), combineData.ResultItemNum);
          // The slot-size row is hidden while recipe details are shown, and close makes it visible
          // again.
          this._ResultItemExpSlotControl.Element.Visible = false;
        }
        public void close()
        {
          this._RootControl.Element.PlayState = "FADE_OUT";
          this._SwitchControl.Element.Visible = false;
          foreach (InventoryMenu.DictionaryCombineController.CombineInfoController.Icon current in this._Icons)
          {
            current.setVisible(false);
          }
          this._ResultItemExpSlotControl.Element.Visible = true;
        }
      }
      /// <summary>
      /// CulumnNum by RowNum is the recipe grid, 4 by 2, which gives 8 cells.
      /// DictionaryCombine_MoveCursor clamps the cursor to this shape, so cells whose index is past
      /// the recipe count can still be selected.
      /// </summary>
      public static readonly int CulumnNum = 4;
      public static readonly int RowNum = 2;
      private int _CursorIndex = 0;
      private List<InventoryMenu.DictionaryCombineController.Icon> _Icons = new List<InventoryMenu.DictionaryCombineController.Icon>();
      public int CursorIndex
      {
        get
        {
          return this._CursorIndex;
        }
      }
      /// <summary>
      /// _UnlockedCombineFunc decides whether an icon is visible and whether the detail panel
      /// opens. _ItemCountFunc returns held stack totals by item ID. Both call back into
      /// InventoryMenu, so they read that menu's current owner inventory.
      /// </summary>
      private Func<ItemCombineData.Data, bool> _UnlockedCombineFunc;
      private Func<string, int> _ItemCountFunc;
      private InventoryMenu.DictionaryCombineController.CombineInfoController _CombineInfoController;
      private via.gui.GUIController _GUIContoller;
      public DictionaryCombineController(via.gui.GUIController guiController, Func<ItemCombineData.Data, bool> unlockedCombineFunc, Func<string, int> itemCountFunc)
      {
        this._GUIContoller = guiController;
        this._UnlockedCombineFunc = unlockedCombineFunc;
        this._ItemCountFunc = itemCountFunc;
        this._CombineInfoController = new InventoryMenu.DictionaryCombineController.CombineInfoController(this._GUIContoller, this._GUIContoller.getObject<via.gui.Control>("main/mode"));
        this.setup();
      }
      /// <summary>
      /// Called from the constructor. It appends one icon for each dictionary entry to _Icons
      /// without clearing the list first.
      /// </summary>
      public void setup()
      {
        via.gui.Control iconParent = this._GUIContoller.getObject<via.gui.Control>("main/mode/c_icon");
        via.gui.Panel iconSource = this._GUIContoller.getObject<via.gui.Panel>("main/mode/c_icon/item");
        List<DictionaryCombineData.Data> datas = SingletonBehavior<ItemManager>.Instance.DictionaryCombineData.Datas;
        // One icon per dictionary entry, in list order. That order also gives each recipe its
        // unlock bit index.
        for (int i = 0; i < datas.Count; i++)
        {
          DictionaryCombineData.Data data = datas[i];
          // The recipe is found through the dictionary entry's item ID. Whatever getData returns
          // is stored and later read through Icon.CombineData.
          ItemCombineData.Data combineData = SingletonBehavior<ItemManager>.Instance.ItemCombineData.getData(data.ItemDataID);
          InventoryMenu.DictionaryCombineController.Icon item = new InventoryMenu.DictionaryCombineController.Icon(i, combineData, this._GUIContoller, iconSource, iconParent);
          this._Icons.Add(item);
        }
      }
      public void update()
      {
        this.updateIcon();
      }
      /// <summary>
      /// Setting the same index again returns without refreshing. The onOpen call with 0 therefore
      /// does nothing when the cursor is already on 0, and activate refreshes the panel when the
      /// tab is shown.
      /// </summary>
      public void setCursorIndex(int cursorIndex)
      {
        if (this._CursorIndex == cursorIndex)
        {
          return;
        }
        this._CursorIndex = cursorIndex;
        this.updateIcon();
        this.updateInfo();
      }
      /// <summary>
      /// Indices outside the icon list, such as grid cells past the last recipe or negative values,
      /// return null. The unlock check then treats them as locked.
      /// </summary>
      public ItemCombineData.Data getCombineData(int index)
      {
        if (index < 0 || this._Icons.Count <= index)
        {
          return null;
        }
        return this._Icons[index].CombineData;
      }
      public void onOpen()
      {
        this.setCursorIndex(0);
      }
      /// <summary>
      /// Called when the craft tab is shown. It places the icons over the grid rects, refreshes
      /// their select, count, visibility and enabled states, and opens or closes the detail panel
      /// for the cursor cell.
      /// </summary>
      public void activate()
      {
        this.updatePosition();
        this.updateIcon();
        this.updateInfo();
      }
      /// <summary>
      /// Called when the item tab is shown. Every recipe icon is hidden and the detail panel fades
      /// out.
      /// </summary>
      public void deactivate()
      {
        foreach (InventoryMenu.DictionaryCombineController.Icon current in this._Icons)
        {
          current.setVisible(false);
        }
        this._CombineInfoController.close();
      }
      private void updateIcon()
      {
        for (int i = 0; i < this._Icons.Count; i++)
        {
          InventoryMenu.DictionaryCombineController.Icon icon = this._Icons[i];
          ItemCombineData.Data combineData = icon.CombineData;
          icon.setSelect(i == this._CursorIndex);
          icon.setStackNum(this._ItemCountFunc(combineData.ResultItemID));
          // Locked recipes are hidden but keep their grid cell.
          icon.setVisible(this._UnlockedCombineFunc(combineData));
          // The icon is enabled only when at least one of each source is held, regardless of the
          // amount the recipe needs.
          icon.setEnable(this._ItemCountFunc(combineData.SrcItemID1) > 0 && this._ItemCountFunc(combineData.SrcItemID2) > 0);
        }
      }
      /// <summary>
      /// Positions use the same space as setupItemIconPos: the summed mode, layout and
      /// layout_inventory offsets plus the rect position. Recipe i therefore sits exactly on
      /// inventory slot rect i, and the z value is taken from the rect unchanged.
      /// </summary>
      private void updatePosition()
      {
        via.gui.Panel modePanel = this._GUIContoller.getObject<via.gui.Panel>("main/mode");
        via.gui.Panel layoutPanel = modePanel.getObject("layout") as via.gui.Panel;
        via.gui.Panel panel = layoutPanel.getObject("layout_inventory") as via.gui.Panel;
        float offsetX = modePanel.Position.x + layoutPanel.Position.x + panel.Position.x;
        float offsetY = modePanel.Position.y + layoutPanel.Position.y + panel.Position.y;
        this._GUIContoller.getObject<via.gui.Control>("main/mode/c_icon");
        this._GUIContoller.getObject<via.gui.Panel>("main/mode/c_icon/item");
        List<DictionaryCombineData.Data> combineDatas = SingletonBehavior<ItemManager>.Instance.DictionaryCombineData.Datas;
        for (int i = 0; i < this._Icons.Count; i++)
        {
          InventoryMenu.DictionaryCombineController.Icon icon = this._Icons[i];
          // An iconN rect must exist for every recipe index, so the recipe count is bounded by the
          // number of slot rects in the layout.
          via.gui.Rect rect = panel.getObject("icon" + i.ToString()) as via.gui.Rect;
          via.vec3 position = new via.vec3(rect.Position.x + offsetX, rect.Position.y + offsetY, rect.Position.z);
          icon.setPosition(position);
        }
      }
      private void updateInfo()
      {
        ItemCombineData.Data combineData = this.getCombineData(this._CursorIndex);
        // A null recipe, such as an empty cell, counts as locked and closes the info panel.
        if (this._UnlockedCombineFunc(combineData))
        {
          this._CombineInfoController.open(combineData, this._ItemCountFunc);
          return;
        }
        this._CombineInfoController.close();
      }
    }
    /// <summary>
    /// Countdown driven by frame time. CombineFailed and DictionaryCombineFailed share one instance
    /// to delay their failure cutins by 0.5 s. A new instance starts at 0, so isEnd is true until
    /// start is called.
    /// </summary>
    private class CountDownTimer
    {
      private float _Timer = 0f;
      public CountDownTimer()
      {
      }
      /// <summary>
      /// A time of 0 or less makes isEnd true at once, and update then leaves the value unchanged.
      /// </summary>
      public void start(float time)
      {
        this._Timer = time;
      }
      public void update()
      {
        // The timer is counted down by frame time. Once it reaches zero or below, isEnd stays true
        // until start is called again.
        if (this._Timer > 0f)
        {
          this._Timer -= via.Application.ElapsedSecond;
        }
      }
      public bool isEnd()
      {
        return this._Timer <= 0f;
      }
    }
    /// <summary>
    /// Result object owned by the caller and filled by setSelectItemResult. An item choice in
    /// InteractItemSelect stores IsCanceled false and the chosen item's data ID. A cancel or forced
    /// close stores IsCanceled true and an empty ID.
    /// </summary>
    public class SelectItemResult
    {
      public string SelectedItemDataID { get; set; }
      public bool IsCanceled { get; set; }
      public SelectItemResult()
      {
        this.SelectedItemDataID = "";
        this.IsCanceled = false;
      }
    }
    public const ushort DispPriority_ItemIconNormal = 0;
    public const ushort DispPriority_ItemIconMove = 5;
    public const ushort DispPriority_ItemIconHold = 10;
    public const ushort DispPriority_Cursor = 20;
    private const string FlagId_Mode = "mode";
    private const string FlagId_Tmp = "tmp";
    /// <summary>
    /// Number of slot position rects, icon0 to icon19, that setupItemIconPos reads into
    /// _ItemIconPos.
    /// </summary>
    private const int ITEMICON_POS_NUM = 20;
    /// <summary>
    /// Width of one icon slot in pixels. Together with _ItemSlotSpace it gives the total width of a
    /// multi-slot item in getItemIconCenterOffset.
    /// </summary>
    [via.attribute.Description("アイテムアイコンの幅"), via.attribute.DataMember]
    private float _ItemIconWidth = 80f;
    [via.attribute.Description("スロットとスロットのスペース"), via.attribute.DataMember]
    private float _ItemSlotSpace = 10f;
    /// <summary>
    /// Added to the slot position under the cursor to place the inventory context menu.
    /// </summary>
    [via.attribute.Description("アイコン位置からのコンテキストメニュー表示位置オフセット"), via.attribute.DataMember]
    private via.vec2 _ContextOffsetPos = new via.vec2(0f, 0f);
    /// <summary>
    /// _DOFFocusDistance, _DOFSensorSize and _DOFFadeTime are passed unchanged to DOFController in
    /// setDOF whenever depth of field is turned on or off.
    /// </summary>
    [via.attribute.Description("DOF:FocusDistance"), via.attribute.DataMember]
    private float _DOFFocusDistance = 0.25f;
    [via.attribute.Description("DOF:SensorSize"), via.attribute.DataMember]
    private float _DOFSensorSize = 0.02f;
    [via.attribute.Description("DOF:フェードイン/アウトの時間。単位は秒。"), via.attribute.DataMember]
    private float _DOFFadeTime = 0.5f;
    /// <summary>
    /// Sound played when a command is refused. Some refusal paths pass the same numeric value as a
    /// literal instead of this field.
    /// </summary>
    [via.attribute.Hide]
    public static readonly UInt32 SE_INVALID = 1886129940u;
    /// <summary>
    /// Set from outside through ReOpenRequest. onOpenUpdate acts on it by rebuilding the menu in
    /// place, and openProc clears it at the end of each build.
    /// </summary>
    private bool _ReOpenRequest = false;
    private InventoryMenu.ModeType _Mode;
    public bool ReOpenRequest
    {
      get
      {
        return this._ReOpenRequest;
      }
      set
      {
        this._ReOpenRequest = value;
      }
    }
    public InventoryMenu.ModeType Mode
    {
      get
      {
        return this._Mode;
      }
    }
    /// <summary>
    /// Set by setup and cleared by closedProc. While it is true, isCancelClose ignores the player's
    /// isMenuOpenable state.
    /// </summary>
    private bool _NoCheckPlayerState = false;
    private GUIElementCache<via.gui.Panel> _MainPanel;
    private GUIElementCache<via.gui.Panel> _MainModeStatePanel;
    /// <summary>
    /// Slot-area command positions, filled in setupItemIconPos relative to the main panel, in the
    /// same space as the grid slot positions.
    /// </summary>
    private via.vec2 _UseIconPos;
    private via.vec2 _UseIconPos2;
    private via.vec2 _DiscardIconPos;
    private via.vec2 _ItemBoxIconPos;
    private via.vec2 _SearchIconPos;
    private via.vec2 _SearchIconPos2;
    private via.vec2 _CombineIconPos;
    private via.vec2 _CombineIconPos2;
    /// <summary>
    /// Set in onStart from the global position and width of the combine_area rect, and left unset
    /// if that rect is not found.
    /// </summary>
    private via.vec2 _CombineAreaPos;
    private float _CombineAreaW;
    private GUIElementCache<via.gui.Panel> _ItemIconRoot;
    private GUIElementCache<via.gui.Panel> _ItemIconParent;
    private GUIElementCache<via.gui.Panel> _CursorRootPanel;
    private via.GameObject _OwnerObj;
    private Inventory _OwnerInventory;
    private ItemSlotManager _ItemSlotManager;
    private InventoryMenu.TabController _TabController;
    private InventoryMenu.DictionaryCombineController _DictionaryCombineController;
    private List<InventoryItemIcon> _ItemIcons = new List<InventoryItemIcon>();
    private List<via.vec2> _ItemIconPos = new List<via.vec2>();
    private List<GUIElementCache<via.gui.Panel>> _SetExtendPanels = new List<GUIElementCache<via.gui.Panel>>();
    private InventoryMenu.HelperItemInfo _ItemInfo;
    private InventoryMenu.HelperCombineResult _CombineResult = null;
    private InventoryCursor _Cursor = new InventoryCursor();
    private InventoryMenu.HelperQuickSlot _QuickSlot;
    private InventoryContextMenu _ContextMenu;
    private InventoryItemBox _ItemBox;
    /// <summary>
    /// The icon currently in the Focus state. setFocusItem and unFocusItem return it to UnFocus
    /// before focus moves on.
    /// </summary>
    private InventoryItemIcon _FocusItemIcon;
    /// <summary>
    /// The slot entry chosen for the context menu or for a move. setSelectedMoveItem keeps its
    /// icon's selected look in step with this field, so it must be changed only through that
    /// method.
    /// </summary>
    private ItemSlotData.ItemParam _SelectedMoveItem;
    private ItemSlotData.ItemParam _OpenSupplyBoxItemParam;
    /// <summary>
    /// Whether the last move preview at the cursor was valid. decideItemMoveSlot commits the move
    /// only when this is true.
    /// </summary>
    private bool _ItemMoveResult;
    /// <summary>
    /// Starts on grid slot 0. openProc resets it on every open, and updateStepItemBox and the
    /// force-move helpers change its Type.
    /// </summary>
    private InventoryMenu.CursorParam _CursorParam = new InventoryMenu.CursorParam(InventoryMenu.CursorParam.TypeDef.ItemSlot, 0);
    private ProcStepHelper<InventoryMenu.StepType> _Step = new ProcStepHelper<InventoryMenu.StepType>();
    /// <summary>
    /// Where OpenWait goes once control is allowed. openProc sets it to ItemSlot, and onOpen
    /// changes it to OpenItemBoxCutin when an item box store flow is still pending.
    /// </summary>
    private InventoryMenu.StepType _OpenWaitEndStep = InventoryMenu.StepType.ItemSlot;
    private via.GameObject _PlayerGameObj;
    private IPlayerOrder _PlayerOrder;
    private IPlayerStatus _PlayerStatus;
    private InventoryMenu.SelectItemResult _SelectItemResult;
    /// <summary>
    /// Holds the combine state and the first and second chosen items. isCombining reads it. The
    /// recipe tab steps also start and end it, so that the quick slot panel stays hidden and use,
    /// discard and search are refused while the recipe tab is shown.
    /// </summary>
    private ItemCombiner _Combiner = new ItemCombiner();
    private via.GameObject _PickOutBoxItemGameObj;
    private InventoryMenu.CountDownTimer _CountDownTimer = new InventoryMenu.CountDownTimer();
    /// <summary>
    /// Shared by the CantStoreItembox, CombineFailed and DictionaryCombineFailed steps. closeProc
    /// asks it to close if the menu closes while it is still open.
    /// </summary>
    private cutin.CutinHandle1Button _CutinHandle;
    private cutin.CutinHandle1Button _OpenSupplyBoxFailedCutin;
    private cutin.CutinHandle2Choice _DiscardConfirmCutin;
    /// <summary>
    /// Slot number and item recorded by decideMenuSearch. The search steps load resources for this
    /// item, and endSearch returns the cursor to this slot.
    /// </summary>
    private int _SearchTargetItemSlotNo;
    private Item _SearchTargetItem;
    /// <summary>
    /// Runs the store flow that tryOpenItemBoxCutin checks when ItemBoxMode opens.
    /// updateStepOpenItemBoxCutin advances it until the flow ends.
    /// </summary>
    private StoreItemBoxController _StoreItemBoxController = new StoreItemBoxController();
    /// <summary>
    /// Permission flags for each command. setup resets them and sets their mode entry from the
    /// ModeType. getFlag is then checked in isUsable, isCombinableItem, isDiscardable,
    /// decideMenuDustBox and the move preview.
    /// </summary>
    private MultiBoolFlag _IsEnableItemMove = new MultiBoolFlag();
    private MultiBoolFlag _IsEnableUse = new MultiBoolFlag();
    private MultiBoolFlag _IsEnableDiscard = new MultiBoolFlag();
    private MultiBoolFlag _IsEnableCombine = new MultiBoolFlag();
    /// <summary>
    /// Static, so every menu instance shares it. openProc sets it to true in InteractItemSelect
    /// mode.
    /// </summary>
    public static bool ItemSelectingFlag
    {
      get
      {
        return InventoryMenu._ItemSelectingFlag;
      }
      set
      {
        InventoryMenu._ItemSelectingFlag = value;
      }
    }
    /// <summary>
    /// Message shown instead of the ordinary failure text when the combiner reports FailSerum.
    /// _IsSerumCombineFailedFlag selects between the two in updateStepCombineFailed.
    /// </summary>
    private Guid _SerumCombineFaildeMsgId = via.gui.MsgID.Menu_Inventory_ItemCombine_DybbukMedicine_Desc;
    private bool _IsSerumCombineFailedFlag = false;
    private static bool _ItemSelectingFlag = false;
    /// <summary>
    /// Registers one handler set per step. Each set has an entry handler and, where given, an
    /// update and an exit handler, and every exit handler here receives the next step, so it can
    /// react to where the menu goes. Then the GUI elements are cached, the tab and recipe
    /// controllers and the info panel are built, and the slot positions are read once.
    /// </summary>
    protected override void onStart()
    {
      this.setSegment(GUISegmentOrder.QuickSlot);
      this._Step.addElement(new ProcStepHelper<InventoryMenu.StepType>.Element(InventoryMenu.StepType.OpenWait, new ProcStepHelper<InventoryMenu.StepType>.Element.ChangeStepHandler(this.changeStepOpenWait), new ProcStepHelper<InventoryMenu.StepType>.Element.UpdateStepHandler(this.updateStepOpenWait), null, null, null));
      this._Step.addElement(new ProcStepHelper<InventoryMenu.StepType>.Element(InventoryMenu.StepType.ItemSlot, new ProcStepHelper<InventoryMenu.StepType>.Element.ChangeStepHandler(this.changeStepItemSlot), new ProcStepHelper<InventoryMenu.StepType>.Element.UpdateStepHandler(this.updateStepItemSlot), new ProcStepHelper<InventoryMenu.StepType>.Element.ExitStepHandler(this.exitStepItemSlot), null, null));
      this._Step.addElement(new ProcStepHelper<InventoryMenu.StepType>.Element(InventoryMenu.StepType.ItemSlotContextMenu, new ProcStepHelper<InventoryMenu.StepType>.Element.ChangeStepHandler(this.changeStepItemSlotContextMenu), new ProcStepHelper<InventoryMenu.StepType>.Element.UpdateStepHandler(this.updateStepItemSlotContextMenu), new ProcStepHelper<InventoryMenu.StepType>.Element.ExitStepHandler(this.exitStepItemSlotContextMenu), null, null));
      this._Step.addElement(new ProcStepHelper<InventoryMenu.StepType>.Element(InventoryMenu.StepType.ItemBox, new ProcStepHelper<InventoryMenu.StepType>.Element.ChangeStepHandler(this.changeStepItemBox), new ProcStepHelper<InventoryMenu.StepType>.Element.UpdateStepHandler(this.updateStepItemBox), new ProcStepHelper<InventoryMenu.StepType>.Element.ExitStepHandler(this.exitStepItemBox), null, null));
      this._Step.addElement(new ProcStepHelper<InventoryMenu.StepType>.Element(InventoryMenu.StepType.ItemBoxContextMenu, new ProcStepHelper<InventoryMenu.StepType>.Element.ChangeStepHandler(this.changeStepItemBoxContextMenu), new ProcStepHelper<InventoryMenu.StepType>.Element.UpdateStepHandler(this.updateStepItemBoxContextMenu), new ProcStepHelper<InventoryMenu.StepType>.Element.ExitStepHandler(this.exitStepItemBoxContextMenu), null, null));
      this._Step.addElement(new ProcStepHelper<InventoryMenu.StepType>.Element(InventoryMenu.StepType.CombineSelect2ndItem, new ProcStepHelper<InventoryMenu.StepType>.Element.ChangeStepHandler(this.changeStepCombineSelect2ndItem), new ProcStepHelper<InventoryMenu.StepType>.Element.UpdateStepHandler(this.updateStepCombineSelect2ndItem), new ProcStepHelper<InventoryMenu.StepType>.Element.ExitStepHandler(this.exitStepCombineSelect2ndItem), null, null));
      this._Step.addElement(new ProcStepHelper<InventoryMenu.StepType>.Element(InventoryMenu.StepType.CombineFailed, new ProcStepHelper<InventoryMenu.StepType>.Element.ChangeStepHandler(this.changeStepCombineFailed), new ProcStepHelper<InventoryMenu.StepType>.Element.UpdateStepHandler(this.updateStepCombineFailed), new ProcStepHelper<InventoryMenu.StepType>.Element.ExitStepHandler(this.exitStepCombineFailed), null, null));
      this._Step.addElement(new ProcStepHelper<InventoryMenu.StepType>.Element(InventoryMenu.StepType.CombineConfirm, new ProcStepHelper<InventoryMenu.StepType>.Element.ChangeStepHandler(this.changeStepCombineConfirm), new ProcStepHelper<InventoryMenu.StepType>.Element.UpdateStepHandler(this.updateStepCombineConfirm), new ProcStepHelper<InventoryMenu.StepType>.Element.ExitStepHandler(this.exitStepCombineConfirm), null, null));
      this._Step.addElement(new ProcStepHelper<InventoryMenu.StepType>.Element(InventoryMenu.StepType.ItemMove, new ProcStepHelper<InventoryMenu.StepType>.Element.ChangeStepHandler(this.changeStepItemMove), new ProcStepHelper<InventoryMenu.StepType>.Element.UpdateStepHandler(this.updateStepItemMove), new ProcStepHelper<InventoryMenu.StepType>.Element.ExitStepHandler(this.exitStepItemMove), null, null));
      this._Step.addElement(new ProcStepHelper<InventoryMenu.StepType>.Element(InventoryMenu.StepType.CantStoreItembox, new ProcStepHelper<InventoryMenu.StepType>.Element.ChangeStepHandler(this.changeStepCantStoreItembox), new ProcStepHelper<InventoryMenu.StepType>.Element.UpdateStepHandler(this.updateStepCantStoreItembox), null, null, null));
      this._Step.addElement(new ProcStepHelper<InventoryMenu.StepType>.Element(InventoryMenu.StepType.DiscardConfirm, new ProcStepHelper<InventoryMenu.StepType>.Element.ChangeStepHandler(this.changeStepDiscardConfirm), new ProcStepHelper<InventoryMenu.StepType>.Element.UpdateStepHandler(this.updateStepDiscardConfirm), null, null, null));
      this._Step.addElement(new ProcStepHelper<InventoryMenu.StepType>.Element(InventoryMenu.StepType.SearchWait, new ProcStepHelper<InventoryMenu.StepType>.Element.ChangeStepHandler(this.changeStepSearchWait), new ProcStepHelper<InventoryMenu.StepType>.Element.UpdateStepHandler(this.updateStepSearchWait), new ProcStepHelper<InventoryMenu.StepType>.Element.ExitStepHandler(this.exitStepSearchWait), null, null));
      this._Step.addElement(new ProcStepHelper<InventoryMenu.StepType>.Element(InventoryMenu.StepType.Search, new ProcStepHelper<InventoryMenu.StepType>.Element.ChangeStepHandler(this.changeStepSearch), new ProcStepHelper<InventoryMenu.StepType>.Element.UpdateStepHandler(this.updateStepSearch), new ProcStepHelper<InventoryMenu.StepType>.Element.ExitStepHandler(this.exitStepSearch), null, null));
      this._Step.addElement(new ProcStepHelper<InventoryMenu.StepType>.Element(InventoryMenu.StepType.OpenSupplyBoxConfirm, new ProcStepHelper<InventoryMenu.StepType>.Element.ChangeStepHandler(this.changeStepOpenSupplyBoxConfirm), new ProcStepHelper<InventoryMenu.StepType>.Element.UpdateStepHandler(this.updateStepOpenSupplyBoxConfirm), new ProcStepHelper<InventoryMenu.StepType>.Element.ExitStepHandler(this.exitStepOpenSupplyBoxConfirm), null, null));
      this._Step.addElement(new ProcStepHelper<InventoryMenu.StepType>.Element(InventoryMenu.StepType.OpenSupplyBoxFailed, new ProcStepHelper<InventoryMenu.StepType>.Element.ChangeStepHandler(this.changeStepOpenSupplyBoxFailed), new ProcStepHelper<InventoryMenu.StepType>.Element.UpdateStepHandler(this.updateStepOpenSupplyBoxFailed), null, null, null));
      this._Step.addElement(new ProcStepHelper<InventoryMenu.StepType>.Element(InventoryMenu.StepType.OpenItemBoxCutin, new ProcStepHelper<InventoryMenu.StepType>.Element.ChangeStepHandler(this.changeStepOpenItemBoxCutin), new ProcStepHelper<InventoryMenu.StepType>.Element.UpdateStepHandler(this.updateStepOpenItemBoxCutin), null, null, null));
      this._Step.addElement(new ProcStepHelper<InventoryMenu.StepType>.Element(InventoryMenu.StepType.DictionaryCombine, new ProcStepHelper<InventoryMenu.StepType>.Element.ChangeStepHandler(this.changeStepDictionaryCombine), new ProcStepHelper<InventoryMenu.StepType>.Element.UpdateStepHandler(this.updateStepDictionaryCombine), new ProcStepHelper<InventoryMenu.StepType>.Element.ExitStepHandler(this.exitStepDictionaryCombine), null, null));
      this._Step.addElement(new ProcStepHelper<InventoryMenu.StepType>.Element(InventoryMenu.StepType.DictionaryCombineExecute, new ProcStepHelper<InventoryMenu.StepType>.Element.ChangeStepHandler(this.changeStepDictionaryCombineExecute), new ProcStepHelper<InventoryMenu.StepType>.Element.UpdateStepHandler(this.updateStepDictionaryCombineExecute), new ProcStepHelper<InventoryMenu.StepType>.Element.ExitStepHandler(this.exitStepDictionaryCombineExecute), null, null));
      this._Step.addElement(new ProcStepHelper<InventoryMenu.StepType>.Element(InventoryMenu.StepType.DictionaryCombineFailed, new ProcStepHelper<InventoryMenu.StepType>.Element.ChangeStepHandler(this.changeStepDictionaryCombineFailed), new ProcStepHelper<InventoryMenu.StepType>.Element.UpdateStepHandler(this.updateStepDictionaryCombineFailed), new ProcStepHelper<InventoryMenu.StepType>.Element.ExitStepHandler(this.exitStepDictionaryCombineFailed), null, null));
      // Close has only an entry handler. The menu is shut by setting RequestClose on the base, so
      // this step just stays current until that happens.
      this._Step.addElement(new ProcStepHelper<InventoryMenu.StepType>.Element(InventoryMenu.StepType.Close, new ProcStepHelper<InventoryMenu.StepType>.Element.ChangeStepHandler(this.changeStepClose), null, null, null, null));
      this._MainPanel = new GUIElementCache<via.gui.Panel>("main", base.GUIControl);
      this._MainModeStatePanel = new GUIElementCache<via.gui.Panel>("main/mode", base.GUIControl);
      this._ItemIconRoot = new GUIElementCache<via.gui.Panel>("main/mode/c_icon/item", base.GUIControl);
      // The template icon is hidden. Visible icons are created from it in createItemIcon.
      if (this._ItemIconRoot.Element)
      {
        this._ItemIconRoot.Element.Visible = false;
      }
      this._ItemIconParent = new GUIElementCache<via.gui.Panel>("main/mode/c_icon", base.GUIControl);
      this._CursorRootPanel = new GUIElementCache<via.gui.Panel>("main/mode/c_icon/cursol", base.GUIControl);
      this._SetExtendPanels.Clear();
      this._SetExtendPanels.Add(new GUIElementCache<via.gui.Panel>("main/mode/w_inventory/c_inventory", base.GUIControl));
      this._SetExtendPanels.Add(new GUIElementCache<via.gui.Panel>("main/mode/w_inventory/c_inventory/bg_item", base.GUIControl));
      this._SetExtendPanels.Add(new GUIElementCache<via.gui.Panel>("main/mode/layout", base.GUIControl));
      this._SetExtendPanels.Add(new GUIElementCache<via.gui.Panel>("main/mode/w_list/c_list/bg_item", base.GUIControl));
      this._TabController = new InventoryMenu.TabController(base.GUIControl);
      // The unlock and count callbacks read _OwnerInventory when they are called, not now. The
      // constructor's setup builds icons from the item manager's data without calling them.
      this._DictionaryCombineController = new InventoryMenu.DictionaryCombineController(base.GUIControl, new Func<ItemCombineData.Data, bool>(this.DictionaryCombine_UnlockedCombine), new Func<string, int>(this.DictionaryCombine_GetItemCount));
      this._ItemInfo = new InventoryMenu.HelperItemInfo(base.GUIControl, "main/mode/w_inventory/c_inventory/exp/desc");
      // Positions are read here, in setup and in openProc, because the discard rect depends on the
      // owner's extend level, which is known only once an owner is set.
      this.setupItemIconPos();
      via.gui.Rect combineAreaRect = base.getGUIElement<via.gui.Rect>("/main/mode/layout/layout_inventory/combine_area");
      if (combineAreaRect != null)
      {
        this._CombineAreaPos = new via.vec2(combineAreaRect.GlobalPosition);
        this._CombineAreaW = combineAreaRect.Size.w;
      }
    }
    /// <summary>
    /// Must run before the menu opens. It stores owner, slot manager, result object and mode,
    /// resets each command flag, and sets the mode entry of each flag: InteractItemSelect keeps
    /// only use, and every other mode allows all four.
    /// </summary>
    public void setup(Inventory ownerInventory, InventoryMenu.ModeType mode, InventoryMenu.SelectItemResult selectItemResult, bool noCheckPlayerState = false)
    {
      this._OwnerInventory = ownerInventory;
      this._OwnerObj = this._OwnerInventory.GameObject;
      this._ItemSlotManager = this._OwnerInventory.ItemSlotManager;
      this._SelectItemResult = selectItemResult;
      this._NoCheckPlayerState = noCheckPlayerState;
      this._Mode = mode;
      this._IsEnableItemMove.reset();
      this._IsEnableUse.reset();
      this._IsEnableDiscard.reset();
      this._IsEnableCombine.reset();
      this.setupItemIconPos();
      // In InteractItemSelect only "use" stays allowed, and that use selects an item rather than
      // consuming it.
      if (this._Mode == InventoryMenu.ModeType.InteractItemSelect)
      {
        this._IsEnableItemMove.setFlag("mode", false);
        this._IsEnableUse.setFlag("mode", true);
        this._IsEnableDiscard.setFlag("mode", false);
        this._IsEnableCombine.setFlag("mode", false);
      }
      else
      {
        this._IsEnableItemMove.setFlag("mode", true);
        this._IsEnableUse.setFlag("mode", true);
        this._IsEnableDiscard.setFlag("mode", true);
        this._IsEnableCombine.setFlag("mode", true);
      }
      // The item box mode uses VR tracking set 1, and every other mode uses set 0.
      if (this.VrGuiBehavior != null)
      {
        if (this._Mode == InventoryMenu.ModeType.ItemBoxMode)
        {
          this.VrGuiBehavior.setActiveTrackingParam(1);
          return;
        }
        this.VrGuiBehavior.setActiveTrackingParam(0);
      }
    }
    /// <summary>
    /// Reports a cancelled selection, switches to Close and asks the base to close. Cancel from the
    /// grid, the item box and the recipe list uses it, and so does a true result from isCancelClose
    /// in onOpenUpdate.
    /// </summary>
    public void cancelCloseRequest()
    {
      this.setSelectItemResult(true, "");
      this._Step.changeStep(InventoryMenu.StepType.Close);
      base.RequestClose = true;
    }
    /// <summary>
    /// openProc builds the menu first. The objective panel and quick slot tutorial in Normal mode,
    /// the item box tutorial and store check in ItemBoxMode, and depth of field then run on top of
    /// it.
    /// </summary>
    protected override void onOpen()
    {
      MenuSound.triggerSystem(3475147819u);
      this.openProc();
      if (this._Mode == InventoryMenu.ModeType.Normal)
      {
        SingletonBehavior<MenuManager>.Instance.openObjective(ObjectiveGUI.ModeDef.Inventory);
        this.dispTutorialQuickSlot();
      }
      if (this._Mode == InventoryMenu.ModeType.ItemBoxMode)
      {
        SingletonBehavior<UITutorialManager>.Instance.dispTutorialItemBox();
        // In ItemBoxMode, a pending store cutin flow changes where OpenWait leads. openProc has
        // already set _OpenWaitEndStep to ItemSlot, so this assignment must come after openProc.
        if (this.tryOpenItemBoxCutin())
        {
          this._ItemBox.updateList();
          this._OpenWaitEndStep = InventoryMenu.StepType.OpenItemBoxCutin;
        }
      }
      this.setDOF(true);
    }
    /// <summary>
    /// closeProc tears down the per-open state. The owner stays set until onClosed, because the
    /// combine tutorial in ItemBoxMode still reads it here. Depth of field is switched off whatever
    /// the mode.
    /// </summary>
    protected override void onClose()
    {
      MenuSound.triggerSystem(3954660454u);
      this.closeProc();
      SingletonBehavior<MenuManager>.Instance.closeObjective();
      if (this.Mode == InventoryMenu.ModeType.ItemBoxMode)
      {
        SingletonBehavior<UITutorialManager>.Instance.dispTutorialCombineItem(this._OwnerInventory);
      }
      this.setDOF(false);
    }
    /// <summary>
    /// closedProc unloads search resources, detaches and destroys the icons and restores player
    /// control. Only then is the owner released, since destroyItemParam still reads it.
    /// </summary>
    protected override void onClosed()
    {
      this.closedProc();
      this._OwnerInventory = null;
    }
    protected override void onOpenUpdate()
    {
      // The menu closes itself if its owner object is gone or is no longer the current player.
      if (this._OwnerObj == null || !this._OwnerObj.Valid || GameManager.getPlayer() != this._OwnerObj)
      {
        base.RequestClose = true;
        return;
      }
      // A reopen request runs the full close and closed teardown and then openProc again, all
      // inside one update. This rebuilds the icons, item box and quick slot without leaving the
      // open state.
      if (this.ReOpenRequest)
      {
        this.closeProc();
        this.closedProc();
        this.openProc();
        this.ReOpenRequest = false;
      }
      // A cancel-close skips the step update for this frame. Icons, cursor and helpers are still
      // refreshed below.
      if (this.isCancelClose())
      {
        this.cancelCloseRequest();
      }
      else
      {
        this._Step.update();
        // The quick slot panel follows the cursor after the step may have moved it. It is skipped
        // in the cancel-close frame.
        this.updateQuickSlotCursor(this._CursorParam);
      }
      this.updateItemIcon();
      if (this._Cursor != null)
      {
        this._Cursor.update();
      }
      if (this._ItemInfo != null)
      {
        this._ItemInfo.update();
      }
      if (this._QuickSlot != null)
      {
        this._QuickSlot.update();
      }
      if (this._ContextMenu != null)
      {
        this._ContextMenu.update();
      }
    }
    /// <summary>
    /// Builds the per-open state in the order later code relies on: mode and extend level, then
    /// slot positions, then icons and cursor, then focus. The item box, combine result panel and
    /// context menu are created anew on each call. It ends in OpenWait with _OpenWaitEndStep set to
    /// ItemSlot, and it also runs again for a reopen request.
    /// </summary>
    private void openProc()
    {
      this._FocusItemIcon = null;
      this._SelectedMoveItem = null;
      // Player order and status may be missing. Every use checks them for null.
      this._PlayerGameObj = GameManager.getPlayer();
      if (this._PlayerGameObj)
      {
        this._PlayerOrder = Util.getCharacterOrder<IPlayerOrder>(this._PlayerGameObj);
        this._PlayerStatus = Util.getCharacterStatus<IPlayerStatus>(this._PlayerGameObj);
      }
      else
      {
        this._PlayerOrder = null;
        this._PlayerStatus = null;
      }
      this.applyMode(this._Mode);
      this.applyInventoryExtendLv(this._OwnerInventory.ExtendLv);
      this.setupItemIconPos();
      this.setupItemParam();
      this.setupCursor();
      via.gui.Control itemBoxRootControl = base.GUIControl.getObject<via.gui.Control>("main/mode/w_itembox");
      this._ItemBox = new InventoryItemBox(itemBoxRootControl, base.GUIControl, this._OwnerInventory);
      this._ItemBox.setActive(false, false);
      this._ItemBox.updateList();
      // Setting Index while Type is ItemSlot also sets ItemSlotLastIndex to 0, so the item box
      // Right press starts from slot 0 on a fresh open.
      this._CursorParam.Type = InventoryMenu.CursorParam.TypeDef.ItemSlot;
      this._CursorParam.Index = 0;
      this._Cursor.Visible = true;
      this.setCursorPosSlot(0, false);
      this.setFocusItem(0);
      // Player and camera control are switched off while the menu is open, and closedProc switches
      // them back on.
      this.setPlayerControll(false);
      // Unlocks are updated before the tab bar is enabled. A recipe that qualified since the last
      // open therefore makes the craft tab available on this open.
      this.checkUnlockDictionaryCombine();
      this._TabController.setEnable(this.canSelectDictionaryCombine());
      this._DictionaryCombineController.onOpen();
      // The menu opens on the item tab. changeTab deactivates the recipe grid and rebuilds the
      // icons through setupItemParam.
      this.changeTab(InventoryMenu.TabIndex.Item);
      this._OpenWaitEndStep = InventoryMenu.StepType.ItemSlot;
      this._Step.changeStep(InventoryMenu.StepType.OpenWait);
      this._CombineResult = new InventoryMenu.HelperCombineResult(base.GUIControl, "main/mode/c_combine", "main/mode/w_inventory/c_inventory/exp");
      if (this._Mode == InventoryMenu.ModeType.InteractItemSelect)
      {
        InventoryMenu.ItemSelectingFlag = true;
      }
      if (this._Mode == InventoryMenu.ModeType.InteractItemSelect)
      {
        GuideIcon.SettingData data = new GuideIcon.SettingData("guide2", via.gui.MsgID.Menu_Inventory_ItemSelect_Desc);
        this.startGuideIcon(data, "");
      }
      else
      {
        GuideIcon.SettingData data2 = new GuideIcon.SettingData("guide20", Guid.Empty);
        this.startGuideIcon(data2, "");
      }
      // Only Normal mode gets a quick slot panel. Any helper left from before is closed and
      // destroyed before a new one is made for the current owner.
      if (this._Mode == InventoryMenu.ModeType.Normal)
      {
        if (this._QuickSlot != null)
        {
          this._QuickSlot.close();
          this._QuickSlot.destroy();
          this._QuickSlot = null;
        }
        this._QuickSlot = new InventoryMenu.HelperQuickSlot(this._OwnerInventory);
        this.updateQuickSlotCursor(this._CursorParam);
      }
      // A new context menu is built on every open and every reopen, bound to the current owner.
      this._ContextMenu = new InventoryContextMenu(base.GUIControl, this._OwnerInventory, "main/mode/c_submenu");
      this.ReOpenRequest = false;
    }
    private bool isEnableDOF()
    {
      // Depth of field is applied only in Normal mode when the player has the codex. Switching it
      // off is always requested.
      if (this.Mode != InventoryMenu.ModeType.Normal)
      {
        return false;
      }
      if (this._PlayerStatus == null)
      {
        return false;
      }
      if (!this._PlayerStatus.hasGenomeCodex)
      {
        return false;
      }
      return true;
    }
    /// <summary>
    /// Enabling is skipped when isEnableDOF is false. Disabling always reaches the controller, with
    /// isForceOff set to true. The main camera, its game object and its DOFController are looked up
    /// on each call, and if any of them is missing the call ends quietly.
    /// </summary>
    private void setDOF(bool isEnable)
    {
      if (isEnable && !this.isEnableDOF())
      {
        return;
      }
      if (SingletonBehavior<CameraManager>.Instance.mainCamera == null)
      {
        return;
      }
      via.GameObject gameObject = SingletonBehavior<CameraManager>.Instance.mainCamera.GameObject;
      if (gameObject == null)
      {
        return;
      }
      DOFController dofController = gameObject.getComponent<DOFController>();
      if (dofController == null)
      {
        return;
      }
      bool isForceOff = !isEnable;
      DOFController.GuiControlData guiData = new DOFController.GuiControlData(this._DOFFocusDistance, this._DOFSensorSize, isForceOff, this._DOFFadeTime);
      dofController.requestInventoryControl(guiData);
    }
    /// <summary>
    /// -1 stands for "not on an item slot", for example in the item box list. isShowQuickSlot then
    /// hides the quick slot panel.
    /// </summary>
    private void updateQuickSlotCursor(InventoryMenu.CursorParam cursorParam)
    {
      if (this._QuickSlot == null)
      {
        return;
      }
      int itemSlotNo = -1;
      if (cursorParam.Type == InventoryMenu.CursorParam.TypeDef.ItemSlot)
      {
        itemSlotNo = cursorParam.Index;
      }
      if (this.isShowQuickSlot(itemSlotNo))
      {
        this._QuickSlot.setCursor(itemSlotNo);
        return;
      }
      this._QuickSlot.close();
    }
    private bool isShowQuickSlot(int index)
    {
      // The quick slot panel is hidden while combining or searching, even when the cursor is on a
      // shortcut slot.
      return !this.isCombining() && this._ItemSlotManager.isShortcutSlot(index) && !this.isSearchNow();
    }
    /// <summary>
    /// Runs from onClose and for a reopen in onOpenUpdate. It handles the quick slot panel, pending
    /// moves, the guide and open cutins. Icons and player control are left to closedProc.
    /// </summary>
    private void closeProc()
    {
      if (this._QuickSlot != null)
      {
        this._QuickSlot.close();
        this._QuickSlot.destroy();
        this._QuickSlot = null;
      }
      // Any pending move is cancelled before the quick slots are applied, so the applied layout is
      // the confirmed one.
      this._ItemSlotManager.cancelItemMove();
      if (this._OwnerInventory != null)
      {
        this._OwnerInventory.applyQuickSlot();
      }
      this.endGuideIcon("");
      // Cutins still open are asked to close along with the menu.
      if (this._CutinHandle != null && !this._CutinHandle.MenuHandle.isClose())
      {
        this._CutinHandle.MenuHandle.requestClose();
      }
      if (this._DiscardConfirmCutin != null && !this._DiscardConfirmCutin.MenuHandle.isClose())
      {
        this._DiscardConfirmCutin.MenuHandle.requestClose();
      }
    }
    /// <summary>
    /// Runs after closeProc on a real close and on a reopen. Player control is switched back on
    /// here, and for a reopen openProc switches it off again within the same update.
    /// </summary>
    private void closedProc()
    {
      if (this._OwnerInventory != null && this._OwnerInventory.SearchResource != null)
      {
        this._OwnerInventory.SearchResource.unloadResource();
      }
      this.destroyItemParam();
      this._NoCheckPlayerState = false;
      this.setPlayerControll(true);
    }
    /// <summary>
    /// Shows the quick slot tutorial only when the owner has a weapon and none of the QuickSlotNum
    /// quick slots holds one.
    /// </summary>
    private void dispTutorialQuickSlot()
    {
      if (this._OwnerInventory.isHaveWeapon())
      {
        bool hasWeaponInQuickSlot = false;
        for (int i = 0; i < InventoryManager.QuickSlotNum; i++)
        {
          Item quickSlotItem = this._OwnerInventory.getQuickSlotItem((InventoryManager.QuickEquipSlotNo)i);
          if (quickSlotItem != null && quickSlotItem.weapon != null)
          {
            hasWeaponInQuickSlot = true;
            break;
          }
        }
        if (!hasWeaponInQuickSlot)
        {
          SingletonBehavior<UITutorialManager>.Instance.dispTutorialQuickSlot();
        }
      }
    }
    private bool isCancelClose()
    {
      // The inventory toggle button closes the menu only in Normal and InteractItemSelect modes.
      // Item box and bonus game modes ignore it here.
      if ((this._Mode == InventoryMenu.ModeType.Normal || this._Mode == InventoryMenu.ModeType.InteractItemSelect) && SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(Command.UICommandID.Inventory, true))
      {
        return true;
      }
      // If the player state says menus may not be open, the menu closes, unless setup passed
      // noCheckPlayerState. closedProc clears that flag again, so it lasts for one opening only.
      if (!this._NoCheckPlayerState && this._PlayerStatus != null && !this._PlayerStatus.isMenuOpenable)
      {
        return true;
      }
      return false;
    }
    /// <summary>
    /// Only ItemBoxMode has its own ITEMBOX layout state. Every other mode uses DEFAULT, and
    /// nothing changes if the mode panel is missing.
    /// </summary>
    private void applyMode(InventoryMenu.ModeType mode)
    {
      if (this._MainModeStatePanel.Element == null)
      {
        return;
      }
      if (mode != InventoryMenu.ModeType.ItemBoxMode)
      {
        this._MainModeStatePanel.Element.PlayState = "DEFAULT";
        return;
      }
      this._MainModeStatePanel.Element.PlayState = "ITEMBOX";
    }
    private void changeTab(InventoryMenu.TabIndex index)
    {
      this._TabController.setIndex(index);
      // The craft tab shows no inventory icons. Switching back rebuilds them and puts the cursor
      // back on the current slot without interpolation.
      if (index != InventoryMenu.TabIndex.Item)
      {
        if (index != InventoryMenu.TabIndex.CombineList)
        {
          return;
        }
        this.destroyItemIcon();
        this._DictionaryCombineController.activate();
      }
      else
      {
        this._DictionaryCombineController.deactivate();
        this.setupItemParam();
        this.setCursorPosSlot(this._CursorParam.Index, false);
      }
    }
    /// <summary>
    /// Gives the same extend level state name to the inventory frame, its background, the layout
    /// panel and the list background, and passes the level on to the tab bar.
    /// </summary>
    private void applyInventoryExtendLv(Inventory.ExtendLvDef extendLv)
    {
      string extendLevelState = Inventory.getExtendLevelState(extendLv);
      foreach (GUIElementCache<via.gui.Panel> current in this._SetExtendPanels)
      {
        if (current.Element != null)
        {
          current.Element.PlayState = extendLevelState;
        }
      }
      this._TabController.setExtendLevel(extendLv);
    }
    /// <summary>
    /// Does nothing when setup was given a null result object, so the cancel path can call it in
    /// every mode.
    /// </summary>
    private void setSelectItemResult(bool isCanceled, string selectItemID)
    {
      if (this._SelectItemResult == null)
      {
        return;
      }
      this._SelectItemResult.IsCanceled = isCanceled;
      this._SelectItemResult.SelectedItemDataID = selectItemID;
    }
    /// <summary>
    /// Skipped when no player order was found at open. Disabling in openProc and enabling in
    /// closedProc therefore depend on the same condition.
    /// </summary>
    private void setPlayerControll(bool isEnable)
    {
      if (this._PlayerOrder == null)
      {
        return;
      }
      base.setPlayerOperatableFlag(isEnable, "");
      base.setCameraOperatableFlag(isEnable, "");
    }
    private void setFocusItem(int selectSlotIndex)
    {
      InventoryItemIcon itemIcon = this.getItemIcon(selectSlotIndex);
      // An item taken as the first combine material cannot take focus. The info panel then shows
      // the empty slot instead.
      if (this._Combiner.isCombineItem(itemIcon))
      {
        itemIcon = null;
      }
      if (this._FocusItemIcon != null && this._FocusItemIcon != itemIcon)
      {
        this._FocusItemIcon.setState(InventoryItemIcon.State.UnFocus);
      }
      if (itemIcon != null)
      {
        itemIcon.setState(InventoryItemIcon.State.Focus);
      }
      // When there is no icon, slotNo falls back to the cursor index, so a quick-slot marker still
      // shows for an empty quick slot.
      ItemSlotData.ItemParam itemParam = (itemIcon != null) ? this._OwnerInventory.ItemSlotManager.getItemParam(selectSlotIndex) : null;
      Item itemBehavior = (itemParam != null) ? itemParam.ItemBehavior : null;
      int slotNo = (itemParam != null) ? itemParam.SlotNo : selectSlotIndex;
      this.setItemInfo(itemBehavior, this.getQuickSlotNo(slotNo));
      this._FocusItemIcon = itemIcon;
    }
    /// <summary>
    /// Used when the cursor enters the item box list. The info panel is cleared only if something
    /// was focused before.
    /// </summary>
    private void unFocusItem()
    {
      if (this._FocusItemIcon != null)
      {
        this._FocusItemIcon.setState(InventoryItemIcon.State.UnFocus);
        this.setItemInfo(null, InventoryManager.QuickEquipSlotNo.None);
        this._FocusItemIcon = null;
      }
    }
    private void setItemInfo(Item item, InventoryManager.QuickEquipSlotNo quickSlotNo)
    {
      this._ItemInfo.setInfo(item, quickSlotNo);
    }
    /// <summary>
    /// Slots 0 to 3 are the quick slots, in the order Left, Up, Down, Right. Every other slot has
    /// no quick-slot marker.
    /// </summary>
    private InventoryManager.QuickEquipSlotNo getQuickSlotNo(int slotNo)
    {
      switch (slotNo)
      {
        case 0:
          return InventoryManager.QuickEquipSlotNo.Left;
        case 1:
          return InventoryManager.QuickEquipSlotNo.Up;
        case 2:
          return InventoryManager.QuickEquipSlotNo.Down;
        case 3:
          return InventoryManager.QuickEquipSlotNo.Right;
        default:
          return InventoryManager.QuickEquipSlotNo.None;
      }
    }
    private void setSelectedMoveItem(ItemSlotData.ItemParam itemParam)
    {
      // The previous selection is reset before the new one is marked, so at most one icon is ever
      // shown as selected.
      if (this._SelectedMoveItem != null && this._SelectedMoveItem.MenuParam != null && this._SelectedMoveItem.MenuParam.ItemIcon != null)
      {
        this._SelectedMoveItem.MenuParam.ItemIcon.setIsSelect(false);
        this._SelectedMoveItem.MenuParam.ItemIcon.setState(InventoryItemIcon.State.UnFocus);
        this._SelectedMoveItem.MenuParam.ItemIcon.setIsDisableMove(false);
      }
      this._SelectedMoveItem = itemParam;
      // The new entry's MenuParam and icon are read without null checks, so the entry must come
      // from the current icon set built by setupItemParam.
      if (this._SelectedMoveItem != null)
      {
        this._SelectedMoveItem.MenuParam.ItemIcon.setIsSelect(true);
        this._SelectedMoveItem.MenuParam.ItemIcon.setState(InventoryItemIcon.State.UnFocus);
        this._SelectedMoveItem.MenuParam.ItemIcon.setIsDisableMove(false);
      }
    }
    /// <summary>
    /// Destroys and forgets every grid icon. The slot entries' MenuParam links are not touched
    /// here. destroyItemParam clears them, and setupItemParam replaces them.
    /// </summary>
    private void destroyItemIcon()
    {
      this._ItemIcons.ForEach(delegate (InventoryItemIcon e)
      {
        e.destroy();
      });
      this._ItemIcons.Clear();
    }
    private void setupItemParam()
    {
      // The icons are rebuilt from the current slot list, and each slot entry is linked to its new
      // icon through MenuParam.
      this.destroyItemIcon();
      // no counts the entries from 0 and only names the icons. Each icon's position and quick slot
      // marker come from its item's SlotNo.
      int no = -1;
      List<ItemSlotData.ItemParam> itemParams = this._OwnerInventory.ItemSlotManager.getItemParams();
      foreach (ItemSlotData.ItemParam current in itemParams)
      {
        no++;
        InventoryMenu.ItemParam itemParamMenu = this.createMenuItemParam(current, no);
        this._ItemIcons.Add(itemParamMenu.ItemIcon);
        current.MenuParam = itemParamMenu;
      }
    }
    /// <summary>
    /// Wraps the new icon so the slot entry can reach it through MenuParam.ItemIcon.
    /// </summary>
    private InventoryMenu.ItemParam createMenuItemParam(ItemSlotData.ItemParam itemParam, int no)
    {
      InventoryMenu.ItemParam menuItemParam = new InventoryMenu.ItemParam();
      InventoryItemIcon itemIcon = this.createItemIcon(itemParam.ItemBehavior, no, itemParam);
      menuItemParam.ItemIcon = itemIcon;
      return menuItemParam;
    }
    private void destroyItemParam()
    {
      // The MenuParam links are cleared before the icons are destroyed.
      if (this._OwnerInventory.ItemSlotManager != null)
      {
        List<ItemSlotData.ItemParam> itemParams = this._OwnerInventory.ItemSlotManager.getItemParams();
        itemParams.ForEach(delegate (ItemSlotData.ItemParam e)
        {
          e.MenuParam = null;
        });
      }
      this.destroyItemIcon();
    }
    /// <summary>
    /// Runs every open frame from onOpenUpdate, so icon animations and interpolated moves advance
    /// while any step is active.
    /// </summary>
    private void updateItemIcon()
    {
      this._ItemIcons.ForEach(delegate (InventoryItemIcon e)
      {
        e.update();
      });
    }
    private InventoryItemIcon createItemIcon(Item item, int no, ItemSlotData.ItemParam parentItemParam)
    {
      // An icon is not created for an out-of-range slot. In that case a null ends up in the icon
      // list and the slot link.
      if (!this._ItemSlotManager.isCheckItemSlotIndex(item.SlotNo))
      {
        return null;
      }
      string name = "ItemIcon" + no.ToString();
      InventoryItemIcon inventoryItemIcon = new InventoryItemIcon();
      // The icon is set up from the hidden template element under the c_icon parent and keeps its
      // slot entry as ParentItemParam. setMoveItemIcons and setDisableIconImpossibleCombine later
      // read that entry.
      inventoryItemIcon.setup(base.GUIControl, name, this._ItemIconRoot.Element, this._ItemIconParent.Element, parentItemParam);
      inventoryItemIcon.setIcon(item); 
      inventoryItemIcon.setEquipIcon(this.getQuickSlotNo(item.SlotNo));
      inventoryItemIcon.setRotation(this._ItemSlotManager.isShortcutSlot(item.SlotNo), false);
      inventoryItemIcon.setPos(this.getISlotPos(item.SlotNo), false);
      inventoryItemIcon.setState(InventoryItemIcon.State.Default);
      return inventoryItemIcon;
    }
    /// <summary>
    /// Re-places every icon from its slot entry's current SlotNo with interpolation, and refreshes
    /// the quick slot marker and rotation for that slot. It is called after every layout change,
    /// including move previews, cancels, uses and discards, so that the icons follow the slot
    /// manager.
    /// </summary>
    private void setMoveItemIcons()
    {
      foreach (InventoryItemIcon current in this._ItemIcons)
      {
        ItemSlotData.ItemParam parentItemParam = current.ParentItemParam;
        if (parentItemParam == null)
        {
          via.debug.errorLine(base.GameObject, "InventoryMenu.setMoveItemIcons:アイテムアイコンの移動に失敗！");
        }
        else
        {
          current.setEquipIcon(this.getQuickSlotNo(parentItemParam.SlotNo));
          current.setPos(this.getISlotPos(parentItemParam.SlotNo), true);
          current.setRotation(this._OwnerInventory.ItemSlotManager.isShortcutSlot(parentItemParam.SlotNo), true);
        }
      }
    }
    /// <summary>
    /// Reads the cached list directly, so setupItemIconPos must have run before any icon or cursor
    /// is placed.
    /// </summary>
    private via.vec2 getISlotPos(int slotIndex)
    {
      return this._ItemIconPos[slotIndex];
    }
    private via.vec2 getItemIconCenterOffset(int itemSlotNum)
    {
      if (itemSlotNum == 1)
      {
        return via.vec2.Zero;
      }
      // This centres the icon of a multi-slot item on the cursor. For example, a 3-slot item with
      // 80 px icons and 10 px spacing is 3*80 + 2*10 = 260 px wide. The offset is then -130 + 40 =
      // -90 px, which moves the icon left so its middle slot sits under the cursor.
      float totalWidth = this._ItemIconWidth * itemSlotNum + this._ItemSlotSpace * (itemSlotNum - 1);
      float offsetX = totalWidth * 0.5f * -1f + this._ItemIconWidth * 0.5f;
      return new via.vec2(offsetX, 0f);
    }
    private void setupItemIconPos()
    {
      via.gui.Panel branch = this._MainPanel.Element.getObject("mode") as via.gui.Panel;
      via.gui.Panel panel = branch.getObject("layout") as via.gui.Panel;
      via.gui.Panel panel2 = panel.getObject("layout_inventory") as via.gui.Panel;
      // Slot positions are stored relative to the main panel: the sum of the mode, layout and
      // layout_inventory offsets plus each icon rect. Icons and the cursor are placed in that same
      // space.
      float offsetX = branch.Position.x + panel.Position.x + panel2.Position.x;
      float offsetY = branch.Position.y + panel.Position.y + panel2.Position.y;
      this._ItemIconPos.Clear();
      // Exactly ITEMICON_POS_NUM rects named icon0 through icon19 are read. getISlotPos indexes
      // this list directly, so a slot number outside 0 to 19 would be out of range.
      for (int i = 0; i < InventoryMenu.ITEMICON_POS_NUM; i++)
      {
        via.gui.Rect iconRect = panel2.getObject("icon" + i.ToString()) as via.gui.Rect;
        via.vec2 item = new via.vec2(offsetX + iconRect.Position.x, offsetY + iconRect.Position.y);
        this._ItemIconPos.Add(item);
      }
      this._UseIconPos = this.getRectGlobalPos("/main/mode/layout/layout_inventory/use0");
      this._UseIconPos2 = this.getRectGlobalPos("/main/mode/layout/layout_inventory/use1");
      // At extension level Lv2 the trash area sits in a different rect, so the discard position
      // depends on the owner's extend level at the time of the call.
      if (this._OwnerInventory != null && this._OwnerInventory.ExtendLv == Inventory.ExtendLvDef.Lv2)
      {
        this._DiscardIconPos = this.getRectGlobalPos("/main/mode/layout/layout_inventory/trash_area1");
      }
      else
      {
        this._DiscardIconPos = this.getRectGlobalPos("/main/mode/layout/layout_inventory/trash_area0");
      }
      this._ItemBoxIconPos = new via.vec2(1055f, 304f);
      this._SearchIconPos = this.getRectGlobalPos("/main/mode/layout/layout_inventory/search0");
      this._SearchIconPos2 = this.getRectGlobalPos("/main/mode/layout/layout_inventory/search1");
      this._CombineIconPos = this.getRectGlobalPos("/main/mode/layout/layout_inventory/combine0");
      this._CombineIconPos2 = this.getRectGlobalPos("/main/mode/layout/layout_inventory/combine1");
    }
    private via.vec2 getRectGlobalPos(string elementPath)
    {
      via.vec2 result = via.vec2.Zero;
      via.gui.Rect rect = base.getGUIElement<via.gui.Rect>(elementPath);
      if (rect == null || this._MainPanel.Element == null)
      {
        via.debug.errorLine(base.GameObject, "InventoryMenu:位置を取得する際のRect取得に失敗[" + elementPath + "]");
      }
      else
      {
        // The result is a global position relative to the main panel's global position, matching
        // the space used by _ItemIconPos. If the rect is not found, zero is returned and an error
        // is logged.
        result.x = rect.GlobalPosition.x - this._MainPanel.Element.GlobalPosition.x;
        result.y = rect.GlobalPosition.y - this._MainPanel.Element.GlobalPosition.y;
      }
      return result;
    }
    /// <summary>
    /// Binds the cursor to its panel and puts it on slot 0 without interpolation.
    /// </summary>
    private void setupCursor()
    {
      this._Cursor.setup(base.GUIControl, this._CursorRootPanel.Element);
      this.setCursorPosSlot(0, false);
    }
    private void setCursorPosSlot(int slotIndex, bool isInterp = true)
    {
      via.vec2 iSlotPos = this.getISlotPos(slotIndex);
      this._Cursor.setPos(iSlotPos, isInterp);
    }
    /// <summary>
    /// Only Index is read, and it is looked up as a grid slot position whatever Type the cursor
    /// has.
    /// </summary>
    private void setCursorPos(InventoryMenu.CursorParam cursorParam, bool isInterp)
    {
      via.vec2 iSlotPos = this.getISlotPos(cursorParam.Index);
      this._Cursor.setPos(iSlotPos, isInterp);
    }
    /// <summary>
    /// Returns the cursor to the last grid slot stored in ItemSlotLastIndex. It is used when
    /// combine selection starts or starts again.
    /// </summary>
    private void forceMoveCursorItemSlot()
    {
      this.forceMoveCursorAnyItemSlot(this._CursorParam.ItemSlotLastIndex);
    }
    /// <summary>
    /// Shows the cursor, makes it a grid cursor on slotNo, moves it with interpolation and focuses
    /// that slot. Cancels, combines and searches use it to land on a specific item.
    /// </summary>
    private void forceMoveCursorAnyItemSlot(int slotNo)
    {
      this._Cursor.Visible = true;
      this._CursorParam.Type = InventoryMenu.CursorParam.TypeDef.ItemSlot;
      this._CursorParam.Index = slotNo;
      this.setCursorPosSlot(this._CursorParam.Index, true);
      this.setFocusItem(slotNo);
    }
    /// <summary>
    /// Outside the grid only the general move sound plays. On the grid an extra sound plays first
    /// when the slot under the cursor holds an item that is not the first combine material.
    /// </summary>
    private void callMoveCursorSE(InventoryMenu.CursorParam nowCursor)
    {
      InventoryMenu.CursorParam.TypeDef type = nowCursor.Type;
      if (type != InventoryMenu.CursorParam.TypeDef.ItemSlot)
      {
        MenuSound.triggerSystem(4184228549u);
        return;
      }
      if (this._CursorParam.Type == InventoryMenu.CursorParam.TypeDef.ItemSlot && this.getCursorItem(this._CursorParam) != null)
      {
        MenuSound.triggerSystem(896488243u);
      }
      MenuSound.triggerSystem(4184228549u);
    }
    private InventoryMenu.DircType getDircTypeFromCommand()
    {
      InventoryMenu.DircType result = InventoryMenu.DircType.None;
      if (SingletonBehavior<MenuManager>.Instance.Command.isRepeat(Command.UICommandID.Up, true))
      {
        result = InventoryMenu.DircType.Up;
      }
      else
      {
        if (SingletonBehavior<MenuManager>.Instance.Command.isRepeat(Command.UICommandID.Down, true))
        {
          result = InventoryMenu.DircType.Down;
        }
      }
      // A horizontal input overrides a vertical one. When both are held, the result reports Left
      // or Right, and that is what the item-box edge check at the end of moveCursorItemSlot tests
      // against.
      if (SingletonBehavior<MenuManager>.Instance.Command.isRepeat(Command.UICommandID.Left, true))
      {
        result = InventoryMenu.DircType.Left;
      }
      else
      {
        if (SingletonBehavior<MenuManager>.Instance.Command.isRepeat(Command.UICommandID.Right, true))
        {
          result = InventoryMenu.DircType.Right;
        }
      }
      return result;
    }
    /// <summary>
    /// Converts the current slot to grid x and y, applies this frame's repeats and converts back.
    /// It returns true with newCursor updated when the cursor moved. At every call here nowCursor
    /// and newCursor are the same object, so Index is read before it is written. For example, if
    /// the slot is at (1, 1), Up with Right gives (2, 0).
    /// </summary>
    private bool moveCursorItemSlot(InventoryMenu.CursorParam nowCursor, InventoryMenu.CursorParam.ModeDef mode, ref InventoryMenu.CursorParam newCursor)
    {
      InventoryMenu.DircType dircType = this.getDircTypeFromCommand();
      if (dircType == InventoryMenu.DircType.None)
      {
        return false;
      }
      int x;
      int y;
      this._ItemSlotManager.slotIndex1Dto2D(nowCursor.Index, out x, out y);
      // Up and Down are exclusive, and so are Left and Right, but one vertical and one horizontal
      // input can apply together and move the cursor diagonally. The commands are read again here
      // rather than taken from dircType, which holds only a single direction.
      if (SingletonBehavior<MenuManager>.Instance.Command.isRepeat(Command.UICommandID.Up, true))
      {
        y--;
      }
      else
      {
        if (SingletonBehavior<MenuManager>.Instance.Command.isRepeat(Command.UICommandID.Down, true))
        {
          y++;
        }
      }
      if (SingletonBehavior<MenuManager>.Instance.Command.isRepeat(Command.UICommandID.Left, true))
      {
        x--;
      }
      else
      {
        if (SingletonBehavior<MenuManager>.Instance.Command.isRepeat(Command.UICommandID.Right, true))
        {
          x++;
        }
      }
      int newIndex;
      // An out-of-range 2D coordinate is turned into -1 here, so the 1D conversion is never called
      // with an invalid position.
      if (this._ItemSlotManager.isOutOfRangeSlotIndex2D(x, y))
      {
        newIndex = -1;
      }
      else
      {
        newIndex = this._ItemSlotManager.slotIndex2Dto1D(x, y);
      }
      if (newIndex != -1)
      {
        newCursor.Type = InventoryMenu.CursorParam.TypeDef.ItemSlot;
        newCursor.Index = newIndex;
        return true;
      }
      // Leaving the grid is allowed only in ItemBoxMode and only by pressing Left past the edge.
      // That jump moves the cursor to the top of the item box list. Any other out-of-range move is
      // dropped and the cursor stays where it is.
      return mode == InventoryMenu.CursorParam.ModeDef.ItemBoxMode && dircType == InventoryMenu.DircType.Left && this.moveToCursorItemBox(dircType, nowCursor, mode, ref newCursor);
    }
    /// <summary>
    /// The list entry is index 0 whichever grid row the cursor left from. The second ModeDef check
    /// repeats the one made by the caller.
    /// </summary>
    private bool moveToCursorItemBox(InventoryMenu.DircType dircType, InventoryMenu.CursorParam nowCursor, InventoryMenu.CursorParam.ModeDef mode, ref InventoryMenu.CursorParam newCursor)
    {
      if (mode != InventoryMenu.CursorParam.ModeDef.ItemBoxMode)
      {
        return false;
      }
      newCursor.Type = InventoryMenu.CursorParam.TypeDef.ItemBoxList;
      newCursor.Index = 0;
      return true;
    }
    /// <summary>
    /// Returns null for an empty slot and for the item already taken as first combine material.
    /// Decide, the move command and the combine pair check then treat the slot as empty.
    /// </summary>
    private ItemSlotData.ItemParam getCursorItem(InventoryMenu.CursorParam cursor)
    {
      ItemSlotData.ItemParam itemParam = this._OwnerInventory.ItemSlotManager.getItemParam(this._CursorParam.Index);
      if (this._Combiner.isCombineItem(itemParam))
      {
        return null;
      }
      return itemParam;
    }
    /// <summary>
    /// Null when the slot is empty or when its entry has no menu icon attached, for example before
    /// setupItemParam has run.
    /// </summary>
    private InventoryItemIcon getItemIcon(int slotIndex)
    {
      ItemSlotData.ItemParam itemParam = this._OwnerInventory.ItemSlotManager.getItemParam(slotIndex);
      if (itemParam == null)
      {
        return null;
      }
      if (itemParam.MenuParam == null)
      {
        return null;
      }
      return itemParam.MenuParam.ItemIcon;
    }
    /// <summary>
    /// Creates a standalone item object owned by the player, restores gun save data when some is
    /// given, and sets the stack count. Callers add it to the inventory, and the combine and supply
    /// box paths destroy it afterwards.
    /// </summary>
    private via.GameObject createItemInstance(string itemDataID, int num, WeaponGun.WeaponGunSaveData weaponGunSaveData)
    {
      via.GameObject gameObject = ItemManager.createItemInstance(this._OwnerObj, itemDataID);
      if (gameObject == null)
      {
        return null;
      }
      Item component = gameObject.getComponent<Item>();
      if (weaponGunSaveData != null)
      {
        WeaponGun weaponGun = gameObject.getComponent<WeaponGun>();
        if (weaponGun != null)
        {
          weaponGun.setWeaponGunSaveData(weaponGunSaveData);
        }
      }
      // The Item component is used without a null check, so every created object must carry one.
      component.setStackNum(num);
      // New instances start at slot 0. addItem decides where they are placed.
      component.SlotNo = 0;
      return gameObject;
    }
    /// <summary>
    /// Called every frame in both context menu steps, so the guide text follows the highlighted
    /// command. The all and one variants of each move share a text.
    /// </summary>
    private void updateGuideContextMenu()
    {
      if (this._ContextMenu == null)
      {
        return;
      }
      Guid infoMessageID;
      switch (this._ContextMenu.SelectedCommand)
      {
        case InventoryMenu.CommandIconType.Use:
          infoMessageID = via.gui.MsgID.Menu_Inventory_SubmenuUse;
          break;
        case InventoryMenu.CommandIconType.Search:
          infoMessageID = via.gui.MsgID.Menu_Inventory_SubmenuSearch;
          break;
        case InventoryMenu.CommandIconType.Combine:
          infoMessageID = via.gui.MsgID.Menu_Inventory_SubmenuCombine;
          break;
        case InventoryMenu.CommandIconType.Discard:
          infoMessageID = via.gui.MsgID.Menu_Inventory_SubmenuTrash;
          break;
        case InventoryMenu.CommandIconType.Move2ItemBox:
        case InventoryMenu.CommandIconType.Move2Inventory:
          infoMessageID = via.gui.MsgID.Menu_Inventory_SubmenuMore;
          break;
        case InventoryMenu.CommandIconType.Move2ItemBoxOne:
        case InventoryMenu.CommandIconType.Move2InventoryOne:
          infoMessageID = via.gui.MsgID.Menu_Inventory_SubmenuOne;
          break;
        default:
          infoMessageID = Guid.Empty;
          break;
      }
      GuideIcon.SettingData data = new GuideIcon.SettingData("guide21", infoMessageID);
      this.startGuideIcon(data, "");
    }
    /// <summary>
    /// Fades the main panel in. No input is read until updateStepOpenWait lets the step advance.
    /// </summary>
    private void changeStepOpenWait(InventoryMenu.StepType beforeStep)
    {
      if (this._MainPanel.Element)
      {
        this._MainPanel.Element.PlayState = "FADE_IN";
      }
    }
    private void updateStepOpenWait()
    {
      bool isEnableControl = SingletonBehavior<MenuManager>.Instance.isEnableControlInventoryScreen();
      if (!isEnableControl)
      {
        return;
      }
      // The first interactive step is entered only once the menu manager allows control of the
      // inventory screen.
      this._Step.changeStep(this._OpenWaitEndStep);
    }
    /// <summary>
    /// Entering the grid step focuses the slot under the cursor again, so the info panel shows any
    /// change made by the step before.
    /// </summary>
    private void changeStepItemSlot(InventoryMenu.StepType beforeStep)
    {
      this.setFocusItem(this._CursorParam.Index);
      this.ItemSlot_UpdateGuide();
    }
    /// <summary>
    /// Handles one input per frame, checked in this order: movement, Decide, Cancel, the move
    /// command (not in InteractItemSelect), then a tab switch when the craft tab is allowed. The
    /// guide bar is refreshed at the end of each frame.
    /// </summary>
    private void updateStepItemSlot()
    {
      InventoryMenu.CursorParam.ModeDef mode = (this._Mode == InventoryMenu.ModeType.ItemBoxMode) ? InventoryMenu.CursorParam.ModeDef.ItemBoxMode : InventoryMenu.CursorParam.ModeDef.ItemSlotOnly;
      if (this.moveCursorItemSlot(this._CursorParam, mode, ref this._CursorParam))
      {
        this.callMoveCursorSE(this._CursorParam);
        // Only ItemBoxMode can produce ItemBoxList here. The box step then takes over, and the
        // grid cursor is hidden on entry.
        if (this._CursorParam.Type == InventoryMenu.CursorParam.TypeDef.ItemBoxList)
        {
          this._Step.changeStep(InventoryMenu.StepType.ItemBox);
        }
        else
        {
          this.setCursorPosSlot(this._CursorParam.Index, true);
          this.setFocusItem(this._CursorParam.Index);
        }
      }
      else
      {
        if (SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(Command.UICommandID.Decide, true))
        {
          this.ItemSlot_DecideProcess();
        }
        else
        {
          if (SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(Command.UICommandID.Cancel, true))
          {
            this.ItemSlot_CancelProcess();
          }
          else
          {
            if (this._Mode != InventoryMenu.ModeType.InteractItemSelect && SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(Command.UICommandID.InventoryItemMove, true))
            {
              this.ItemSlot_StartMoveItemProcess();
            }
            else if (this.canSelectDictionaryCombine() && (SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(Command.UICommandID.TabPrev, true) || SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(Command.UICommandID.TabNext, true)))
            {
              this.changeTab(InventoryMenu.TabIndex.CombineList);
              MenuSound.triggerSystem(3056384916u);
              this._Step.changeStep(InventoryMenu.StepType.DictionaryCombine);
            }
            else if (this._Mode == InventoryMenu.ModeType.BonusGame)
            {
              // In bonus game mode the command is read here, but the result is not used.
              SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(Command.UICommandID.InventoryItemSet, true);
            }
          }
        }
      }
      this.ItemSlot_UpdateGuide();
    }
    private void exitStepItemSlot(InventoryMenu.StepType nextStep)
    {
    }
    /// <summary>
    /// Guide bar by mode: the box hint in ItemBoxMode, the select hint in InteractItemSelect, and
    /// the plain guide otherwise. It is called on entry and every frame.
    /// </summary>
    private void ItemSlot_UpdateGuide()
    {
      if (this._Mode == InventoryMenu.ModeType.ItemBoxMode)
      {
        GuideIcon.SettingData data = new GuideIcon.SettingData("guide20", via.gui.MsgID.Menu_Inventory_ItemBox_In_Desc);
        this.startGuideIcon(data, "");
        return;
      }
      if (this._Mode == InventoryMenu.ModeType.InteractItemSelect)
      {
        GuideIcon.SettingData data2 = new GuideIcon.SettingData("guide2", via.gui.MsgID.Menu_Inventory_ItemSelect_Desc);
        this.startGuideIcon(data2, "");
        return;
      }
      GuideIcon.SettingData data3 = new GuideIcon.SettingData("guide20", Guid.Empty);
      this.startGuideIcon(data3, "");
    }
    /// <summary>
    /// An empty slot, or the first combine material, plays the same sound value as SE_INVALID and
    /// changes nothing.
    /// </summary>
    private void ItemSlot_DecideProcess()
    {
      ItemSlotData.ItemParam cursorItem = this.getCursorItem(this._CursorParam);
      if (cursorItem == null)
      {
        MenuSound.triggerSystem(1886129940u);
        return;
      }
      MenuSound.triggerSystem(1512199521u);
      MenuSound.triggerSystem(3209860515u);
      MenuSound.triggerSystem(1897449264u);
      if (this.Mode == InventoryMenu.ModeType.InteractItemSelect)
      {
        // In item-select mode, Decide returns the item's data ID and closes the menu without
        // opening the context menu.
        this.setSelectItemResult(false, cursorItem.ItemBehavior.getItemDataId(true));
        this.setSelectedMoveItem(null);
        base.RequestClose = true;
        return;
      }
      // In the other modes the item becomes the selection and its context menu opens.
      this.setSelectedMoveItem(cursorItem);
      this._Step.changeStep(InventoryMenu.StepType.ItemSlotContextMenu);
    }
    private void ItemSlot_CancelProcess()
    {
      this.cancelCloseRequest();
    }
    /// <summary>
    /// No permission flag is checked here. The move step's preview applies _IsEnableItemMove, so a
    /// disabled move still enters the step but shows the item as blocked.
    /// </summary>
    private void ItemSlot_StartMoveItemProcess()
    {
      ItemSlotData.ItemParam cursorItem = this.getCursorItem(this._CursorParam);
      if (cursorItem == null)
      {
        MenuSound.triggerSystem(InventoryMenu.SE_INVALID);
        return;
      }
      MenuSound.triggerSystem(3598180584u);
      MenuSound.triggerSystem(3209860515u);
      this.setSelectedMoveItem(cursorItem);
      this._Step.changeStep(InventoryMenu.StepType.ItemMove);
    }
    /// <summary>
    /// Works out the state of each command from the selected item. In Normal mode the menu opens in
    /// the Item layout with all move commands disabled. In other modes it opens in a box-transfer
    /// layout, and uses the one-unit variant when the item data allows it. The menu is placed at
    /// the slot position plus _ContextOffsetPos.
    /// </summary>
    private void changeStepItemSlotContextMenu(InventoryMenu.StepType beforeStep)
    {
      InventoryContextMenu.ContentEnable useEnable = InventoryContextMenu.getContentEnable(this.isUsable(this._SelectedMoveItem));
      InventoryContextMenu.ContentEnable combineEnable = InventoryContextMenu.getContentEnable(this.isCombinableItem(this._SelectedMoveItem));
      InventoryContextMenu.ContentEnable discardEnable = InventoryContextMenu.getContentEnable(this.isDiscardable(this._SelectedMoveItem));
      InventoryContextMenu.ContentEnable searchEnable = InventoryContextMenu.getContentEnable(this.canDetailSearch(this._SelectedMoveItem));
      if (this._Mode == InventoryMenu.ModeType.Normal)
      {
        via.vec2 iSlotPos = this.getISlotPos(this._CursorParam.Index);
        via.vec2 contextPos = iSlotPos + this._ContextOffsetPos;
        via.vec3 a_Pos = new via.vec3(contextPos, 0f);
        this._ContextMenu.open(InventoryContextMenu.Mode.Item, a_Pos, useEnable, searchEnable, combineEnable, discardEnable, InventoryContextMenu.ContentEnable.Disable, InventoryContextMenu.ContentEnable.Disable, InventoryContextMenu.ContentEnable.Disable, InventoryContextMenu.ContentEnable.Disable);
        return;
      }
      bool isEnableOneMove = false;
      ItemData itemData = (this._SelectedMoveItem != null) ? this._SelectedMoveItem.ItemData : null;
      if (itemData != null)
      {
        isEnableOneMove = itemData.isEnableOneMove();
      }
      InventoryContextMenu.Mode a_Mode = isEnableOneMove ? InventoryContextMenu.Mode.Inventory2ItemBoxOne : InventoryContextMenu.Mode.Inventory2ItemBox;
      // The full-stack and single-unit moves are checked against the box separately, using the
      // current stack count and 1.
      InventoryContextMenu.ContentEnable move2BoxEnable = InventoryContextMenu.getContentEnable(this.isCanMove2ItemBox(this._SelectedMoveItem.ItemBehavior.ItemData.ItemDataID, this._SelectedMoveItem.ItemBehavior.getStackNum()));
      InventoryContextMenu.ContentEnable move2boxEnableOne = InventoryContextMenu.getContentEnable(this.isCanMove2ItemBox(this._SelectedMoveItem.ItemBehavior.ItemData.ItemDataID, 1));
      // Items that cannot be stored are still shown in the menu, but only with their icon
      // disabled, so the player can see the command exists.
      if (!itemData.CanStoreItembox)
      {
        if (move2BoxEnable == InventoryContextMenu.ContentEnable.Enable)
        {
          move2BoxEnable = InventoryContextMenu.ContentEnable.OnlyIconDisable;
        }
        if (move2boxEnableOne == InventoryContextMenu.ContentEnable.Enable)
        {
          move2boxEnableOne = InventoryContextMenu.ContentEnable.OnlyIconDisable;
        }
      }
      via.vec2 iSlotPos2 = this.getISlotPos(this._CursorParam.Index);
      via.vec2 contextPos2 = iSlotPos2 + this._ContextOffsetPos;
      via.vec3 a_Pos2 = new via.vec3(contextPos2, 0f);
      this._ContextMenu.open(a_Mode, a_Pos2, useEnable, searchEnable, combineEnable, discardEnable, InventoryContextMenu.ContentEnable.Disable, move2BoxEnable, InventoryContextMenu.ContentEnable.Disable, move2boxEnableOne);
    }
    /// <summary>
    /// Checks the context menu result every frame. Results other than Canceled and Selected leave
    /// the step as it is.
    /// </summary>
    private void updateStepItemSlotContextMenu()
    {
      this.updateGuideContextMenu();
      switch (this._ContextMenu.Result)
      {
        case InventoryContextMenu.ResultType.Canceled:
          this._ContextMenu.close();
          this._Step.changeStep(InventoryMenu.StepType.ItemSlot);
          break;
        case InventoryContextMenu.ResultType.Selected:
          this.ItemSlotContextMenu_Execute();
          break;
      }
    }
    private void exitStepItemSlotContextMenu(InventoryMenu.StepType nextStep)
    {
      this._ContextMenu.close();
    }
    /// <summary>
    /// A refused Search, Combine or Discard changes no step. The two store commands go back to the
    /// grid on success and to the CantStoreItembox cutin otherwise.
    /// </summary>
    private void ItemSlotContextMenu_Execute()
    {
      switch (this._ContextMenu.SelectedCommand)
      {
        case InventoryMenu.CommandIconType.Use:
          {
            // A menu-closing use returns at once. The exit handler still closes the context menu
            // during the close step change.
            bool isQuit = false;
            InventoryMenu.StepType nextStep = InventoryMenu.StepType.ItemSlot;
            this.tryUseItem(out isQuit, out nextStep);
            if (isQuit)
            {
              base.RequestClose = true;
              return;
            }
            this._Step.changeStep(nextStep);
            break;
          }
        case InventoryMenu.CommandIconType.Search:
          if (this.decideMenuSearch())
          {
            this._Step.changeStep(InventoryMenu.StepType.SearchWait);
            return;
          }
          break;
        case InventoryMenu.CommandIconType.Combine:
          if (this.decideMenuCombine())
          {
            this._Step.changeStep(InventoryMenu.StepType.CombineSelect2ndItem);
            return;
          }
          break;
        case InventoryMenu.CommandIconType.Discard:
          if (this.decideMenuDustBox())
          {
            this._Step.changeStep(InventoryMenu.StepType.DiscardConfirm);
            return;
          }
          break;
        case InventoryMenu.CommandIconType.Move2ItemBox:
        case InventoryMenu.CommandIconType.Move2ItemBoxOne:
          if (this.decideItemBox(this._ContextMenu.SelectedCommand == InventoryMenu.CommandIconType.Move2ItemBoxOne))
          {
            this._Step.changeStep(InventoryMenu.StepType.ItemSlot);
            return;
          }
          // A failed store shows a cutin. Storing is refused only when the item cannot be stored
          // at all.
          this._Step.changeStep(InventoryMenu.StepType.CantStoreItembox);
          break;
      }
    }
    private bool isCanMove2ItemBox(string itemDataId, int stackNum)
    {
      return this._ItemBox.isCanAddItem(itemDataId, stackNum);
    }
    /// <summary>
    /// Combining blocks use in every mode. In InteractItemSelect any item passes the rest, because
    /// only its ID is returned. Elsewhere the item must report that it can be used now, and a
    /// player order must exist to carry the use.
    /// </summary>
    private bool isUsable(ItemSlotData.ItemParam itemParam)
    {
      if (itemParam == null)
      {
        return false;
      }
      if (!this._IsEnableUse.getFlag())
      {
        return false;
      }
      if (this.isCombining())
      {
        return false;
      }
      if (this._Mode != InventoryMenu.ModeType.InteractItemSelect)
      {
        if (!itemParam.ItemBehavior.isCanUse())
        {
          return false;
        }
        if (this._PlayerOrder == null)
        {
          return false;
        }
      }
      return true;
    }
    private void tryUseItem(out bool isQuit, out InventoryMenu.StepType nextStep)
    {
      // A supply box is opened inside the menu and keeps it open. Any other use closes the
      // inventory, because the use itself is carried out by the player order.
      if (this._SelectedMoveItem.ItemData.Category == Item.ItemCategoryType.SupplyBox)
      {
        isQuit = false;
        if (this.tryOpenSupplyBox())
        {
          nextStep = InventoryMenu.StepType.OpenSupplyBoxConfirm;
        }
        else
        {
          nextStep = InventoryMenu.StepType.OpenSupplyBoxFailed;
        }
      }
      else
      {
        this.decideItemUse();
        isQuit = true;
        nextStep = InventoryMenu.StepType.Invalid;
      }
      // The selection is cleared in both branches. OpenSupplyBoxConfirm works from the copy that
      // tryOpenSupplyBox stored in _OpenSupplyBoxItemParam.
      this.setSelectedMoveItem(null);
    }
    /// <summary>
    /// Succeeds only when the item can be used now and the slot manager reports that the box can be
    /// opened. The chosen entry is then kept for the confirm step.
    /// </summary>
    private bool tryOpenSupplyBox()
    {
      if (!this.isUsable(this._SelectedMoveItem))
      {
        return false;
      }
      if (!this._ItemSlotManager.canOpenSupplyBox(this._SelectedMoveItem.ItemData.ItemDataID))
      {
        return false;
      }
      this._OpenSupplyBoxItemParam = this._SelectedMoveItem;
      return true;
    }
    /// <summary>
    /// Repeats the isUsable conditions before acting. In InteractItemSelect it only records the ID.
    /// Its step change to ItemSlot is followed by RequestClose in ItemSlotContextMenu_Execute,
    /// because tryUseItem reports isQuit for every use that is not a supply box.
    /// </summary>
    private bool decideItemUse()
    {
      if (!this.isUsable(this._SelectedMoveItem))
      {
        return false;
      }
      if (this._Mode == InventoryMenu.ModeType.InteractItemSelect)
      {
        this.setSelectItemResult(false, this._SelectedMoveItem.ItemBehavior.getItemDataId(true));
      }
      else
      {
        if (!this._SelectedMoveItem.ItemBehavior.isCanUse())
        {
          return false;
        }
        if (this._PlayerOrder == null)
        {
          return false;
        }
        // When interimItemUse returns true, the item does not go through the normal useItem and
        // player-order request.
        if (!this._OwnerInventory.interimItemUse(this._SelectedMoveItem.ItemData.ItemDataID))
        {
          this._SelectedMoveItem.ItemBehavior.useItem(this._OwnerObj);
          this._PlayerOrder.requestUseItem(this._SelectedMoveItem.ItemBehavior, true);
        }
      }
      // Any item move in progress is cancelled, and the icons are moved back before the step
      // changes.
      this._OwnerInventory.ItemSlotManager.cancelItemMove();
      this.setMoveItemIcons();
      this._Step.changeStep(InventoryMenu.StepType.ItemSlot);
      return true;
    }
    /// <summary>
    /// Only items that cannot be stored are refused here, and that is the only false result. Box
    /// capacity is not checked in this method. The context menu disables the store commands when
    /// isCanMove2ItemBox fails.
    /// </summary>
    private bool decideItemBox(bool isMoveOneOnly)
    {
      if (!this._SelectedMoveItem.ItemBehavior.ItemData.CanStoreItembox)
      {
        return false;
      }
      // Gun state such as loaded ammo travels with the item through its save data.
      WeaponGun weaponGun = this._SelectedMoveItem.ItemBehavior.GameObject.getComponent<WeaponGun>();
      WeaponGun.WeaponGunSaveData weaponGunSaveData = (weaponGun != null) ? weaponGun.getWeaponGunSaveData() : null;
      // Moving "one" takes a single unit. Otherwise the whole stack goes into the box, and the
      // same amount is removed from the inventory item afterwards.
      int moveNum = isMoveOneOnly ? 1 : this._SelectedMoveItem.ItemBehavior.ItemStackNum;
      this._ItemBox.addItem(this._SelectedMoveItem.ItemBehavior.ItemDataID, moveNum, weaponGunSaveData);
      this._OwnerInventory.ItemSlotManager.cancelItemMove();
      this.setMoveItemIcons();
      // The moved count is taken from the inventory item only after the box has received it. Icons
      // are rebuilt afterwards because the slot contents change.
      this._SelectedMoveItem.ItemBehavior.reduceNum(moveNum, this._OwnerObj);
      this.setSelectedMoveItem(null);
      this.setupItemParam();
      return true;
    }
    /// <summary>
    /// Makes the box list active and refreshes it, hides the grid cursor and clears the focused
    /// item and info panel.
    /// </summary>
    private void changeStepItemBox(InventoryMenu.StepType beforeStep)
    {
      this._ItemBox.setActive(true, false);
      this._ItemBox.updateList();
      this._Cursor.Visible = false;
      this.unFocusItem();
    }
    /// <summary>
    /// Right is the only direction that leaves the list, matching the Left entry from the grid.
    /// ItemBoxSort sorts the list, Decide opens the box context menu, and Cancel closes the whole
    /// menu. The box guide is refreshed every frame.
    /// </summary>
    private void updateStepItemBox()
    {
      InventoryMenu.DircType dircType = this.getDircTypeFromCommand();
      if (dircType == InventoryMenu.DircType.Right)
      {
        // Right returns to the slot the cursor was on before entering the box.
        this._CursorParam.Type = InventoryMenu.CursorParam.TypeDef.ItemSlot;
        this._CursorParam.Index = this._CursorParam.ItemSlotLastIndex;
        this._Cursor.Visible = true;
        this.setCursorPosSlot(this._CursorParam.Index, true);
        this.setFocusItem(this._CursorParam.Index);
        MenuSound.triggerSystem(4184228549u);
        this._Step.changeStep(InventoryMenu.StepType.ItemSlot);
      }
      else
      {
        if (SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(Command.UICommandID.ItemBoxSort, true))
        {
          this._ItemBox.sort();
        }
        else
        {
          if (SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(Command.UICommandID.Decide, true))
          {
            this._Step.changeStep(InventoryMenu.StepType.ItemBoxContextMenu);
            MenuSound.triggerSystem(1512199521u);
          }
          else
          {
            if (SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(Command.UICommandID.Cancel, true))
            {
              this.cancelCloseRequest();
            }
          }
        }
      }
      GuideIcon.SettingData data = new GuideIcon.SettingData("guide22", via.gui.MsgID.Menu_Inventory_ItemBox_Out_Desc);
      this.startGuideIcon(data, "");
    }
    private void exitStepItemBox(InventoryMenu.StepType nextStep)
    {
      this._ItemBox.setActive(false, false);
      this._ItemBox.updateList();
    }
    /// <summary>
    /// Only the two move-to-inventory commands can be enabled, and the one-unit layout is used when
    /// the item data allows it. The list is made non-interactive while the menu is open, and the
    /// menu is placed at the selected list entry.
    /// </summary>
    private void changeStepItemBoxContextMenu(InventoryMenu.StepType beforeStep)
    {
      bool isEnableOneMove = false;
      ItemBoxData.ItemParam selectItem = this._ItemBox.getSelectItem();
      ItemData itemData = (selectItem != null) ? SingletonBehavior<ItemManager>.Instance.findItemData(selectItem.ItemDataID) : null;
      if (itemData != null)
      {
        isEnableOneMove = itemData.isEnableOneMove();
      }
      InventoryContextMenu.Mode a_Mode = isEnableOneMove ? InventoryContextMenu.Mode.ItemBox2InventoryOne : InventoryContextMenu.Mode.ItemBox2Inventory;
      InventoryContextMenu.ContentEnable move2InventoryEnable = InventoryContextMenu.getContentEnable(this.isCanMove2Inventory());
      InventoryContextMenu.ContentEnable move2InventoryEnableOne = InventoryContextMenu.getContentEnable(this.isCanMove2InventoryOne());
      via.vec3 a_Pos = new via.vec3(this._ItemBox.getSelectedItemContextPos(), 0f);
      this._ContextMenu.open(a_Mode, a_Pos, InventoryContextMenu.ContentEnable.Disable, InventoryContextMenu.ContentEnable.Disable, InventoryContextMenu.ContentEnable.Disable, InventoryContextMenu.ContentEnable.Disable, move2InventoryEnable, InventoryContextMenu.ContentEnable.Disable, move2InventoryEnableOne, InventoryContextMenu.ContentEnable.Disable);
      this._ItemBox.setInteractive(false);
    }
    private void updateStepItemBoxContextMenu()
    {
      this.updateGuideContextMenu();
      switch (this._ContextMenu.Result)
      {
        case InventoryContextMenu.ResultType.Canceled:
          this._ContextMenu.close();
          this._Step.changeStep(InventoryMenu.StepType.ItemBox);
          break;
        case InventoryContextMenu.ResultType.Selected:
          switch (this._ContextMenu.SelectedCommand)
          {
            case InventoryMenu.CommandIconType.Move2Inventory:
            case InventoryMenu.CommandIconType.Move2InventoryOne:
              this.decideItemItemBox2Inventory(this._ContextMenu.SelectedCommand == InventoryMenu.CommandIconType.Move2InventoryOne);
              break;
          }
          // Any selection is cleared and the box list stays open after each command.
          this.setSelectedMoveItem(null);
          this._Step.changeStep(InventoryMenu.StepType.ItemBox);
          break;
      }
    }
    private void exitStepItemBoxContextMenu(InventoryMenu.StepType nextStep)
    {
      this._ContextMenu.close();
    }
    private bool isCanMove2Inventory()
    {
      return this._ItemBox.isCanSelectItemMove2Inventory(InventoryItemBox.ItemNumType.All);
    }
    private bool isCanMove2InventoryOne()
    {
      return this._ItemBox.isCanSelectItemMove2Inventory(InventoryItemBox.ItemNumType.One);
    }
    private bool decideItemItemBox2Inventory(bool isMoveNumOne)
    {
      ItemBoxData.ItemParam selectItem = this._ItemBox.getSelectItem();
      if (selectItem == null)
      {
        return false;
      }
      // Moving "all" takes the full stack from the box. The instance is created with that count,
      // and any leftover after the add is written back into the box entry.
      int iReduceNum = isMoveNumOne ? 1 : selectItem.Num;
      this._PickOutBoxItemGameObj = this.createItemInstance(selectItem.ItemDataID, iReduceNum, selectItem.WeaponGunSaveData);
      Item component = this._PickOutBoxItemGameObj.getComponent<Item>();
      via.GameObject gameObject;
      Inventory.AddItemResult addItemResult = this._OwnerInventory.addItem(component, out gameObject, false);
      if (Inventory.isSuccessAddItemResult(addItemResult))
      {
        // On full success the box entry is reduced by the count that was put in. For example,
        // taking all 6 of an entry of 6 reduces it by 6.
        this._ItemBox.reduceSelectItem(iReduceNum);
      }
      else
      {
        // IntegrationAndNoPut means that part of the stack was merged into existing stacks. The
        // box entry keeps whatever could not be placed.
        if (addItemResult == Inventory.AddItemResult.IntegrationAndNoPut)
        {
          // For example, taking 10 when only 7 could merge leaves the instance at 3, and the box
          // entry is set to 3.
          selectItem.Num = component.ItemStackNum;
        }
        else
        {
          via.debug.errorLine(base.GameObject, "InventoryMenu.decideItemItemBox2Inventory:アイテムボックスからのアイテムの取り出しに失敗。");
        }
      }
      this.setSelectedMoveItem(null);
      this.setupItemParam();
      return true;
    }
    /// <summary>
    /// Starts the move on the slot under the cursor and previews it in place, with the old and new
    /// cursor the same. The first frame therefore already shows whether the item can stay where it
    /// is.
    /// </summary>
    private void changeStepItemMove(InventoryMenu.StepType beforeStep)
    {
      GuideIcon.SettingData data = new GuideIcon.SettingData("guide21", Guid.Empty);
      this.startGuideIcon(data, "");
      ItemSlotData.ItemParam itemParam = this._OwnerInventory.ItemSlotManager.getItemParam(this._CursorParam.Index);
      this._OwnerInventory.ItemSlotManager.startItemMove(itemParam);
      InventoryItemIcon itemIcon = itemParam.MenuParam.ItemIcon;
      itemIcon.setIsSelect(true);
      this._ItemMoveResult = false;
      this._Cursor.Visible = true;
      this.itemMoveStep_MoveProcess(this._CursorParam, this._CursorParam);
    }
    /// <summary>
    /// Avoids restarting an animation. Focusing is skipped when the panel is already in FOCUS or
    /// SELECT, and unfocusing when it is already in UNFOCUS or DEFAULT. A null panel is ignored.
    /// </summary>
    private void setFocusStatePanel(via.gui.Panel targetPanel, bool isFocus)
    {
      if (targetPanel == null)
      {
        return;
      }
      if (isFocus)
      {
        if (targetPanel.PlayState == "FOCUS" || targetPanel.PlayState == "SELECT")
        {
          return;
        }
      }
      else
      {
        if (targetPanel.PlayState == "UNFOCUS" || targetPanel.PlayState == "DEFAULT")
        {
          return;
        }
      }
      string playState = isFocus ? "FOCUS" : "UNFOCUS";
      targetPanel.PlayState = playState;
    }
    private void updateStepItemMove()
    {
      // The cursor is cloned first so the move process keeps the position from before this frame's
      // input.
      InventoryMenu.CursorParam oldCursor = this._CursorParam.Clone();
      if (this.moveCursorItemSlot(this._CursorParam, InventoryMenu.CursorParam.ModeDef.ItemSlotOnly, ref this._CursorParam))
      {
        this.itemMoveStep_MoveProcess(oldCursor, this._CursorParam);
        // When the preview at the new slot is invalid, the blocked sound plays in addition to the
        // move sound.
        if (!this._ItemMoveResult)
        {
          MenuSound.triggerSystem(2394667834u);
        }
        MenuSound.triggerSystem(970333319u);
      }
      bool isEnd = false;
      // Decide and the move command both drop the item. A drop onto an invalid preview plays the
      // refused sound, and the move continues.
      if (SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(Command.UICommandID.Decide, true) || SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(Command.UICommandID.InventoryItemMove, true))
      {
        bool isDecided = this.decideItemMoveSlot();
        if (isDecided)
        {
          MenuSound.triggerSystem(1069104137u);
          MenuSound.triggerSystem(896488243u);
          isEnd = true;
        }
        else
        {
          MenuSound.triggerSystem(InventoryMenu.SE_INVALID);
        }
      }
      else
      {
        if (SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(Command.UICommandID.Cancel, true))
        {
          // Cancel puts the items back and returns the cursor to the held item's original slot.
          this._OwnerInventory.ItemSlotManager.cancelItemMove();
          if (this._SelectedMoveItem != null)
          {
            this.forceMoveCursorAnyItemSlot(this._SelectedMoveItem.ItemBehavior.SlotNo);
          }
          this.setMoveItemIcons();
          isEnd = true;
          MenuSound.triggerSystem(1069104137u);
          this._Step.changeStep(InventoryMenu.StepType.ItemSlot);
        }
      }
      if (isEnd)
      {
        this.setSelectedMoveItem(null);
      }
    }
    private void exitStepItemMove(InventoryMenu.StepType nextStep)
    {
      // Leaving the move step always closes the combine result panel with a fade.
      this._CombineResult.close(true);
    }
    private void itemMoveStep_MoveProcess(InventoryMenu.CursorParam oldCursor, InventoryMenu.CursorParam newCursor)
    {
      switch (newCursor.Type)
      {
        case InventoryMenu.CursorParam.TypeDef.ItemSlot:
          {
            bool isEnableMove = !this.isCombining() && this._IsEnableItemMove.getFlag();
            this.setCursorPosSlot(this._CursorParam.Index, true);
            // The move is previewed at the cursor. When moving is disabled, for example while
            // combining, the preview is forced to count as blocked, and the icon is shown as
            // invalid.
            this._ItemMoveResult = this._OwnerInventory.ItemSlotManager.updateItemMove(this._CursorParam.Index, !isEnableMove);
            // The held icon's blocked look matches the preview result.
            this._SelectedMoveItem.MenuParam.ItemIcon.setIsDisableMove(!this._ItemMoveResult);
            this.setMoveItemIcons();
            break;
          }
        default:
          // If the cursor is outside the grid, the preview is reset and the held icon follows the
          // cursor, centred by its slot size.
          this._OwnerInventory.ItemSlotManager.resetItemMove();
          this.setMoveItemIcons();
          this.setCursorPos(newCursor, true);
          {
            via.vec2 itemIconCenterOffset = this.getItemIconCenterOffset(this._SelectedMoveItem.ItemData.getSlotNum());
            this._SelectedMoveItem.MenuParam.ItemIcon.setEquipIcon(InventoryManager.QuickEquipSlotNo.None);
            this._SelectedMoveItem.MenuParam.ItemIcon.setPos(this._Cursor.TargetPos + itemIconCenterOffset, true);
            this._SelectedMoveItem.MenuParam.ItemIcon.setIsDisableMove(false);
            this._SelectedMoveItem.MenuParam.ItemIcon.setRotation(false, true);
          }
          break;
      }
    }
    private bool decideItemMoveSlot()
    {
      // A drop is accepted only when the last preview at this cursor position was valid.
      if (!this._ItemMoveResult)
      {
        return false;
      }
      // The slot manager commits the previewed layout. The icons are then rebuilt from the new
      // slot list before the grid step starts again.
      this._OwnerInventory.ItemSlotManager.decideItemMove();
      this.setSelectedMoveItem(null);
      this.setupItemParam();
      this._Step.changeStep(InventoryMenu.StepType.ItemSlot);
      return true;
    }
    /// <summary>
    /// Opens a one-button message cutin and keeps its handle in _CutinHandle, which closeProc
    /// closes if the menu shuts first.
    /// </summary>
    private void changeStepCantStoreItembox(InventoryMenu.StepType beforeStep)
    {
      this._CutinHandle = SingletonBehavior<MenuManager>.Instance.openCutinTextClose(via.gui.MsgID.Cutin_Cannnot_Deposit, true, true, CutinMenu.Category.Normal, this.getCutinVrTrackParamIndex(), true, cutin.CutinProc1Button.StateType.Normal);
    }
    private void updateStepCantStoreItembox()
    {
      // The step waits until the cutin has fully closed.
      if (this._CutinHandle == null || !this._CutinHandle.MenuHandle.isClosed())
      {
        return;
      }
      this._CutinHandle = null;
      this._Step.changeStep(InventoryMenu.StepType.ItemSlot);
    }
    private void changeStepOpenSupplyBoxConfirm(InventoryMenu.StepType beforeStep)
    {
    }
    /// <summary>
    /// The whole step runs in its first update, because the entry handler is empty and the step has
    /// no prompt of its own. The supply box data is found by the opened item's data ID.
    /// </summary>
    private void updateStepOpenSupplyBoxConfirm()
    {
      if (this._OwnerInventory == null)
      {
        this._Step.changeStep(InventoryMenu.StepType.ItemSlot);
        return;
      }
      // Every early exit returns to ItemSlot without taking anything from the inventory.
      SupplyBoxData.Data data = SingletonBehavior<ItemManager>.Instance.SupplyBoxData.getData(this._OpenSupplyBoxItemParam.ItemData.ItemDataID);
      if (data == null)
      {
        via.debug.errorLine("使用しようとしているサプライボックスのSupplyBoxDataが見つかりません。 : " + this._OpenSupplyBoxItemParam.ItemData.ItemDataID);
        this._Step.changeStep(InventoryMenu.StepType.ItemSlot);
        return;
      }
      via.userdata.Variable storeItemUsedFlag = this.getStoreItemUsedFlag(data.ItemDataID);
      if (storeItemUsedFlag == null)
      {
        via.debug.errorLine("使用しようとしているサプライボックスの使用済みフラグが見つかりません。 : " + data.ItemDataID);
        this._Step.changeStep(InventoryMenu.StepType.ItemSlot);
        return;
      }
      if (storeItemUsedFlag.Bool)
      {
        via.debug.errorLine("使用しようとしているサプライボックスがすでに使用済み扱いになっています。 : " + data.ItemDataID);
      }
      // The order matters: the box is consumed first, then its used-item replacement and its
      // listed contents are added, and only then is the used flag set. If the flag is already set,
      // an error is logged but the box is still opened.
      this._OwnerInventory.reduceItem(data.ItemDataID, 1, false);
      // UsedItemDataID is added as one unit, then each AddItems entry with its AddNum count, each
      // through a temporary instance in addSupplyBoxItem.
      this.addSupplyBoxItem(data.UsedItemDataID, 1);
      foreach (SupplyBoxData.AddItemData current in data.AddItems)
      {
        this.addSupplyBoxItem(current.ItemDataID, current.AddNum);
      }
      storeItemUsedFlag.Bool = true;
      this.setupItemParam();
      this._Step.changeStep(InventoryMenu.StepType.ItemSlot);
    }
    private void exitStepOpenSupplyBoxConfirm(InventoryMenu.StepType nextStep)
    {
      this._OpenSupplyBoxItemParam = null;
    }
    private void addSupplyBoxItem(string itemDataID, int num)
    {
      via.GameObject gameObject = this.createItemInstance(itemDataID, num, null);
      if (gameObject == null)
      {
        return;
      }
      Item component = gameObject.getComponent<Item>();
      if (component == null)
      {
        return;
      }
      via.GameObject addedGameObj = null;
      List<via.GameObject> addedGameObjs = null;
      this._OwnerInventory.addItem(component, out addedGameObj, false, out addedGameObjs);
      // addItem fills the inventory from this temporary instance. The instance itself is always
      // destroyed, whether or not the items fit.
      via.GameObject.destroy(gameObject);
    }
    private via.userdata.Variable getStoreItemUsedFlag(string itemID)
    {
      via.userdata.UserVariables userVariables = via.userdata.GlobalUserData.VariablesHub.findUserVariables("StoreItemUsed_Flag");
      if (userVariables == null)
      {
        return null;
      }
      // The used flag is looked up by name as the item ID followed by "_Used", inside the
      // StoreItemUsed_Flag variable set.
      via.userdata.Variable variable = userVariables.findVariable(itemID + "_Used");
      if (variable == null)
      {
        return null;
      }
      return variable;
    }
    /// <summary>
    /// Opens the item-use failure cutin and keeps it in a handle of its own, separate from
    /// _CutinHandle.
    /// </summary>
    private void changeStepOpenSupplyBoxFailed(InventoryMenu.StepType beforeStep)
    {
      this._OpenSupplyBoxFailedCutin = SingletonBehavior<MenuManager>.Instance.openCutinTextClose(via.gui.MsgID.Cutin_Item_Use_Failed, true, true, CutinMenu.Category.Normal, this.getCutinVrTrackParamIndex(), true, cutin.CutinProc1Button.StateType.Normal);
    }
    /// <summary>
    /// Waits until the cutin has closed, then clears the selection and returns to the grid.
    /// </summary>
    private void updateStepOpenSupplyBoxFailed()
    {
      if (this._OpenSupplyBoxFailedCutin == null)
      {
        return;
      }
      if (!this._OpenSupplyBoxFailedCutin.MenuHandle.isClosed())
      {
        return;
      }
      this.setSelectedMoveItem(null);
      this._OpenSupplyBoxFailedCutin = null;
      this._Step.changeStep(InventoryMenu.StepType.ItemSlot);
    }
    private void changeStepClose(InventoryMenu.StepType beforeStep)
    {
      // When closing from the box, the box is deactivated with its second flag set.
      if (this.Mode == InventoryMenu.ModeType.ItemBoxMode)
      {
        this._ItemBox.setActive(false, true);
        this._ItemBox.updateList();
      }
    }
    /// <summary>
    /// Entered from the context menu after decideMenuCombine has set the first item, and again
    /// after an ordinary failure. It clears the selection, returns the cursor to ItemSlotLastIndex,
    /// re-places the icons, dims the ones that cannot combine with the first item, and refocuses.
    /// </summary>
    private void changeStepCombineSelect2ndItem(InventoryMenu.StepType beforeStep)
    {
      this.setSelectedMoveItem(null);
      this.forceMoveCursorItemSlot();
      this.setMoveItemIcons();
      this.setDisableIconImpossibleCombine();
      this.setFocusItem(this._CursorParam.Index);
      this.CombineSelect2ndItem_UpdateGuide();
    }
    /// <summary>
    /// Movement refreshes the result preview. Unlike the grid step, Decide and Cancel are still
    /// checked in a frame that also moved the cursor.
    /// </summary>
    private void updateStepCombineSelect2ndItem()
    {
      InventoryMenu.CursorParam.ModeDef mode = InventoryMenu.CursorParam.ModeDef.ItemSlotOnly;
      if (this.moveCursorItemSlot(this._CursorParam, mode, ref this._CursorParam))
      {
        this.callMoveCursorSE(this._CursorParam);
        this.setCursorPosSlot(this._CursorParam.Index, true);
        this.setFocusItem(this._CursorParam.Index);
        this.CombineSelect2ndItem_updateCombineResultInfo();
      }
      if (SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(Command.UICommandID.Decide, true))
      {
        this.CombineSelect2ndItem_DecideProcess();
      }
      else
      {
        if (SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(Command.UICommandID.Cancel, true))
        {
          this.CombineSelect2ndItem_CancelProcess();
        }
      }
      this.CombineSelect2ndItem_UpdateGuide();
    }
    private void exitStepCombineSelect2ndItem(InventoryMenu.StepType nextStep)
    {
      // On close, combine mode is ended without a fade. Other exits end it through their own
      // paths.
      if (nextStep == InventoryMenu.StepType.Close)
      {
        this.endCombineMode(false);
      }
    }
    private void CombineSelect2ndItem_UpdateGuide()
    {
      GuideIcon.SettingData data = new GuideIcon.SettingData("guide21", via.gui.MsgID.Menu_Inventory_ItemCombine_Desc);
      this.startGuideIcon(data, "");
    }
    private void CombineSelect2ndItem_updateCombineResultInfo()
    {
      this._CombineResult.close(true);
      ItemCombineData.Data combineData = this._Combiner.getCombineData(this._Combiner.getCombineItem(ItemCombiner.Index.First), this.getCursorItem(this._CursorParam));
      // The result panel is reopened only when the pair forms a known recipe. The first material
      // is always listed first.
      if (combineData != null)
      {
        ItemSlotData.ItemParam firstItem = this._Combiner.getCombineItem(ItemCombiner.Index.First);
        this.openCombineResultInfo(combineData, firstItem.ItemData.ItemDataID);
      }
    }
    private void CombineSelect2ndItem_DecideProcess()
    {
      // Before the second item is fixed, the pair is checked. Pressing Decide on an invalid pair
      // plays only the invalid sound and stays in this step.
      if (!this._Combiner.canConbine(this._Combiner.getCombineItem(ItemCombiner.Index.First), this.getCursorItem(this._CursorParam)))
      {
        MenuSound.triggerSystem(InventoryMenu.SE_INVALID);
        return;
      }
      // The second item is stored before getCombineData and getResult read the pair, so both
      // reflect this choice.
      this._Combiner.setCombineItem(ItemCombiner.Index.Second, this.getCursorItem(this._CursorParam));
      ItemCombineData.Data combineData = this._Combiner.getCombineData();
      // canItemSlotCombine asks the slot manager whether both sources can be taken and the result
      // placed, using the recipe's counts.
      bool canCombine = this.canItemSlotCombine(combineData);
      this._IsSerumCombineFailedFlag = false;
      // A FailSerum result overrides a recipe that would otherwise fit. It uses its own failure
      // message and returns to ItemSlot instead of selecting a second item again.
      if (this._Combiner.getResult() == ItemCombiner.Result.FailSerum)
      {
        canCombine = false;
        this._IsSerumCombineFailedFlag = true;
      }
      if (canCombine)
      {
        this._Step.changeStep(InventoryMenu.StepType.CombineConfirm);
        return;
      }
      MenuSound.triggerSystem(1886129940u);
      this._Step.changeStep(InventoryMenu.StepType.CombineFailed);
    }
    /// <summary>
    /// Cancel ends combine mode with a fade, which re-enables the icons and closes the preview, and
    /// returns to the grid.
    /// </summary>
    private void CombineSelect2ndItem_CancelProcess()
    {
      MenuSound.triggerSystem(976567223u);
      this.endCombineMode(true);
      this._Step.changeStep(InventoryMenu.StepType.ItemSlot);
    }
    /// <summary>
    /// Arms the 0.5 s delay before the failure cutin. updateStepCombineFailed counts it down.
    /// </summary>
    private void changeStepCombineFailed(InventoryMenu.StepType beforeStep)
    {
      this._CountDownTimer.start(0.5f);
    }
    private void updateStepCombineFailed()
    {
      // The failure cutin opens 0.5 s after entering this step. The timer only counts down while
      // it is still running.
      if (!this._CountDownTimer.isEnd())
      {
        this._CountDownTimer.update();
        if (this._CountDownTimer.isEnd())
        {
          Guid messageId = via.gui.MsgID.Menu_Inventory_ImpossibleCombine;
          if (this._IsSerumCombineFailedFlag)
          {
            messageId = this._SerumCombineFaildeMsgId;
          }
          this._CutinHandle = SingletonBehavior<MenuManager>.Instance.openCutinTextClose(messageId, true, true, CutinMenu.Category.Normal, this.getCutinVrTrackParamIndex(), true, cutin.CutinProc1Button.StateType.Normal);
        }
      }
      if (this._CutinHandle != null && this._CutinHandle.MenuHandle.isClosed())
      {
        if (this._IsSerumCombineFailedFlag)
        {
          this._Step.changeStep(InventoryMenu.StepType.ItemSlot);
          return;
        }
        // After an ordinary failure, the cursor goes back onto the rejected second item and
        // another choice is offered.
        ItemSlotData.ItemParam secondItem = this._Combiner.getCombineItem(ItemCombiner.Index.Second);
        this.forceMoveCursorAnyItemSlot(secondItem.ItemBehavior.SlotNo);
        this._Step.changeStep(InventoryMenu.StepType.CombineSelect2ndItem);
      }
    }
    private void exitStepCombineFailed(InventoryMenu.StepType nextStep)
    {
      // Combine mode stays active only when the next step is selecting a second item again.
      if (nextStep != InventoryMenu.StepType.CombineSelect2ndItem)
      {
        this.endCombineMode(true);
      }
      this._CutinHandle = null;
    }
    private void changeStepCombineConfirm(InventoryMenu.StepType beforeStep)
    {
    }
    /// <summary>
    /// There is no prompt. The combine runs on the first update, the icons are rebuilt, and the
    /// cursor lands on the slot the result went to, or 0 if none. The exit handler then ends
    /// combine mode.
    /// </summary>
    private void updateStepCombineConfirm()
    {
      MenuSound.triggerSystem(2244169680u);
      int resultSlotNo = this.executeCombine(this._Combiner.getCombineData());
      this.setupItemParam();
      this.forceMoveCursorAnyItemSlot(resultSlotNo);
      this._Step.changeStep(InventoryMenu.StepType.ItemSlot);
    }
    private void exitStepCombineConfirm(InventoryMenu.StepType nextStep)
    {
      this.endCombineMode(true);
    }
    private void changeStepDictionaryCombine(InventoryMenu.StepType beforeStep)
    {
      // Combine mode is on for the whole recipe tab, which also keeps the quick slot panel hidden.
      this._Combiner.start();
      // The dictionary grid reuses the item-slot cursor positions, so recipe index n is drawn at
      // the position of inventory slot n.
      this.setCursorPosSlot(this._DictionaryCombineController.CursorIndex, false);
      this.setDictionaryCombineFlag(true);
      this.DictionaryCombine_UpdateGuide();
    }
    /// <summary>
    /// Handles one input per frame: movement, Decide, Cancel (which closes the menu), then a tab
    /// switch back to the item grid.
    /// </summary>
    private void updateStepDictionaryCombine()
    {
      if (this.DictionaryCombine_MoveCursor())
      {
        this.DictionaryCombine_CallCursorSE();
      }
      else
      {
        if (SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(Command.UICommandID.Decide, true))
        {
          this.DictionaryCombine_DecideProcess();
        }
        else
        {
          if (SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(Command.UICommandID.Cancel, true))
          {
            this.cancelCloseRequest();
          }
          else
          {
            if (SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(Command.UICommandID.TabPrev, true) || SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(Command.UICommandID.TabNext, true))
            {
              this.changeTab(InventoryMenu.TabIndex.Item);
              MenuSound.triggerSystem(3056384916u);
              this._Step.changeStep(InventoryMenu.StepType.ItemSlot);
            }
          }
        }
      }
      this.DictionaryCombine_UpdateGuide();
    }
    /// <summary>
    /// Leaving the recipe tab clears the craft flag and ends combine mode. The execute and failed
    /// steps start the combiner again on their own.
    /// </summary>
    private void exitStepDictionaryCombine(InventoryMenu.StepType nextStep)
    {
      this.setDictionaryCombineFlag(false);
      this._Combiner.end();
    }
    private void DictionaryCombine_UpdateGuide()
    {
      GuideIcon.SettingData data = new GuideIcon.SettingData("guide21", via.gui.MsgID.Menu_Inventory_ItemCombine_Desc);
      this.startGuideIcon(data, "");
    }
    private bool DictionaryCombine_MoveCursor()
    {
      int oldIndex = this._DictionaryCombineController.CursorIndex;
      // The recipe grid is CulumnNum columns wide and RowNum rows tall, and the index is laid out
      // row by row. For example, index 6 is row 1, column 2. The cursor is clamped at the edges
      // rather than wrapping.
      int row = oldIndex / InventoryMenu.DictionaryCombineController.CulumnNum;
      int column = oldIndex % InventoryMenu.DictionaryCombineController.CulumnNum;
      if (SingletonBehavior<MenuManager>.Instance.Command.isRepeat(Command.UICommandID.Up, true))
      {
        row = Math.Max(row - 1, 0);
      }
      else
      {
        if (SingletonBehavior<MenuManager>.Instance.Command.isRepeat(Command.UICommandID.Down, true))
        {
          row = Math.Min(row + 1, InventoryMenu.DictionaryCombineController.RowNum - 1);
        }
      }
      if (SingletonBehavior<MenuManager>.Instance.Command.isRepeat(Command.UICommandID.Left, true))
      {
        column = Math.Max(column - 1, 0);
      }
      else
      {
        if (SingletonBehavior<MenuManager>.Instance.Command.isRepeat(Command.UICommandID.Right, true))
        {
          column = Math.Min(column + 1, InventoryMenu.DictionaryCombineController.CulumnNum - 1);
        }
      }
      // The grid has 8 cells, but getCombineData returns null for cells past the end of the recipe
      // list. Such cells then show nothing in the info panel.
      int newIndex = row * InventoryMenu.DictionaryCombineController.CulumnNum + column;
      this._DictionaryCombineController.setCursorIndex(newIndex);
      this.setCursorPosSlot(newIndex, true);
      // The return value is true only when the cell actually changed, so pushing against an edge
      // plays no sound.
      return newIndex != oldIndex;
    }
    /// <summary>
    /// An extra sound plays when the recipe of the new cell is unlocked and its items are held. The
    /// general move sound follows in every case.
    /// </summary>
    private void DictionaryCombine_CallCursorSE()
    {
      ItemCombineData.Data combineData = this.DictionaryCombine_getCombineData();
      if (this.DictionaryCombine_canDecideCombine(combineData))
      {
        MenuSound.triggerSystem(896488243u);
      }
      MenuSound.triggerSystem(4184228549u);
    }
    private void DictionaryCombine_DecideProcess()
    {
      ItemCombineData.Data combineData = this.DictionaryCombine_getCombineData();
      if (!this.DictionaryCombine_canDecideCombine(combineData))
      {
        MenuSound.triggerSystem(InventoryMenu.SE_INVALID);
        return;
      }
      // Having the items is checked in DictionaryCombine_canDecideCombine. This check is about
      // whether the result fits in the slots.
      if (this.canItemSlotCombine(combineData))
      {
        this._Step.changeStep(InventoryMenu.StepType.DictionaryCombineExecute);
        return;
      }
      MenuSound.triggerSystem(1886129940u);
      this._Step.changeStep(InventoryMenu.StepType.DictionaryCombineFailed);
    }
    /// <summary>
    /// The checks come in this order: a recipe exists, the owner can combine at all, the recipe
    /// data is enabled, the unlock variable exists, and the recipe's bit is set.
    /// </summary>
    private bool DictionaryCombine_UnlockedCombine(ItemCombineData.Data combineData)
    {
      if (combineData == null)
      {
        return false;
      }
      if (!this._OwnerInventory.isEnableCombine())
      {
        return false;
      }
      if (!SingletonBehavior<ItemManager>.Instance.ItemCombineData.isEnableData(combineData))
      {
        return false;
      }
      via.userdata.Variable unlockedVariable = via.userdata.GlobalUserData.VariablesHub.findVariable("UnlockedDictionaryCombine");
      if (unlockedVariable == null)
      {
        return false;
      }
      // indexOf finds the recipe by its result item ID, while setup and
      // checkUnlockDictionaryCombine go by list position. Both must give the same position for the
      // bit to match.
      int index = SingletonBehavior<ItemManager>.Instance.DictionaryCombineData.indexOf(combineData.ResultItemID);
      // The unlock state is a bit mask held in one 32-bit user variable. Bit i belongs to the
      // recipe at position i of the dictionary combine list. For example, a recipe at index 3 is
      // unlocked when bit 1 << 3 = 8 is set.
      return ((int)unlockedVariable.U32 & (1 << index)) != 0;
    }
    /// <summary>
    /// isHaveItemInInventory checks the recipe's needs against the inventory. The grid icons only
    /// check that at least one of each source is held.
    /// </summary>
    private bool DictionaryCombine_canDecideCombine(ItemCombineData.Data combineData)
    {
      if (!this.DictionaryCombine_UnlockedCombine(combineData))
      {
        return false;
      }
      if (!SingletonBehavior<ItemManager>.Instance.ItemCombineData.isHaveItemInInventory(this._OwnerInventory, combineData))
      {
        return false;
      }
      return true;
    }
    private bool DictionaryCombine_HasItem(string itemID)
    {
      return this._OwnerInventory.hasItem(itemID, false);
    }
    /// <summary>
    /// Total stacked count of an item ID across the inventory. It drives the recipe icon counts and
    /// the enabled states.
    /// </summary>
    private int DictionaryCombine_GetItemCount(string itemID)
    {
      return this._OwnerInventory.getTotalStackNum(itemID, false);
    }
    private ItemCombineData.Data DictionaryCombine_getCombineData()
    {
      return this._DictionaryCombineController.getCombineData(this._DictionaryCombineController.CursorIndex);
    }
    private ItemCombineData.Data DictionaryCombine_getCombineData(int index)
    {
      return this._DictionaryCombineController.getCombineData(index);
    }
    private void changeStepDictionaryCombineExecute(InventoryMenu.StepType beforeStep)
    {
      // The combiner is started so that isCombining holds for the whole execute step. The matching
      // exit step ends it.
      this._Combiner.start();
    }
    private void updateStepDictionaryCombineExecute()
    {
      MenuSound.triggerSystem(2244169680u);
      // After combining, the grid counts are refreshed and the step returns to the recipe list.
      this.executeCombine(this.DictionaryCombine_getCombineData());
      this._DictionaryCombineController.update();
      this._Step.changeStep(InventoryMenu.StepType.DictionaryCombine);
    }
    private void exitStepDictionaryCombineExecute(InventoryMenu.StepType nextStep)
    {
      this._Combiner.end();
    }
    /// <summary>
    /// Starts the combiner again, so the combining state holds during the cutin, and arms the 0.5 s
    /// delay.
    /// </summary>
    private void changeStepDictionaryCombineFailed(InventoryMenu.StepType beforeStep)
    {
      this._Combiner.start();
      this._CountDownTimer.start(0.5f);
    }
    /// <summary>
    /// The same delayed cutin as CombineFailed, but with the ordinary failure message only, and
    /// afterwards the step returns to the recipe list.
    /// </summary>
    private void updateStepDictionaryCombineFailed()
    {
      if (!this._CountDownTimer.isEnd())
      {
        this._CountDownTimer.update();
        if (this._CountDownTimer.isEnd())
        {
          this._CutinHandle = SingletonBehavior<MenuManager>.Instance.openCutinTextClose(via.gui.MsgID.Menu_Inventory_ImpossibleCombine, true, true, CutinMenu.Category.Normal, this.getCutinVrTrackParamIndex(), true, cutin.CutinProc1Button.StateType.Normal);
        }
      }
      if (this._CutinHandle != null && this._CutinHandle.MenuHandle.isClosed())
      {
        this._Step.changeStep(InventoryMenu.StepType.DictionaryCombine);
      }
    }
    private void exitStepDictionaryCombineFailed(InventoryMenu.StepType nextStep)
    {
      this._Combiner.end();
      this._CutinHandle = null;
    }
    /// <summary>
    /// Runs on each open from openProc. It sets bits for recipes whose sources have both been
    /// obtained, before the craft tab is enabled.
    /// </summary>
    private void checkUnlockDictionaryCombine()
    {
      via.userdata.Variable unlockedVariable = via.userdata.GlobalUserData.VariablesHub.findVariable("UnlockedDictionaryCombine");
      if (unlockedVariable == null)
      {
        return;
      }
      List<DictionaryCombineData.Data> datas = SingletonBehavior<ItemManager>.Instance.DictionaryCombineData.Datas;
      for (int i = 0; i < datas.Count; i++)
      {
        // Only recipes whose bit is still clear are checked, so a recipe that has been unlocked
        // stays unlocked. A recipe unlocks once the player has obtained both source items at some
        // point, even if neither is held now. With a 32-bit mask, only the first 32 list entries
        // can have their own bit.
        uint bit = 1u << i;
        if ((unlockedVariable.U32 & bit) == 0u)
        {
          DictionaryCombineData.Data data = datas[i];
          // The recipe is looked up by the dictionary entry's item ID, as in setup.
          ItemCombineData.Data combineData = SingletonBehavior<ItemManager>.Instance.ItemCombineData.getData(data.ItemDataID);
          this._OwnerInventory.getItemGotFlag(combineData.SrcItemID1);
          if (this._OwnerInventory.getItemGotFlag(combineData.SrcItemID1) && this._OwnerInventory.getItemGotFlag(combineData.SrcItemID2))
          {
            // This writes into the global user variable, so the unlock persists beyond this menu.
            unlockedVariable.U32 |= bit;
          }
        }
      }
    }
    private bool canSelectDictionaryCombine()
    {
      if (this._Mode != InventoryMenu.ModeType.Normal)
      {
        return false;
      }
      // While the scene transition behaviour is active, the craft tab is disabled.
      if (AAASceneTransitionController.EnableBehavior)
      {
        return false;
      }
      via.userdata.Variable unlockedVariable = via.userdata.GlobalUserData.VariablesHub.findVariable("UnlockedDictionaryCombine");
      if (unlockedVariable == null)
      {
        return false;
      }
      // The craft tab is offered only in Normal mode, outside the scene-transition behaviour, and
      // only when at least one recipe bit is set.
      return unlockedVariable.U32 != 0u;
    }
    private void setDictionaryCombineFlag(bool flag)
    {
      // The craft tab state is mirrored into a global user variable while the recipe grid is
      // active.
      via.userdata.Variable tabVariable = via.userdata.GlobalUserData.VariablesHub.findVariable("InventoryTabCraft");
      if (tabVariable != null)
      {
        tabVariable.Bool = flag;
      }
    }
    private bool isCombining()
    {
      return this._Combiner.isCombining();
    }
    /// <summary>
    /// The tutorial highlight is cleared first, even when the combine is then refused.
    /// </summary>
    private bool decideMenuCombine()
    {
      SingletonBehavior<UITutorialManager>.Instance.endHighlightInventoryCombineIcon();
      if (!this.isCombinableItem(this._SelectedMoveItem))
      {
        return false;
      }
      // Combine mode starts only if the item is a source in at least one recipe. Otherwise nothing
      // changes.
      List<ItemCombineData.Data> combineDatas = SingletonBehavior<ItemManager>.Instance.ItemCombineData.getDataFromSrcItemID(this._SelectedMoveItem.ItemData.ItemDataID);
      if (combineDatas.Count > 0)
      {
        this._OwnerInventory.ItemSlotManager.cancelItemMove();
        this.setMoveItemIcons();
        this._Combiner.start();
        this._Combiner.setCombineItem(ItemCombiner.Index.First, this._SelectedMoveItem);
        this.setSelectedMoveItem(null);
        this.setDisableIconImpossibleCombine();
        return true;
      }
      return false;
    }
    private int executeCombine(ItemCombineData.Data combineData)
    {
      if (combineData == null)
      {
        // A slot of 0 is returned when there is nothing to combine or no owner. The cursor then
        // falls back to the first slot.
        return 0;
      }
      if (this._OwnerInventory == null)
      {
        return 0;
      }
      int resultSlotNo = 0;
      // Both sources are removed before the result is created, so the result can take slots the
      // sources freed. canItemSlotCombine checks beforehand that this fits.
      this._OwnerInventory.reduceItem(combineData.SrcItemID1, combineData.SrcItemNum1, false);
      this._OwnerInventory.reduceItem(combineData.SrcItemID2, combineData.SrcItemNum2, false);
      if (SingletonBehavior<Telemetry>.Instance != null)
      {
        // Each formulated result is counted in telemetry when that service exists, before the
        // result item is created.
        SingletonBehavior<Telemetry>.Instance.addCountFormulatedItem(combineData.ResultItemID);
      }
      via.GameObject resultGameObj = this.createItemInstance(combineData.ResultItemID, combineData.ResultItemNum, null);
      if (resultGameObj != null)
      {
        Item resultItem = resultGameObj.getComponent<Item>();
        via.GameObject addedGameObj = null;
        List<via.GameObject> addedGameObjs = null;
        if (resultItem != null)
        {
          this._OwnerInventory.addItem(resultItem, out addedGameObj, false, out addedGameObjs);
        }
        if (addedGameObj != null)
        {
          Item addedItem = addedGameObj.getComponent<Item>();
          if (addedItem != null)
          {
            resultSlotNo = addedItem.SlotNo;
          }
        }
        else if (addedGameObjs != null && addedGameObjs.Count > 0)
        {
          Item addedItem = addedGameObjs[0].getComponent<Item>();
          if (addedItem != null)
          {
            resultSlotNo = addedItem.SlotNo;
          }
        }
        // The temporary result instance is destroyed after the add. The result slot comes from the
        // object that was actually placed: a single object first, otherwise the first of several.
        via.GameObject.destroy(resultGameObj);
      }
      return resultSlotNo;
    }
    /// <summary>
    /// The combine flag must allow combining, and the item must be a source in at least one recipe.
    /// decideMenuCombine repeats the recipe lookup before it starts combine mode.
    /// </summary>
    private bool isCombinableItem(ItemSlotData.ItemParam itemParam)
    {
      if (itemParam == null)
      {
        return false;
      }
      if (!this._IsEnableCombine.getFlag())
      {
        return false;
      }
      List<ItemCombineData.Data> combineDatas = SingletonBehavior<ItemManager>.Instance.ItemCombineData.getDataFromSrcItemID(itemParam.ItemData.ItemDataID);
      if (combineDatas.Count == 0)
      {
        return false;
      }
      return true;
    }
    /// <summary>
    /// A null recipe is refused. Otherwise the slot manager decides from both source IDs and counts
    /// whether the combine fits.
    /// </summary>
    private bool canItemSlotCombine(ItemCombineData.Data combineData)
    {
      if (combineData == null)
      {
        return false;
      }
      return this._ItemSlotManager.isCanItemCombine(combineData.SrcItemID1, combineData.SrcItemNum1, combineData.SrcItemID2, combineData.SrcItemNum2);
    }
    /// <summary>
    /// Undoes combine mode: all icons are enabled again, the combiner ends, the preview closes with
    /// or without a fade, and the icons are re-placed.
    /// </summary>
    private void endCombineMode(bool fade = true)
    {
      this.resetDisableIconImpossibleCombine();
      this._Combiner.end();
      this._CombineResult.close(fade);
      this.setMoveItemIcons();
    }
    private void setDisableIconImpossibleCombine()
    {
      ItemCombineData itemCombineData = SingletonBehavior<ItemManager>.Instance.ItemCombineData;
      ItemSlotData.ItemParam firstItem = this._Combiner.getCombineItem(ItemCombiner.Index.First);
      foreach (InventoryItemIcon current in this._ItemIcons)
      {
        ItemSlotData.ItemParam parentItemParam = current.ParentItemParam;
        if (parentItemParam != null)
        {
          bool isEnable;
          // The first item stays enabled. Every other icon is enabled only if it combines with the
          // first item.
          if ((object)firstItem == (object)parentItemParam)
          {
            isEnable = true;
          }
          else
          {
            // This dereferences the first item, so it must already be set. decideMenuCombine sets
            // it before calling this.
            isEnable = itemCombineData.isCanCombine(null, firstItem.ItemData.ItemDataID, parentItemParam.ItemData.ItemDataID);
          }
          current.IsEnable = isEnable;
        }
      }
    }
    /// <summary>
    /// Enables every icon again after combine selection has dimmed some.
    /// </summary>
    private void resetDisableIconImpossibleCombine()
    {
      this._ItemIcons.ForEach(delegate (InventoryItemIcon e)
      {
        e.IsEnable = true;
      });
    }
    private void openCombineResultInfo(ItemCombineData.Data combineData, string matItem1Id)
    {
      if (combineData == null)
      {
        return;
      }
      // The materials are ordered so that the item picked first is listed first, whichever recipe
      // field holds it.
      if (matItem1Id == combineData.SrcItemID1)
      {
        this._CombineResult.open(combineData.ResultItemID, combineData.ResultItemNum, combineData.SrcItemID1, combineData.SrcItemNum1, combineData.SrcItemID2, combineData.SrcItemNum2);
        return;
      }
      this._CombineResult.open(combineData.ResultItemID, combineData.ResultItemNum, combineData.SrcItemID2, combineData.SrcItemNum2, combineData.SrcItemID1, combineData.SrcItemNum1);
    }
    /// <summary>
    /// True while loading and during the search. isShowQuickSlot uses it to hide the quick slot
    /// panel.
    /// </summary>
    public bool isSearchNow()
    {
      return this._Step.getStep() == InventoryMenu.StepType.Search || this._Step.getStep() == InventoryMenu.StepType.SearchWait;
    }
    private void changeStepSearchWait(InventoryMenu.StepType beforeStep)
    {
      if (this._MainPanel.Element)
      {
        this._MainPanel.Element.PlayState = "FADE_OUT";
      }
      SingletonBehavior<MenuManager>.Instance.openProcessingIcon();
      SingletonBehavior<MenuManager>.Instance.closeObjective();
      // The panel fades out and the detail-search resource loads in the background. Cancel while
      // it loads unloads the resource and returns to the grid.
      this._OwnerInventory.SearchResource.loadResource(this._SearchTargetItem.ItemDataID);
    }
    private void updateStepSearchWait()
    {
      if (this._OwnerInventory.SearchResource.isLoadedResource())
      {
        InteractDetailSearch detailSearch = this.findInteractDetailSearch(this._SearchTargetItem);
        // If no detail search component is found after loading, the step falls back to the grid
        // without starting a search.
        if (detailSearch)
        {
          detailSearch.forceDetailSearch(this._OwnerObj);
          this._Step.changeStep(InventoryMenu.StepType.Search);
          return;
        }
        this._Step.changeStep(InventoryMenu.StepType.ItemSlot);
        return;
      }
      if (SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(Command.UICommandID.Cancel, true))
      {
        this._OwnerInventory.SearchResource.unloadResource();
        this._Step.changeStep(InventoryMenu.StepType.ItemSlot);
      }
    }
    private void exitStepSearchWait(InventoryMenu.StepType nextStep)
    {
      // The search is ended here only when it was aborted. Moving to Search keeps it running, and
      // on close the menu is being torn down anyway.
      if (nextStep != InventoryMenu.StepType.Search && nextStep != InventoryMenu.StepType.Close)
      {
        this.endSearch();
      }
      SingletonBehavior<MenuManager>.Instance.closeProcessingIcon();
    }
    private void changeStepSearch(InventoryMenu.StepType beforeStep)
    {
    }
    private void updateStepSearch()
    {
      // The search step ends when the interaction finishes, which is detected by polling.
      if (!InteractManager.IsNowInteract)
      {
        MenuSound.triggerSystem(976567223u);
        this._Step.changeStep(InventoryMenu.StepType.ItemSlot);
      }
    }
    /// <summary>
    /// The search resource is unloaded on every exit. endSearch restores the panel, cursor and
    /// objective, except when the menu is closing.
    /// </summary>
    private void exitStepSearch(InventoryMenu.StepType nextStep)
    {
      this._OwnerInventory.SearchResource.unloadResource();
      if (nextStep != InventoryMenu.StepType.Close)
      {
        this.endSearch();
      }
    }
    private bool decideMenuSearch()
    {
      // Search is offered only in Normal mode, outside combining, and only for items with a
      // detail-search resource.
      if (!this.canDetailSearch(this._SelectedMoveItem))
      {
        return false;
      }
      // The target item and its slot are kept so that SearchWait can load its resource and
      // endSearch can return the cursor to it.
      this._SearchTargetItem = this._SelectedMoveItem.ItemBehavior;
      this._SearchTargetItemSlotNo = this._SelectedMoveItem.ItemBehavior.SlotNo;
      this._OwnerInventory.ItemSlotManager.cancelItemMove();
      this.setMoveItemIcons();
      this.setSelectedMoveItem(null);
      MenuSound.triggerSystem(2970738875u);
      return true;
    }
    private bool canDetailSearch(ItemSlotData.ItemParam itemParam)
    {
      if (itemParam == null)
      {
        return false;
      }
      if (this._Mode != InventoryMenu.ModeType.Normal)
      {
        return false;
      }
      if (this.isCombining())
      {
        return false;
      }
      if (itemParam.ItemBehavior == null)
      {
        return false;
      }
      if (!this._OwnerInventory.SearchResource.isExistResource(itemParam.ItemBehavior.ItemDataID))
      {
        return false;
      }
      return true;
    }
    /// <summary>
    /// Looks at every InteractDetailSearch under the loaded search root and takes the one closest
    /// to the root. Null is returned when there is no owner, no root or no such component.
    /// </summary>
    private InteractDetailSearch findInteractDetailSearch(Item itemBehavior)
    {
      if (this._OwnerInventory == null)
      {
        return null;
      }
      if (this._OwnerInventory.SearchResource.DetailSearchRootGameObj == null)
      {
        return null;
      }
      InteractDetailSearch[] detailSearches = Util.getComponentsInChildren<InteractDetailSearch>(this._OwnerInventory.SearchResource.DetailSearchRootGameObj);
      if (detailSearches != null && detailSearches.Length > 0)
      {
        return this.getMostShallowDepthComponent<InteractDetailSearch>(detailSearches, this._OwnerInventory.SearchResource.DetailSearchRootGameObj);
      }
      return null;
    }
    private T getMostShallowDepthComponent<T>(T[] componentList, via.GameObject rootGameObj) where T : via.Component
    {
      // 100000 is only an upper bound. The component nearest to the root, with depth 0 being the
      // root itself, is chosen. Components not under the root report -1 and are skipped.
      int minDepth = 100000;
      // Example: components at depths 2, -1 and 1 yield the one at depth 1. If every depth is -1,
      // the default value is returned.
      T result = default(T);
      foreach (T current in componentList)
      {
        int depth = this.getGameObjParentDepth(rootGameObj, current.GameObject);
        if (depth != -1 && minDepth > depth)
        {
          minDepth = depth;
          result = current;
        }
      }
      return result;
    }
    /// <summary>
    /// Example: for a grandchild of the root, the loop returns 2 after two parent hops.
    /// </summary>
    private int getGameObjParentDepth(via.GameObject parentGameObj, via.GameObject checkGameObj)
    {
      via.GameObject gameObj = checkGameObj;
      int depth = 0;
      while (gameObj != null)
      {
        // Depth counts parent hops from the checked object up to the root.
        if (gameObj == parentGameObj)
        {
          return depth;
        }
        depth++;
        gameObj = gameObj.Transform.Parent.GameObject;
      }
      return -1;
    }
    private void endSearch()
    {
      if (this._MainPanel.Element)
      {
        this._MainPanel.Element.PlayState = "FADE_IN";
      }
      // The cursor returns to the slot the searched item came from, and the quick slot and
      // objective panels are shown again.
      this.forceMoveCursorAnyItemSlot(this._SearchTargetItemSlotNo);
      this.updateQuickSlotCursor(this._CursorParam);
      SingletonBehavior<MenuManager>.Instance.openObjective(ObjectiveGUI.ModeDef.Inventory);
    }
    /// <summary>
    /// Opens a yes/no cutin for discarding. Its sound callback plays a sound for each choice, and
    /// the result is read once the cutin has closed.
    /// </summary>
    private void changeStepDiscardConfirm(InventoryMenu.StepType beforeStep)
    {
      this._DiscardConfirmCutin = SingletonBehavior<MenuManager>.Instance.openCutinYesNo(via.gui.MsgID.Menu_Inventory_DiscardItemConfirm, true, true, CutinMenu.Category.Normal, this.getCutinVrTrackParamIndex(), true, new cutin.CutinProc2Choice.DecideSoundActionHandler(this.discardConfirmDecideSoundAction));
    }
    private void discardConfirmDecideSoundAction(int selectedIndex)
    {
      // Choice 0 plays the discard sound. Every other choice plays the normal decision sound.
      if (selectedIndex == 0)
      {
        MenuSound.triggerSystem(3357928427u);
        return;
      }
      MenuSound.triggerSystem(MenuSound.MenuSoundTrigger.Decision);
    }
    private void updateStepDiscardConfirm()
    {
      if (this._DiscardConfirmCutin == null || !this._DiscardConfirmCutin.MenuHandle.isClosed())
      {
        return;
      }
      // The target is read before the selection is cleared, because setSelectedMoveItem(null)
      // drops the reference. Result 0 is the "discard" choice.
      Item discardTarget = (this._SelectedMoveItem != null && this._SelectedMoveItem.ItemBehavior != null) ? this._SelectedMoveItem.ItemBehavior : null;
      this.setSelectedMoveItem(null);
      if (this._DiscardConfirmCutin.Result == 0)
      {
        if (discardTarget != null)
        {
          this.discardItem(discardTarget);
        }
      }
      else
      {
        MenuSound.triggerSystem(896488243u);
      }
      this._Step.changeStep(InventoryMenu.StepType.ItemSlot);
    }
    /// <summary>
    /// Decides the discard state in the context menu. It requires the discard flag, no combine in
    /// progress, and an item that reports it can be discarded.
    /// </summary>
    private bool isDiscardable(ItemSlotData.ItemParam itemParam)
    {
      if (itemParam == null)
      {
        return false;
      }
      if (!this._IsEnableDiscard.getFlag())
      {
        return false;
      }
      if (this.isCombining())
      {
        return false;
      }
      Item item = itemParam.ItemBehavior;
      if (item == null)
      {
        return false;
      }
      if (!item.isCanDiscard())
      {
        return false;
      }
      return true;
    }
    /// <summary>
    /// Unlike isDiscardable, this does not check the item itself. discardItem checks isCanDiscard
    /// again before anything is removed.
    /// </summary>
    private bool decideMenuDustBox()
    {
      if (!this._IsEnableDiscard.getFlag())
      {
        return false;
      }
      if (this.isCombining())
      {
        return false;
      }
      return true;
    }
    private bool discardItem(Item item)
    {
      if (!item.isCanDiscard())
      {
        return false;
      }
      // Any move in progress is undone before the item is removed, so the icons and slots are
      // rebuilt from a consistent state.
      this._OwnerInventory.ItemSlotManager.cancelItemMove();
      this.setMoveItemIcons();
      item.lostItem(this._OwnerObj);
      this.setupItemParam();
      return true;
    }
    private bool tryOpenItemBoxCutin()
    {
      if (this._Mode != InventoryMenu.ModeType.ItemBoxMode)
      {
        return false;
      }
      CutinMenu.Category category = CutinMenu.Category.Normal;
      int vrTrackParamIndex = this.getCutinVrTrackParamIndex();
      // check is given the cutin category and VR tracking index. The OpenItemBoxCutin step then
      // advances the flow with update.
      this._StoreItemBoxController.check(category, vrTrackParamIndex);
      // True means a store flow is still running, so OpenWait hands over to the cutin step instead
      // of the grid.
      return !this._StoreItemBoxController.isFlowEnd();
    }
    private void changeStepOpenItemBoxCutin(InventoryMenu.StepType beforeStep)
    {
    }
    /// <summary>
    /// Advances the store flow each frame and returns to the grid once the flow has ended.
    /// </summary>
    private void updateStepOpenItemBoxCutin()
    {
      this._StoreItemBoxController.update();
      if (!this._StoreItemBoxController.isFlowEnd())
      {
        return;
      }
      this._Step.changeStep(InventoryMenu.StepType.ItemSlot);
    }
  }
}
