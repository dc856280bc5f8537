/*
 * Drives one quick-slot item icon. setup caches the child elements under a root panel and applies
 * the slot direction, icon, size and count; update then re-reads the same Item each call. setIcon
 * skips work while the item data ID is unchanged and sets the root to NONE, DEFAULT or DISABLE.
 * notifyActive switches between FOCUS and UNFOCUS only for active icons. updateNum shows the stack
 * count, where −1 from getItemStackNum means no count is shown.
 */
using via;
using via.gui;
using debug = via.debug;

namespace app
{
/// <summary>
/// setup must run before setIcon, update or notifyActive, because those use _RootControl and the
/// element caches that setup creates.
/// </summary>
internal class QuickSlotItemIcon
{
    //! ステート
    public enum State
    {
        Default = 0
    ,   Focus   = 1
    ,   UnFocus = 2
    ,   Disable = 3
    ,   Decide  = 4
    ,   None    = 5
    }

    GUIController _GUIContoller = null;
    Control _RootControl  = null;

    Item _ItemBehavior = null;
    Inventory _OwnerInventory = null;

    InventoryManager.QuickEquipSlotNo _SlotType;
    QuickEquipMenu.ModeType _Mode = QuickEquipMenu.ModeType.Normal;

    /// <summary>
    /// Cleared whenever there is no item, so the next valid item always refreshes its frame and
    /// size.
    /// </summary>
    string _NowItemDataId = "";
    /// <summary>
    /// Gates notifyActive: empty and disabled icons never take focus states.
    /// </summary>
    bool _IsActiveItemIcon = false;

    GUIElementCache<Panel> _ItemGlowSize = null;
    GUIElementCache<Panel> _ItemBgSize   = null;
    GUIElementCache<Panel> _EquipSize    = null;
    GUIElementCache<Panel> _StackSize    = null;

    GUIElementCache<Panel> _ItemIcon   = null;
    GUIElementCache<Panel> _StackRoot  = null;

    GUIElementCache<Panel>	_StackNumPanel  = null;
    GUIElementCache<Text>   _StackItemNum   = null;


    public void setup( QuickEquipMenu.ModeType mode, GUIController guiController, Panel rootControl, Item itemBheavior, Inventory ownerInventory, InventoryManager.QuickEquipSlotNo slotType )
    {
        _GUIContoller   = guiController;
        _RootControl    = rootControl;
        _Mode           = mode;
        _ItemBehavior   = itemBheavior;
        // Reset so that the setIcon call below always applies the frame and size for this setup.
        _NowItemDataId  = "";
        _OwnerInventory = ownerInventory;
        _SlotType       = slotType;

        // 部品	
        _ItemGlowSize = new GUIElementCache<Panel>("item_glow_size", _GUIContoller, _RootControl);
        _ItemBgSize   = new GUIElementCache<Panel>("item_bg_size", _GUIContoller, _RootControl);
        _EquipSize    = new GUIElementCache<Panel>("equip", _GUIContoller, _RootControl);
        _StackSize    = new GUIElementCache<Panel>("item_stack", _GUIContoller, _RootControl);
        _ItemIcon     = new GUIElementCache<Panel>("c_item", _GUIContoller, _RootControl);
        _StackRoot    = new GUIElementCache<Panel>("item_stack/stack", _GUIContoller, _RootControl);
        _StackNumPanel= new GUIElementCache<Panel>("item_stack/stack/num_item", _GUIContoller, _RootControl);
        _StackItemNum = new GUIElementCache<Text>("item_stack/stack/num_item/m_num", _GUIContoller, _RootControl);

        if (_ItemIcon.Element != null )
        {
            _ItemIcon.Element.Play = false;
        }
        if( _StackRoot.Element != null )
        {
            _StackRoot.Element.PlayState = "DEFAULT";
        }

        // Up and Down share ITEM_TB; any other slot value leaves the icon state unchanged.
        setIconControlPointState(_SlotType);
        setIcon( _ItemBehavior );
        updateNum();
    }

    // アイコンの変更依頼
    public void setIcon( Item item)
	{
        // A null item gives an empty ID, and an empty ID skips the item lookup, so both end in the
        // NONE branch.
        string itemDataId = (item != null) ? item.getItemDataId(true) : "";
        ItemData newItemData = ( itemDataId != "") ? ItemManager.Instance.findItemData(itemDataId) : null;

        // 変更するアイテムが無い場合は状態を戻す
        if (newItemData == null)
        {
            _RootControl.PlayState = "NONE";

            _IsActiveItemIcon = false;
            _NowItemDataId  = "";

            return;
        }

        // 変更がなかった場合は無視する
        if( itemDataId == _NowItemDataId )
        {
            return;
        }
        _NowItemDataId = itemDataId;

        // ここまで来たということはアイテムアイコンを更新する
        setItemIconFrameNo( newItemData.UISetting.IconFrameNo );
        setSize( newItemData.SlotSize );

        // In Normal mode (the quick slot menu opened in play) the icon is disabled when the item cannot be picked from the quick slot.
        // In every other mode it is always active.
        if (_Mode == QuickEquipMenu.ModeType.Normal )
        {
            _IsActiveItemIcon = item.isCanUSelectQuickSlot();
        }
        else
        {
            _IsActiveItemIcon = true;
        }

        _RootControl.PlayState = ( _IsActiveItemIcon ) ? "DEFAULT" : "DISABLE";
    }


	// 選択状態の通知
    public void notifyActive(bool isActive)
    {
        if (!_IsActiveItemIcon) return;

        if( isActive )
        {
            // 選択	
            if( _RootControl.PlayState == "FOCUS" || _RootControl.PlayState == "SELECT" )
            {
                return;
            }
            _RootControl.PlayState = "FOCUS";
        }
        else
        {
            // 選択解除
            if( _RootControl.PlayState == "DEFAULT" || _RootControl.PlayState == "UNFOCUS" )
            {
                return;
            }
            _RootControl.PlayState = "UNFOCUS";
        }
    }

    // 更新
    public void update()
    {
        // Always re-reads the Item given to setup; a different item needs a new setup.
        setIcon( _ItemBehavior );
        updateNum();
    }


    /// <summary>
	/// スロットタイプによってガイドのつなげ部分のステートを変更する
    /// </summary>
    void setIconControlPointState( InventoryManager.QuickEquipSlotNo slotType )
    {
        switch( slotType )
        {
            case InventoryManager.QuickEquipSlotNo.Up:
            case InventoryManager.QuickEquipSlotNo.Down:
                _ItemIcon.Element.PlayState = "ITEM_TB";
                break;
            case InventoryManager.QuickEquipSlotNo.Left:
                _ItemIcon.Element.PlayState = "ITEM_L";
                break;
            case InventoryManager.QuickEquipSlotNo.Right:
                _ItemIcon.Element.PlayState = "ITEM_R";
                break;
        }
    }



    /// <summary>
	/// アイテム数の表示／更新
    /// </summary>
    void	updateNum()
    {
		if( _ItemBehavior == null )
		{
			return;
		}

	    if( _StackItemNum.Element == null ) { return; }
    
        // −1 means no count is shown: the stack root stays in DEFAULT and the text is left
        // untouched.
        int num = getItemStackNum(_ItemBehavior);


        _StackRoot.Element.PlayState = ( num == -1 ) ? "DEFAULT" : "ITEM";

        if( num != -1 )
        {
            _StackItemNum.Element.Message = num.ToString();

			string state;
            // Guns only distinguish empty (MIN) from non-empty; they never show MAX.
            if (_ItemBehavior.IsGun)
            {
                state = ( num == 0 ) ? "MIN" : "DEFAULT";
            }
            else
            {
                int max_num = _ItemBehavior.getMaxStackNum();

                // The order matters: a maximum of 1 gives NONE before the MAX test. With a maximum
                // of 10, a count of 10 gives MAX, 0 gives MIN and 4 gives DEFAULT.
                if (max_num == 1)
                {
                    state = "NONE";
                }
                else if (num == max_num)
                {
                    state = "MAX";
                }
                else if (num == 0)
                {
                    state = "MIN";
                }
                else
                {
                    state = "DEFAULT";
                }
            }

            _StackNumPanel.Element.PlayState = state;
        }
	}

	int getItemStackNum( Item itemBehavior )
	{
		// Item補助クラスがnull
		if (itemBehavior == null )
        {
            return -1;
        }


		// A weapon's count is all of its bullet item in the owner inventory plus the rounds
		// loaded, e.g. 30 + 12 = 42. A weapon without a bullet ID shows no count.
		if (itemBehavior.ItemData.Category == Item.ItemCategoryType.Weapon )
		{
			// 武器はロードした銃弾数を加える
			string bulletItemID = itemBehavior.getBulletItemID();
			if (!string.IsNullOrEmpty(bulletItemID) )
			{
				return	_OwnerInventory.getTotalStackNum( bulletItemID, false ) + itemBehavior.getLoadNum();
			}
			return -1;
		} 

		// 最大所持数が1の場合は処理必要なし
		int maxNum = itemBehavior.getMaxStackNum();

		// Items that stack only to 1 show no count.
		if( maxNum == 1 ) { return -1; }

		return	itemBehavior.getStackNum();
	}
    
    
    /// <summary>
    /// アイテムアイコンのフレームを設定して表示
    /// </summary>
    /// <param name="frame">アイコンのフレーム番号</param>
    void setItemIconFrameNo( int frame )
    {
		if( _ItemIcon.Element == null ){ return; }
        // Picks the icon image by frame number; playback was stopped in setup.
        _ItemIcon.Element.PlayFrame = frame;
    }    

    /// <summary>
    /// GUIの装着サイズを設定
    /// </summary>
    void setSize(Item.ItemSlotSize size)
    {
        // The same size state is applied to all four sized panels; any missing panel is skipped.
        setSizePanel(size, _ItemGlowSize);
        setSizePanel(size, _ItemBgSize);
        setSizePanel(size, _EquipSize);
        setSizePanel(size, _StackSize);
    }

    void setSizePanel(Item.ItemSlotSize size, GUIElementCache<Panel> panelCache)
    {
        if (panelCache == null) { return; }
        if (panelCache.Element == null) { return; }

        string stateName = getSizeStateName(size);
        panelCache.Element.PlayState = stateName;
    }

    /// <summary>
    /// アイテムサイズから対応したステート名を取得
    /// </summary>
    /// <param name="size">アイテムサイズ</param>
    /// <returns>ステート名</returns>
    string getSizeStateName(Item.ItemSlotSize size)
    {
        switch (size)
        {
            case Item.ItemSlotSize.Slot1: return "SIZE1";
            case Item.ItemSlotSize.Slot2: return "SIZE2";
            case Item.ItemSlotSize.Slot3: return "SIZE3";
        }
        // An unlisted slot size is logged and falls back to SIZE1.
        debug.errorLine("InventoryItemIcon:スロット数の定義でのステート名の取得に失敗しました。");
        return "SIZE1";
    }


};

}
