/*
 * Quick-slot overlay that shows four item icons, for up, down, left and right, with one marked
 * active. Callers pass mode, selected slot, inventory and slot data through setOpenParam before
 * opening; onOpen builds the icons and enters the main-select step. In Normal mode, the menu moves
 * to the set-end step, which requests close, after a second without a fresh directional press or
 * on game over. In Inventory mode, main select never advances on its own. getInputQuickSlot maps
 * the four quick-slot commands to slot numbers for other callers.
 */
using app;
using app.Command;
using via.gui;

namespace app
{

//! クイック装備メニュー用GUIノード
public class QuickEquipMenu : MenuBase
{
	/// <summary>
	/// Seconds of directional idle time before Normal mode closes; refilled on open and on each
	/// first press of a direction.
	/// </summary>
	private const float _DPadWaitMax = 1.0f;
	
	protected override bool  IsOptionHUDOff     { get { return true; } }
	protected override bool IsDipHUDOff         { get { return true; } }
	
	private int _SelectQuickSlotNo = 0;
	/// <summary>
	/// Setting also refreshes which icon is active; icons not yet created are skipped, so only the
	/// number is stored.
	/// </summary>
	public int SelectQuickSlotNo
	{
		get{ return _SelectQuickSlotNo; }
		set
		{
			_SelectQuickSlotNo = value;
			selectSlot( _SelectQuickSlotNo);
		}
	}
	
	protected override void onAwake()
	{
		_Step.addElement(new ProcStepHelper.Element((int)InventoryManager.SUB_MODE.QUICKMENU_MAIN_SELECT,
				new ProcStepHelper.Element.ChangeStepHandler(changeStepQuickMenuMainSelect),
				new ProcStepHelper.Element.UpdateStepHandler(updateStepQuickMenuMainSelect)));
	 	_Step.addElement(new ProcStepHelper.Element((int)InventoryManager.SUB_MODE.QUICKMENU_SET_END,
				new ProcStepHelper.Element.ChangeStepHandler(changeStepQuickMenuSetEnd),
				new ProcStepHelper.Element.UpdateStepHandler(updateStepQuickMenuSetEnd)));
   	}

    /// <summary>
    /// Tests Up, Down, Left and Right in that order and reports the first one satisfied. With none,
    /// it outputs Up and returns false, so only the return value tells a real press.
    /// </summary>
    public static bool getInputQuickSlot( out InventoryManager.QuickEquipSlotNo outSlotNo )
	{
		if (MenuManager.Instance.Command.isSatisfy(UICommandID.QuickSlotUp, true))
		{
			outSlotNo = InventoryManager.QuickEquipSlotNo.Up;
			return true;
		}
		if (MenuManager.Instance.Command.isSatisfy(UICommandID.QuickSlotDown, true))
		{
			outSlotNo = InventoryManager.QuickEquipSlotNo.Down;
			return true;
		}
		if (MenuManager.Instance.Command.isSatisfy(UICommandID.QuickSlotLeft, true))
		{
			outSlotNo = InventoryManager.QuickEquipSlotNo.Left;
			return true;
		}
		if (MenuManager.Instance.Command.isSatisfy(UICommandID.QuickSlotRight, true))
		{
			outSlotNo = InventoryManager.QuickEquipSlotNo.Right;
			return true;
		}

		outSlotNo = InventoryManager.QuickEquipSlotNo.Up;
		return false;
	}
	
	public enum ModeType
	{
		Normal = 0,
		Inventory
	}
	/// <summary>
	/// Must run before open, since onOpen reads _Mode, _Inventory and _QuickSlotData. The given
	/// slot data is passed to copyTo with the held _QuickSlotData instance as target.
	/// </summary>
	public void setOpenParam( ModeType mode, int selectQuickSlotNo, Inventory inventory, QuickSlotData quickSlotData)
	{
	    _Mode = mode;
        
		// Tracking parameter 0 in Normal mode and 1 in Inventory mode.
		if (VrGuiBehavior != null)
			VrGuiBehavior.setActiveTrackingParam( mode==(int)ModeType.Normal?0:1 );

	    SelectQuickSlotNo = selectQuickSlotNo;
	    _Inventory = inventory;
	    quickSlotData.copyTo( _QuickSlotData );
	}
	
	/// <summary>
	/// Replaces the held slot data reference, rebuilds all four icons from it and reapplies the
	/// active slot.
	/// </summary>
	public void setQuickSlotData( QuickSlotData quickSlotData )
	{
		_QuickSlotData = quickSlotData;
		setupItemIcon();
		
		selectSlot( _SelectQuickSlotNo);
	}
	protected override void onOpen()
	{
		setMainState(_Mode);
		setSegment(GUISegmentOrder.QuickSlot);
		// Starts the idle timer full, so Normal mode stays open for at least a second after
		// opening.
		_DPadWait = _DPadWaitMax;
		setQuickSlotData(_QuickSlotData);
		processTutorialEqChange();
		cheangeStep( InventoryManager.SUB_MODE.QUICKMENU_MAIN_SELECT);
	}
	
	private void processTutorialEqChange()
	{
	    // The shortcut tutorial is shown only in Normal mode and only when the inventory holds a
	    // weapon.
	    if ( _Mode != ModeType.Normal)
	    {
	        return;
	    }
		if (_Inventory!=null && _Inventory.isHaveWeapon())
		{
			SingletonBehavior<UITutorialManager>.Instance.dispTutorialShortcutDisp();
		}
	}

	protected override void onClose()
	{
	}
	
	protected override void onOpenUpdate()
	{
		if (_DPadWait>0.0f)
		{
			_DPadWait -= via.Application.ElapsedSecond;
		}
		
		// Icons update every frame before the step logic runs.
		foreach( QuickSlotItemIcon currItem in _ItemIcons)
		{
			if (currItem!=null)
				currItem.update();
		}
		
		_Step.update();
	}
	
	private void cheangeStep(InventoryManager.SUB_MODE mode)
	{
		_Step.changeStep( (int)mode);
	}
	
	//! メイン 
	private void setMainState(ModeType mode)
	{
		Panel modePanelElem = getGUIElement<Panel>("main");
		if( modePanelElem != null)
		{
		    modePanelElem.PlayState =  mode == ModeType.Normal?"QUICK":"INVNT";
		}
	}
	//! 選択スロット
	private void selectSlot( int slotNo)
	{
		// Icon i is active only when i equals slotNo, so an out-of-range number leaves every icon
		// inactive.
		for (int i=0; i<_ItemIcons.Length; i++)
		{
			if( _ItemIcons[i] != null)
			{
				_ItemIcons[i].notifyActive(i == slotNo);
			}
		}
	}
		private void changeStepQuickMenuMainSelect( int breforeStep )
	{
	}
	
	private void updateStepQuickMenuMainSelect()
	{
		if (_Mode == ModeType.Normal)
		{
			if (MenuManager.Instance.Command.isRepeatFirst(UICommandID.Up, true)
					|| MenuManager.Instance.Command.isRepeatFirst(UICommandID.Down, true)
					|| MenuManager.Instance.Command.isRepeatFirst(UICommandID.Left, true)
					|| MenuManager.Instance.Command.isRepeatFirst(UICommandID.Right, true))
			{
				_DPadWait = _DPadWaitMax;
			}
			
			// Idle timeout or game over ends Normal mode; the set-end step then requests close.
			if( _DPadWait <= 0.0f || SingletonBehavior<GameManager>.Instance.isGameOver())
			{
				cheangeStep( InventoryManager.SUB_MODE.QUICKMENU_SET_END );
			}
		}
	}
	
	private void changeStepQuickMenuSetEnd( int breforeStep )
	{
	}
	/// <summary>
	/// Requests close on every update while in this step.
	/// </summary>
	private void updateStepQuickMenuSetEnd()
	{
		RequestClose = true;
	}
	
	
	/// <summary>
	/// All entries are cleared, then positions 0 to 3 are filled for Up, Down, Left and Right from
	/// their panels under main/mode.
	/// </summary>
	private void setupItemIcon()
	{
		for ( int i = 0; i < _ItemIcons.Length; i++ )
		{
			_ItemIcons[i] = null;
		}

		QuickSlotItemIcon itemIcon;

		itemIcon = createItemIcon( InventoryManager.QuickEquipSlotNo.Up,	"main/mode/c_top" );
		_ItemIcons[0] = itemIcon;
		itemIcon = createItemIcon( InventoryManager.QuickEquipSlotNo.Down,	"main/mode/c_bottom" );
		_ItemIcons[1] = itemIcon;
		itemIcon = createItemIcon( InventoryManager.QuickEquipSlotNo.Left,	"main/mode/c_left" );
		_ItemIcons[2] = itemIcon;
		itemIcon = createItemIcon( InventoryManager.QuickEquipSlotNo.Right,	"main/mode/c_right" );
		_ItemIcons[3] = itemIcon;
	}

	private QuickSlotItemIcon createItemIcon( InventoryManager.QuickEquipSlotNo slotNo, string rootPanelPath )
	{
	    QuickSlotItemIcon ret = new QuickSlotItemIcon();
        Panel rootPanel = getGUIElement<Panel>(rootPanelPath);
		rootPanel = getGUIElement<Panel>(rootPanelPath);
		// Reads the slot's GameObject by slot number; an empty slot hands a null Item to setup.
		via.GameObject obj = _QuickSlotData.Datas[ (int)slotNo];
        Item item = (obj!=null)?obj.getComponent<Item>():null;
        ret.setup( _Mode, GUIControl, rootPanel, item, _Inventory, slotNo);
		return ret;
	}
    

	private ProcStepHelper _Step = new ProcStepHelper();
    
    private float       _DPadWait = 0;
    
    private QuickSlotData _QuickSlotData = new QuickSlotData();
    private QuickEquipMenu.ModeType _Mode = QuickEquipMenu.ModeType.Normal;
    private Inventory _Inventory;
    
    /// <summary>
    /// One icon per quick slot, indexed the same way selectSlot compares slot numbers.
    /// </summary>
    private QuickSlotItemIcon[] _ItemIcons = new QuickSlotItemIcon[InventoryManager.QuickSlotNum];
}

}
