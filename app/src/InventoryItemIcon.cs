/*
 * Drives one inventory item icon built by duplicating a template panel, plus a two-slot combine
 * selection. setup must run before any other call: it creates the root panel, caches its rotation
 * and size sub-panels and creates the stack and icon controllers. Callers set a target position,
 * rotation and state; update, called once per frame, follows any item ID switch, eases position
 * and rotation toward their targets and raises draw priority while the icon moves or is held.
 * ItemCombiner stores two item params, switches the combine highlight on their icons and asks
 * ItemManager's combine table for a recipe.
 */
using via;
using via.gui;
using debug = via.debug;
using System;
using via.attribute;
using via.userdata;
using app.ItemIconUtil;

namespace app
{
	/// <summary>
	/// アイテムのアイコンクラス
	/// </summary>
	public class InventoryItemIcon
	{
		/// <summary>
		/// Caller-facing states; when the icon is not enabled, updateState maps the first three
		/// onto the matching Disable variants before passing them to ItemIconController.
		/// </summary>
		public enum State
		{
			Default,
			Focus,
			UnFocus,
			Disable,
			DisableFocus,
			DisableUnFocus,
		}
		/// <summary>
		/// Play frame of the rotation animations used for a vertical multi-slot icon; frame 0 is
		/// the horizontal pose.
		/// </summary>
		private const float RotationMaxFrame = 30;
		/// <summary>
		/// Fraction of the remaining gap covered per update: a 100-pixel gap becomes 70, then 49,
		/// and so on until both axes are under 1 pixel and updatePos snaps.
		/// </summary>
		private const float MovePosInterpRate = 0.3f;
		/// <summary>
		/// Rotation rate while the icon is selected; zero makes updateRotation jump straight to the
		/// target frame.
		/// </summary>
		private const float MoveRotSpeedRateHold = 0;
		/// <summary>
		/// Frames per 1/60 second: at 60 fps each update adds 4 frames, so 0 to 30 takes eight
		/// updates, the last one clamped to 30.
		/// </summary>
		private const float MoveRotSpeedRateNormal = 4;

		/// <summary>
		/// Read by updateState and update; a disabled icon also makes ItemCombiner return no recipe
		/// for it.
		/// </summary>
		public bool				IsEnable { get; set; }
		public ItemSlotData.ItemParam ParentItemParam { get; private set; }

		//----------------------------------------
		// Method
		//----------------------------------------
		public void setup( GUIController guiController, string name, Panel srcIconRootControl, Control parent, ItemSlotData.ItemParam parentItemParam )
		{
			IsEnable = true;

			_GUIContoller = guiController;
			ParentItemParam = parentItemParam;
			// The switcher may be absent; update only follows item ID changes when one was found.
			_ItemParamSw = ParentItemParam.ItemBehavior.GameObject.getComponent<ItemParamSwitcher>();
			// Seeding the current ID means update calls setIcon only once the switcher points at a
			// different item.
			_NowItemDataId = ParentItemParam.ItemBehavior.ItemDataID;

			_RootControl = IconPanelHelper.duplicatePanel( name, srcIconRootControl, parent );
			_RootControl.Visible = true;

			_ItemSlotRotation = new GUIElementCache<Panel>( "item_slot_rotation", _GUIContoller, _RootControl );
			_ItemSlotSize = new GUIElementCache<Panel>( "item_slot_rotation/item_slot_size", _GUIContoller, _RootControl );
			_EquipSize = new GUIElementCache<Panel>( "equip/equip_rotation/equip_size", _GUIContoller, _RootControl );
			_EquipRotation = new GUIElementCache<Panel>( "equip/equip_rotation", _GUIContoller, _RootControl );
			_ItemPanelRotation = new GUIElementCache<Panel>( "item_panel_rotation", _GUIContoller, _RootControl );
			_EquipIconElement = new GUIElementCache<Panel>( "equip" , _GUIContoller , _RootControl );

			_StackController = new StackController( _GUIContoller, _RootControl );
			_ItemIconController = new ItemIconController( _GUIContoller, _RootControl.getObject("item_panel_rotation") as Control );

			// Rotation panels are paused so their PlayFrame can be driven by hand from
			// updateRotation and setRotationPlayFrame.
			if( _ItemSlotRotation.Element )
			{
				_ItemSlotRotation.Element.Play = false;
			}

			if( _EquipRotation.Element )
			{
				_EquipRotation.Element.Play = false;
			}

			if( _ItemPanelRotation.Element )
			{
				_ItemPanelRotation.Element.Play = false;
			}
			_RootControl.Priority = 0;

			// The target equals the current position, so the first update finds a gap under 1
			// pixel, snaps and clears the position flag.
			setPos( new vec2( _RootControl.Position.x, _RootControl.Position.y ), true);
		}

		public void setIcon( Item item )
		{
			_ItemBehavior = item;
			setIcon( item.ItemDataID );
			setStackNum( item );
		}
		/// <summary>
		/// An ID missing from ItemManager leaves the current graphic and slot size untouched.
		/// </summary>
		public void setIcon( string itemDataID )
		{
			var itemData = SingletonBehavior<ItemManager>.Instance.findItemData( itemDataID );
			if( itemData == null ){ return; }

			_ItemIconController.setItemIcon( itemData.UISetting.IconFrameNo );
			setSize( itemData.SlotSize );
		}
		/// <summary>
		/// Guns show loaded over maximum loaded rounds, items with a stack limit above 1 show stack
		/// over limit, and anything else hides the counter.
		/// </summary>
		private void setStackNum( Item item )
		{
			if( item.IsGun )
			{
				_StackController.setStack( item.getLoadNum(), item.getMaxLoadNum() );
			}else if( item.getMaxStackNum() > 1 )
			{
				_StackController.setStack( item.getStackNum(), item.getMaxStackNum() );
			}else
			{
				_StackController.hide();
			}
		}

		/// <summary>
		/// The state is remembered so the select, disable-move and combine setters can re-evaluate
		/// it after changing their flags.
		/// </summary>
		public void setState( State state )
		{
			_LastSetState = state;
			updateState( state );
		}
		public void setIsSelect( bool flag )
		{
			_IsSelect = flag;
			// Priority changes at once rather than waiting for the next update, which also keeps
			// 10 while selected.
			_RootControl.Priority = (ushort)( _IsSelect ? 10 : 0 );
			updateState( _LastSetState );
		}
		public void setIsDisableMove( bool flag )
		{
			_IsDisableMove = flag;
			updateState( _LastSetState );
		}
		public void setIsSelectCombine( bool flag )
		{
			_IsSelectCombine = flag;
			updateState( _LastSetState );
		}
		public void setEquipIcon( InventoryManager.QuickEquipSlotNo quickSlotNo)
		{
			if( _EquipIconElement == null || _EquipIconElement.Element == null ){ return; }
			// No quick slot shows the DEFAULT state of the equip marker; the four directions map
			// to their own state names.
			var stateName = quickSlotNo != InventoryManager.QuickEquipSlotNo.None ? getStateNameEquipIcon(quickSlotNo) : "DEFAULT";
			_EquipIconElement.Element.PlayState = stateName;
		}

		/// <summary>
		/// Without interpolation the three rotation panels jump to the target frame now and no
		/// easing follows; with it, update moves them a step per frame.
		/// </summary>
		public void setRotation( bool isVertical, bool isInterp = true )
		{
			_IsVertical = isVertical;
			if( isInterp == false )
			{
				var targetFrame = getRotationTargetFrame( isVertical, _NowSlotSize );
				setRotationPlayFrame( targetFrame );
			}
			_IsNeedRotInterp = isInterp;
		}
		/// <summary>
		/// z is kept from the current position; only x and y are moved or eased.
		/// </summary>
		public void setPos( vec2 targetPos, bool isInterp = true )
		{
			_TargetPos = targetPos;
			if( isInterp == false )
			{
				var pos = new vec3( targetPos, _RootControl.Position.z );
				_RootControl.Position = pos;
			}
			_IsNeedPosInterp = isInterp;
		}

		/// <summary>
		/// Order matters: the item switch can change the slot size that the rotation target depends
		/// on, and priority reads the interpolation flags after the two steps may have cleared them
		/// on arrival.
		/// </summary>
		public void update()
		{
			if( _ItemParamSw )
			{
				applyItemParamSwitcher( _ItemParamSw );
			}
			updateRotation();
			updatePos();
			updatePriority( (_IsNeedPosInterp || _IsNeedRotInterp) );
			_ItemIconController.setEnable( IsEnable );
		}
		/// <summary>
		/// After destroy the root is null, so updatePos and updatePriority do nothing.
		/// </summary>
		public void destroy()
		{
			if( _RootControl )
			{
				_RootControl.remove();
				_RootControl = null;
			}
		}
		private void applyItemParamSwitcher( ItemParamSwitcher itemParamSw )
		{
			if( itemParamSw == null ){ return; }

			string itemDataID = itemParamSw.getSwitchElement().ItemDataID;
			// The ID is stored even when setIcon finds no data, so an unknown ID is tried once,
			// not every frame.
			if( _NowItemDataId == itemDataID ){ return; }

			setIcon( itemDataID );
			_NowItemDataId = itemDataID;
		}

		/// <summary>
		/// Flags win in a fixed order: combine selection, then disabled move, then held; only
		/// without any of them is the caller's state used.
		/// </summary>
		private void updateState( State state )
		{
			if( _IsSelectCombine ){ _ItemIconController.setState( ItemIconController.State.Combine ); return; }
			if( _IsDisableMove ){ _ItemIconController.setState( ItemIconController.State.Improper ); return; }
			if( _IsSelect ){ _ItemIconController.setState( ItemIconController.State.Hold ); return; }

			var icState = state;
			// Disable states passed in directly are kept as they are.
			if( IsEnable == false )
			{
				switch( state )
				{
					case State.UnFocus: icState = State.DisableUnFocus; break;
					case State.Focus: icState = State.DisableFocus; break;
					case State.Default: icState = State.Disable; break;
				}
			}

			// Skipping a state that is already playing keeps its animation from restarting on
			// every re-evaluation.
			if( isPlayState( icState ) == false )
			{
				_ItemIconController.setState( toItemIconState( icState ) );
			}
		}
		/// <summary>
		/// Default and any unlisted value fall back to the controller's Default state.
		/// </summary>
		private ItemIconController.State toItemIconState( State state )
		{
			switch( state )
			{
				case State.Focus: return ItemIconController.State.Focus;
				case State.UnFocus: return ItemIconController.State.UnFocus;
				case State.Disable: return ItemIconController.State.Disable;
				case State.DisableFocus: return ItemIconController.State.DisableFocus;
				case State.DisableUnFocus: return ItemIconController.State.DisableUnFocus;
			}
			return ItemIconController.State.Default;
		}
		/// <summary>
		/// UnFocus also counts as playing while Default is playing, so moving from Default to
		/// UnFocus leaves the icon unchanged.
		/// </summary>
		private bool isPlayState( State state )
		{
			var isPlayEnableState = _ItemIconController.checkState( toItemIconState(state) );

			switch( state )
			{
				case State.Focus:
					return isPlayEnableState;
				case State.UnFocus:
					return (isPlayEnableState || _ItemIconController.checkState( ItemIconController.State.Default ));
			}
			return isPlayEnableState;
		}

		/// <summary>
		/// The stored size feeds getRotationTargetFrame, both in setRotation and on each update.
		/// </summary>
		private void setSize( Item.ItemSlotSize size )
		{
			_NowSlotSize = size;
			IconPanelHelper.setSizePanel( size, _ItemSlotRotation );
			IconPanelHelper.setSizePanel( size, _ItemSlotSize );
			IconPanelHelper.setSizePanel( size, _EquipSize );

			_ItemIconController.setSize( size );
		}

		private string getStateNameEquipIcon( InventoryManager.QuickEquipSlotNo quickSlotNo )
		{
			switch( quickSlotNo )
			{
				case InventoryManager.QuickEquipSlotNo.Up: return "TOP";
				case InventoryManager.QuickEquipSlotNo.Down: return "BOTTOM";
				case InventoryManager.QuickEquipSlotNo.Left: return "LEFT";
				case InventoryManager.QuickEquipSlotNo.Right: return "RIGHT";
			}
			// An unmatched slot logs an error and returns UP as the state name.
			debug.errorLine( "InventoryItemIcon:ショートカットスロットの定義でのステート名の取得に失敗しました。" );
			return "UP";
		}

		//回転補間
		private bool updateRotation()
		{
			// Any missing rotation panel stops interpolation; the result is true only while the
			// frame is still moving.
			if( _EquipRotation == null || _EquipRotation.Element == null ){ return false; }
			if( _ItemPanelRotation == null || _ItemPanelRotation.Element == null ){ return false; }
			if( _ItemSlotRotation == null || _ItemSlotRotation.Element == null ){ return false; }
			if( _IsNeedRotInterp == false ){ return false; }

			var target = getRotationTargetFrame( _IsVertical, _NowSlotSize );
			// The equip panel's frame stands for all three, since setRotationPlayFrame writes one
			// frame to each.
			var now = _EquipRotation.Element.PlayFrame;

			// Within one frame of the target the panels snap and the rotation flag is cleared.
			if( math.abs(now - target) <= 1 )
			{
				setRotationPlayFrame(target);
				_IsNeedRotInterp = false;
				return false;
			}

			var moveRate = _IsSelect ? MoveRotSpeedRateHold : MoveRotSpeedRateNormal;

			if( moveRate == 0 )
			{
				now = target;
			}else
			{
				// Scaling by elapsed seconds times 60 ties speed to real time: at 30 fps each
				// update moves 8 frames instead of 4.
				var adjustMoveRate = Application.ElapsedSecond*60 * moveRate;
				if( now < target )
				{
					// The clamp keeps the frame within 0 to 30 when a step overshoots.
					now = math.clamp( now + adjustMoveRate, 0, RotationMaxFrame );
				}else
				{
					now = math.clamp( now - adjustMoveRate, 0, RotationMaxFrame );
				}
			}

			setRotationPlayFrame( now );

			return true;
		}
		private void setRotationPlayFrame( float frame )
		{
			_EquipRotation.Element.PlayFrame = frame;
			_ItemPanelRotation.Element.PlayFrame = frame;
			_ItemSlotRotation.Element.PlayFrame = frame;
		}
		/// <summary>
		/// Single-slot items never rotate; larger items use frame 30 only when vertical.
		/// </summary>
		private float getRotationTargetFrame( bool isVertical, Item.ItemSlotSize slotSize )
		{
			if( slotSize == Item.ItemSlotSize.Slot1 ){ return 0; }
			if( isVertical == false ){ return 0; }
			return RotationMaxFrame; 
		}

		//位置補間
		private bool updatePos()
		{
			if( _RootControl == null ){ return false; }
			if( _IsNeedPosInterp == false ){ return false; }

			var now = new vec2( _RootControl.Position.x, _RootControl.Position.y );
			var nowToTarget = _TargetPos - now;
			// Both axes must be within 1 pixel before snapping to the exact target.
			if( math.abs(nowToTarget.x) < 1 && math.abs(nowToTarget.y) < 1 )
			{
				_RootControl.Position = new vec3( _TargetPos, _RootControl.Position.z );
				_IsNeedPosInterp = false;
				return false;
			}
			nowToTarget *= MovePosInterpRate;
			now += nowToTarget;

			var pos = new vec3( now, _RootControl.Position.z );
			_RootControl.Position = pos;

			return true;
		}

		//優先度
		private void updatePriority( bool isInterp )
		{
			if( _RootControl == null ){ return; }

			// A held icon draws on top at 10, one still moving or rotating at 5, above resting
			// icons at 0.
			ushort priority;
			if( _IsSelect )
			{
				priority = 10;
			}else if( isInterp )
			{
				priority = 5;
			}else
			{
				priority = 0;
			}

			_RootControl.Priority = priority;
		}

		private GUIController	_GUIContoller;
		private Panel			_RootControl;
		private Item.ItemSlotSize _NowSlotSize;
		private bool			_IsVertical;
		private vec2			_TargetPos;
		private State			_LastSetState;
		private bool			_IsSelect;
		private bool			_IsDisableMove;
		private bool			_IsSelectCombine;
		/// <summary>
		/// Set by setPos and setRotation, cleared when updatePos or updateRotation reach their
		/// targets.
		/// </summary>
		private bool			_IsNeedPosInterp;
		private bool			_IsNeedRotInterp;
		private Item			_ItemBehavior;

		//パーツキャッシュ
		private GUIElementCache<Panel> _ItemSlotRotation;
		private GUIElementCache<Panel> _ItemSlotSize;
		private GUIElementCache<Panel> _EquipSize;
		private GUIElementCache<Panel> _EquipRotation;
		private GUIElementCache<Panel> _ItemPanelRotation;
		private GUIElementCache<Panel> _EquipIconElement;

		private StackController	_StackController;
		private ItemIconController _ItemIconController;

		private ItemParamSwitcher	_ItemParamSw;
		private string				_NowItemDataId = "";
	}

	/// <summary>
	/// Holds up to two item params chosen for combining and keeps the combine highlight on their
	/// icons in step with the selection.
	/// </summary>
	public class ItemCombiner
	{
		public enum Index
		{
			First,
			Second,

			/// <summary>
			/// Num is the slot count and the loop bound; it matches the length of _Item.
			/// </summary>
			Num
		}


		/// <summary>
		/// The previous occupant's highlight is cleared before it is replaced, and passing null
		/// just empties the slot.
		/// </summary>
		public void setCombineItem( Index index, ItemSlotData.ItemParam item )
		{
			if( _Item[(int)index] != null )
			{
				_Item[(int)index].MenuParam.ItemIcon.setIsSelectCombine(false);
			}
			_Item[(int)index] = item;
			if( item != null )
			{
				item.MenuParam.ItemIcon.setIsSelectCombine(true);
			}
		}
		public ItemSlotData.ItemParam getCombineItem( Index index )
		{
			return _Item[(int)index];
		}
		public bool isCombineItem( ItemSlotData.ItemParam item )
		{
			for( int i=0; i<(int)Index.Num; i++ )
			{
				if( _Item[i] != null && _Item[i] == item ){ return true; }
			}

			return false;
		}
		/// <summary>
		/// Matches by the icon object each item param holds, for callers that only have the icon.
		/// </summary>
		public bool isCombineItem( InventoryItemIcon item )
		{
			for( int i=0; i<(int)Index.Num; i++ )
			{
				if( _Item[i] != null && _Item[i].MenuParam.ItemIcon == item ){ return true; }
			}

			return false;
		}

		/// <summary>
		/// True for FailSerum as well, because only Fail counts as not combinable.
		/// </summary>
		public bool canConbine()
		{
			return canConbine( _Item[0], _Item[1] );
		}
		public bool canConbine( ItemSlotData.ItemParam item0, ItemSlotData.ItemParam item1 )
		{
			return getResult( item0, item1 ) != Result.Fail;
		}
		public Result getResult()
		{
			return getResult( _Item[0], _Item[1] );
		}
		/// <summary>
		/// No recipe gives Fail; a recipe whose data ID equals _SerumCombineDataId gives FailSerum;
		/// any other recipe gives Success.
		/// </summary>
		public Result getResult( ItemSlotData.ItemParam item0, ItemSlotData.ItemParam item1 )
		{
			var data = getCombineData( item0, item1 );
			if( data == null ){ return Result.Fail; }
			if( data.DataID == _SerumCombineDataId ){ return Result.FailSerum; }
			return Result.Success;
		}
		public ItemCombineData.Data getCombineData()
		{
			return getCombineData( _Item[0], _Item[1] );
		}
		public ItemCombineData.Data getCombineData( ItemSlotData.ItemParam item0, ItemSlotData.ItemParam item1 )
		{
			// Either slot empty or either icon disabled yields no recipe, so getResult reports
			// Fail.
			if( item0 == null || ( item0.MenuParam.ItemIcon.IsEnable == false ) || item1 == null || ( item1.MenuParam.ItemIcon.IsEnable == false ) )
			{
				return null;
			}

			return SingletonBehavior<app.ItemManager>.Instance.ItemCombineData.getData( null, item0.ItemData.ItemDataID, item1.ItemData.ItemDataID );
		}

		public bool isCombining()
		{
			return _IsCombining;
		}
		/// <summary>
		/// start only raises the flag; slots chosen beforehand are kept.
		/// </summary>
		public void start()
		{
			_IsCombining = true;
		}
		/// <summary>
		/// Ending clears both slots and their highlights, so the next combine starts empty.
		/// </summary>
		public void end()
		{
			_IsCombining = false;
			clear();
		}

		private void clear()
		{
			for( int i=0; i<(int)Index.Num; i++ )
			{
				if( _Item[i] != null )
				{
					_Item[i].MenuParam.ItemIcon.setIsSelectCombine(false);
					_Item[i] = null;
				}
			}
		}

		public enum Result
		{
			Success,
			Fail,
			FailSerum
		}

		private bool					_IsCombining;
		/// <summary>
		/// Indexed by Index; slots 0 and 1 are passed to the lookup in that order.
		/// </summary>
		private ItemSlotData.ItemParam[]	_Item = new ItemSlotData.ItemParam[2];
		private string					_SerumCombineDataId = "DybbukMedicine";
	}
}
