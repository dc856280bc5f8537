/*
 * Drives a small vertical command menu that pops up over an inventory or item-box slot and reports
 * which command the player picked. open chooses a command table from the mode and from whether the
 * owning inventory allows combining, stores a per-command enable state, and focuses the first
 * enabled entry. update must then run each frame; it reads Decide, Cancel, Up and Down until
 * Result leaves NowSelecting. Callers poll Result and SelectedCommand, then call close, which only
 * fades the panel and stops input handling. Each command panel takes its play state from the
 * enable table, and the Combine panel also has a tutorial highlight child.
 */
using System;
using via;
using via.gui;

namespace app
{
	public class InventoryContextMenu
	{
		/// <summary>
		/// NowSelecting while the menu waits for input; procInput moves it to Canceled or Selected,
		/// and openUpdate ignores all input after that until the next open resets it.
		/// </summary>
		public enum ResultType : int
		{
			NowSelecting = 0,
			Canceled,
			Selected
		}

		/// <summary>
		/// Enable draws the panel normally. OnlyIconDisable and Disable both use the disabled panel
		/// states, but only Disable refuses Decide, so an OnlyIconDisable command can still be
		/// chosen.
		/// </summary>
		public enum ContentEnable : int
		{
			Enable = 0,
			OnlyIconDisable,
			Disable
		}

		/// <summary>
		/// In setMode, each mode picks one of the command tables below and a play state for the
		/// submenu panel.
		/// </summary>
		public enum Mode : int
		{
			Item = 0,
			ItemBox2Inventory,
			ItemBox2InventoryOne,
			Inventory2ItemBox,
			Inventory2ItemBoxOne,
		}

		public ResultType Result { get; private set; }
		/// <summary>
		/// Holds the currently focused command, not only a decided one: selectCommand updates it on
		/// open and on every cursor move, so once Result is Selected it already names the chosen
		/// command.
		/// </summary>
		public InventoryMenu.CommandIconType SelectedCommand { get; private set; }

		/// <summary>
		/// Command tables, one per mode, listed in the order the cursor walks them; _SelectIndex
		/// indexes the active one.
		/// </summary>
		private readonly InventoryMenu.CommandIconType[] _CommandTblItem =
		new InventoryMenu.CommandIconType[] {
			InventoryMenu.CommandIconType.Use,
			InventoryMenu.CommandIconType.Combine,
			InventoryMenu.CommandIconType.Search,
			InventoryMenu.CommandIconType.Discard,
		};
		private readonly InventoryMenu.CommandIconType[] _CommandTblItemBox2Inventory =
		new InventoryMenu.CommandIconType[] {
			InventoryMenu.CommandIconType.Move2Inventory,
			InventoryMenu.CommandIconType.Combine,
		};
		private readonly InventoryMenu.CommandIconType[] _CommandTblItemBox2InventoryOne =
		new InventoryMenu.CommandIconType[] {
			InventoryMenu.CommandIconType.Move2Inventory,
			InventoryMenu.CommandIconType.Move2InventoryOne,
			InventoryMenu.CommandIconType.Combine,
		};
		private readonly InventoryMenu.CommandIconType[] _CommandTblInventory2ItemBox =
		new InventoryMenu.CommandIconType[] {
			InventoryMenu.CommandIconType.Move2ItemBox,
			InventoryMenu.CommandIconType.Combine,
		};
		private readonly InventoryMenu.CommandIconType[] _CommandTblInventory2ItemBoxOne =
		new InventoryMenu.CommandIconType[] {
			InventoryMenu.CommandIconType.Move2ItemBox,
			InventoryMenu.CommandIconType.Move2ItemBoxOne,
			InventoryMenu.CommandIconType.Combine,
		};

		//コンバイン無効時
		private readonly InventoryMenu.CommandIconType[] _CommandTblItemNC =
		new InventoryMenu.CommandIconType[] {
			InventoryMenu.CommandIconType.Use,
			InventoryMenu.CommandIconType.Search,
			InventoryMenu.CommandIconType.Discard,
		};
		/// <summary>
		/// Without Combine the tables simply drop that entry, so the cursor can never land on
		/// Combine even if open was given Enable for it.
		/// </summary>
		private readonly InventoryMenu.CommandIconType[] _CommandTblItemBox2InventoryNC =
		new InventoryMenu.CommandIconType[] {
			InventoryMenu.CommandIconType.Move2Inventory,
		};
		private readonly InventoryMenu.CommandIconType[] _CommandTblItemBox2InventoryOneNC =
		new InventoryMenu.CommandIconType[] {
			InventoryMenu.CommandIconType.Move2Inventory,
			InventoryMenu.CommandIconType.Move2InventoryOne,
		};
		private readonly InventoryMenu.CommandIconType[] _CommandTblInventory2ItemBoxNC =
		new InventoryMenu.CommandIconType[] {
			InventoryMenu.CommandIconType.Move2ItemBox,
		};
		private readonly InventoryMenu.CommandIconType[] _CommandTblInventory2ItemBoxOneNC =
		new InventoryMenu.CommandIconType[] {
			InventoryMenu.CommandIconType.Move2ItemBox,
			InventoryMenu.CommandIconType.Move2ItemBoxOne,
		};

		/// <summary>
		/// Holds one enable state per CommandIconType, indexed by the enum's integer value, so
		/// every value must be below the number of enum members. The constructor fills it with
		/// Disable.
		/// </summary>
		private ContentEnable[] _CommandEnableFlags = new ContentEnable[System.Enum.GetValues(typeof(InventoryMenu.CommandIconType)).Length];

		private Inventory _OwnerInventory;
		private bool _IsOpen;
		/// <summary>
		/// Seconds of input lockout left after open; procInput drains this before it reads any
		/// command.
		/// </summary>
		private float _InputDisableTimeCnt;
		/// <summary>
		/// Position within _ActiveCommandTbl, not a CommandIconType value.
		/// </summary>
		private int _SelectIndex;
		private Mode _Mode;
		private InventoryMenu.CommandIconType[] _ActiveCommandTbl;

		private GUIController _GUICtrl;
		private GUIElementCache<Panel> _ElemRoot;
		private GUIElementCache<Panel> _PanelMode;
		private GUIElementCache<Panel> _PanelUse;
		private GUIElementCache<Panel> _PanelSearch;
		private GUIElementCache<Panel> _PanelCombine;
		private GUIElementCache<Panel> _PanelCombineHighlight;
		private GUIElementCache<Panel> _PanelDiscard;
		private GUIElementCache<Panel> _PanelMove2Inventory;
		private GUIElementCache<Panel> _PanelMove2ItemBox;
		private GUIElementCache<Panel> _PanelMove2InventoryOne;
		private GUIElementCache<Panel> _PanelMove2ItemBoxOne;

		/// <summary>
		/// Copied from the owning inventory on each open; it chooses between the tables with and
		/// without Combine.
		/// </summary>
		private bool _IsEnableCombine;

		/// <summary>
		/// All sub-panels are looked up relative to the root element found at rootPath. Every
		/// command starts as Disable until open supplies real states.
		/// </summary>
		public InventoryContextMenu(GUIController guiCtrl, Inventory ownerInventory, string rootPath)
		{
			_GUICtrl				= guiCtrl;
			_OwnerInventory			= ownerInventory;

			_ElemRoot				= new GUIElementCache<Panel>(rootPath, _GUICtrl);
			_PanelMode				= new GUIElementCache<Panel>("submenu", _GUICtrl, _ElemRoot.Element);
			_PanelUse				= new GUIElementCache<Panel>("submenu/menu_use", _GUICtrl, _ElemRoot.Element);
			_PanelSearch			= new GUIElementCache<Panel>("submenu/menu_search", _GUICtrl, _ElemRoot.Element);
			_PanelCombine			= new GUIElementCache<Panel>("submenu/menu_combine", _GUICtrl, _ElemRoot.Element);
			_PanelCombineHighlight	= new GUIElementCache<Panel>("submenu/menu_combine/highlight", _GUICtrl, _ElemRoot.Element);
			_PanelDiscard			= new GUIElementCache<Panel>("submenu/menu_trash", _GUICtrl, _ElemRoot.Element);
			_PanelMove2Inventory	= new GUIElementCache<Panel>("submenu/menu_left_all", _GUICtrl, _ElemRoot.Element);
			_PanelMove2ItemBox		= new GUIElementCache<Panel>("submenu/menu_right_all", _GUICtrl, _ElemRoot.Element);
			_PanelMove2InventoryOne	= new GUIElementCache<Panel>("submenu/menu_left", _GUICtrl, _ElemRoot.Element);
			_PanelMove2ItemBoxOne	= new GUIElementCache<Panel>("submenu/menu_right", _GUICtrl, _ElemRoot.Element);

		    clearResult();
			clearCommandEnable(ContentEnable.Disable);

			_ElemRoot.Element.PlayState = "DEFAULT";
		}

		/// <summary>
		/// Order matters here. The combine flag must be read before setMode picks a table, and the
		/// enable flags must be stored before allCommandUnfocus, getInitIndex and selectCommand
		/// read them. setMode already refreshes the Combine highlight, but with the previous flags,
		/// so setCombineIconHighlight runs again at the end.
		/// </summary>
		public void open(
			Mode mode, vec3 pos
		,	ContentEnable isCanUse
		,	ContentEnable isCanSearch
		,	ContentEnable isCanCombine
		,	ContentEnable isCanDiscard
		,	ContentEnable isCanMove2Inventory
		,	ContentEnable isCanMove2ItemBox
		,	ContentEnable isCanMove2InventoryOne
		,	ContentEnable isCanMove2ItemBoxOne
		) {
			// When _OwnerInventory tests false, combining counts as disabled and the shorter
			// tables are used.
			_IsEnableCombine	= _OwnerInventory ? _OwnerInventory.isEnableCombine() : false;

			setMode(mode);

			setCommandEnable(InventoryMenu.CommandIconType.Use, isCanUse);
			setCommandEnable(InventoryMenu.CommandIconType.Search, isCanSearch);
			setCommandEnable(InventoryMenu.CommandIconType.Combine, isCanCombine);
			setCommandEnable(InventoryMenu.CommandIconType.Discard, isCanDiscard);
			setCommandEnable(InventoryMenu.CommandIconType.Move2ItemBox, isCanMove2ItemBox);
			setCommandEnable(InventoryMenu.CommandIconType.Move2ItemBoxOne, isCanMove2ItemBoxOne);
			setCommandEnable(InventoryMenu.CommandIconType.Move2Inventory, isCanMove2Inventory);
			setCommandEnable(InventoryMenu.CommandIconType.Move2InventoryOne, isCanMove2InventoryOne);

			// Resetting SelectedCommand to None means selectCommand below has no previous panel to
			// unfocus and always focuses the initial entry.
			clearResult();
			allCommandUnfocus();
			
			_ElemRoot.Element.Position = pos;
			// Blocks input for at least the first update after opening. With a frame of about
			// 0.0167 seconds, the first procInput drains 0.01 to below zero, clamps it to 0 and
			// returns, so input is read from the next update on.
			_InputDisableTimeCnt = 0.01f;
			_ElemRoot.Element.PlayState = "FADE_IN";
			// getInitIndex needs both the active table and the new flags.
			_SelectIndex = getInitIndex();
			selectCommand(_ActiveCommandTbl[_SelectIndex]);
			setCombineIconHighlight();

			_IsOpen = true;
		}

		/// <summary>
		/// Leaves Result and the flags as they are; the next open resets them.
		/// </summary>
		public void close()
		{
			_ElemRoot.Element.PlayState = "FADE_OUT";
			_IsOpen = false;
		}

		public void update()
		{
			if (_IsOpen) {
				openUpdate();
			}
		}

		/// <summary>
		/// Maps a bool to Enable or Disable only; OnlyIconDisable has to be passed to open
		/// directly.
		/// </summary>
		public static ContentEnable getContentEnable(bool isEnable)
		{
			if (isEnable) {
				return ContentEnable.Enable;
			}
			else {
				return ContentEnable.Disable;
			}
		}

		/// <summary>
		/// Each mode has two variants. With combine enabled, the tables include Combine and the
		/// submenu plays DEFAULT, LEFT, LEFT2, RIGHT or RIGHT2. Without it, the shorter tables pair
		/// with DEFAULT2, LEFT3, LEFT4, RIGHT3 or RIGHT4.
		/// </summary>
		private void setMode(Mode mode)
		{
			_Mode = mode;

			string PlayStateName = "";

			if ( _IsEnableCombine )
			{
				//コンバイン有効時
				switch ( _Mode )
		    	{
			    	case Mode.Item:
						PlayStateName			= "DEFAULT";
						_ActiveCommandTbl	= _CommandTblItem;
						break;

			    	case Mode.ItemBox2Inventory:
						PlayStateName			= "LEFT";
						_ActiveCommandTbl	= _CommandTblItemBox2Inventory;
						break;

			    	case Mode.ItemBox2InventoryOne:
						PlayStateName			= "LEFT2";
						_ActiveCommandTbl	= _CommandTblItemBox2InventoryOne;
						break;

					case Mode.Inventory2ItemBox:
						PlayStateName			= "RIGHT";
						_ActiveCommandTbl	= _CommandTblInventory2ItemBox;
						break;

			    	case Mode.Inventory2ItemBoxOne:
						PlayStateName			= "RIGHT2";
						_ActiveCommandTbl	= _CommandTblInventory2ItemBoxOne;
						break;
		    	}
			}
			else
			{
				//コンバイン無効時
				switch ( _Mode )
		    	{
			    	case Mode.Item:
						PlayStateName			= "DEFAULT2";
						_ActiveCommandTbl	= _CommandTblItemNC;
						break;

			    	case Mode.ItemBox2Inventory:
						PlayStateName			= "LEFT3";
						_ActiveCommandTbl	= _CommandTblItemBox2InventoryNC;
						break;

			    	case Mode.ItemBox2InventoryOne:
						PlayStateName			= "LEFT4";
						_ActiveCommandTbl	= _CommandTblItemBox2InventoryOneNC;
						break;

					case Mode.Inventory2ItemBox:
						PlayStateName			= "RIGHT3";
						_ActiveCommandTbl	= _CommandTblInventory2ItemBoxNC;
						break;

			    	case Mode.Inventory2ItemBoxOne:
						PlayStateName			= "RIGHT4";
						_ActiveCommandTbl	= _CommandTblInventory2ItemBoxOneNC;
						break;
		    	}
			}

			// When no case matched, PlayStateName stays empty and the submenu play state is not
			// changed.
			if ( PlayStateName != "" && _PanelMode != null && _PanelMode.Element != null ) _PanelMode.Element.PlayState = PlayStateName;

			setCombineIconHighlight();
		}

		/// <summary>
		/// Once Decide or Cancel has set Result, input is no longer read, so further presses cannot
		/// change the outcome before the caller reacts.
		/// </summary>
		private void openUpdate()
		{
			if (Result != ResultType.NowSelecting) {
				return;
			}

			procInput();
		}

		private void procInput()
		{
			// While the lockout runs, the whole update is spent counting it down.
			if (_InputDisableTimeCnt > 0.0f) {
				_InputDisableTimeCnt -= via.Application.ElapsedSecond;
				if (_InputDisableTimeCnt <= 0.0f) {
					_InputDisableTimeCnt = 0.0f;
				}
				return;
			}
			// Decide is checked before Cancel, so a frame with both counts as a selection. Any
			// command not marked Disable can be decided. The sound depends on the command and, for
			// the move commands, on whether it is Enable or OnlyIconDisable.
			if (SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(app.Command.UICommandID.Decide, true)) {
				if (getCommandEnable(_ActiveCommandTbl[_SelectIndex]) != ContentEnable.Disable) {
					switch ( _ActiveCommandTbl[_SelectIndex] )
					{
						case InventoryMenu.CommandIconType.Discard:
							MenuSound.triggerSystem(MenuSound.MenuSoundTrigger.Enter);
							break;
						case InventoryMenu.CommandIconType.Combine:
							{
								MenuSound.triggerSystem(0x7A641CED);
								MenuSound.triggerSystem(0x5A225561);
							}
						break;
						case InventoryMenu.CommandIconType.Move2ItemBox:
						case InventoryMenu.CommandIconType.Move2Inventory:
						case InventoryMenu.CommandIconType.Move2ItemBoxOne:
						case InventoryMenu.CommandIconType.Move2InventoryOne:
							{
								// Only Enable and OnlyIconDisable reach this point, because
								// Disable was rejected above.
								if ( getCommandEnable(_ActiveCommandTbl[_SelectIndex]) == ContentEnable.Enable )
								{
									MenuSound.triggerSystem(0xBA49A3EE);
								}
								else if ( getCommandEnable(_ActiveCommandTbl[_SelectIndex]) == ContentEnable.OnlyIconDisable )
								{
									MenuSound.triggerSystem(0x706C0F14);
								}
							}
							break;
						default:
							MenuSound.triggerSystem(0x5A225561);
							break;
					}

					// SelectedCommand already holds the focused entry, so only Result needs to
					// change.
					Result = ResultType.Selected;
					return;
				}
				else {
					// A Disable command plays the same sound as an OnlyIconDisable move command
					// and leaves Result as NowSelecting. There is no return, so cursor movement is
					// still read in the same update.
					MenuSound.triggerSystem(0x706C0F14);
				}
			}
			else if (SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(app.Command.UICommandID.Cancel, true)) {
				MenuSound.triggerSystem(0x3A353BB7);
				Result = ResultType.Canceled;
				return;
			}

			// None marks that no cursor move happened in this update.
			InventoryMenu.CommandIconType moveCommandIcon = InventoryMenu.CommandIconType.None;
			
			bool isMoveUp = false;
			bool isMoveDown = false;
			// Up is checked first and wins when both repeat. Only isMoveDown sets the direction
			// passed to getNextMoveIndex: Up steps to the previous entry and Down to the next.
			if (SingletonBehavior<MenuManager>.Instance.Command.isRepeat(app.Command.UICommandID.Up, true)) {
				isMoveUp = true;
				isMoveDown = false;
			}
			else if (SingletonBehavior<MenuManager>.Instance.Command.isRepeat(app.Command.UICommandID.Down, true)) {
				isMoveUp = true;
				isMoveDown = true;
			}
			if (isMoveUp || isMoveDown) {
				// Disabled entries are not skipped, so the cursor can rest on them and show their
				// DISABLE_FOCUS state.
				_SelectIndex = getNextMoveIndex(_SelectIndex, isMoveDown);
				moveCommandIcon = _ActiveCommandTbl[_SelectIndex];
				MenuSound.triggerSystem(0xFEEDB4EF);

				// The second sound plays only when the new entry is Enable.
				if ( getCommandEnable(_ActiveCommandTbl[_SelectIndex]) == ContentEnable.Enable )
				{
					MenuSound.triggerSystem(0xAE7AE929);
				}
			}
			if ( moveCommandIcon != InventoryMenu.CommandIconType.None) {
				selectCommand(moveCommandIcon);
			}
		}

		/// <summary>
		/// Returns the first entry marked Enable, or 0 when there is none. For example, in Item
		/// mode with combining allowed, Use disabled and Combine enabled, it returns 1.
		/// OnlyIconDisable entries are passed over.
		/// </summary>
		private int getInitIndex()
		{
			for (int i=0; i<_ActiveCommandTbl.Length; ++i) {
				if (getCommandEnable(_ActiveCommandTbl[i]) == ContentEnable.Enable) {
					return i;
				}
			}
			return 0;
		}

		/// <summary>
		/// Steps one entry and wraps at both ends: in a table of 3, moving down from 2 gives 0 and
		/// moving up from 0 gives 2.
		/// </summary>
		private int getNextMoveIndex(int nowIndex, bool isPlus)
		{
			int index = isPlus ? nowIndex + 1 : nowIndex - 1;
			if (index < 0) {
				index = _ActiveCommandTbl.Length - 1;
			}
			else if (index >= _ActiveCommandTbl.Length) {
				index = 0;
			}
			return index;
		}

		private void clearResult()
		{
			Result = ResultType.NowSelecting;
			SelectedCommand = InventoryMenu.CommandIconType.None;
		}

		/// <summary>
		/// Resets every command panel, including those outside the active table, to DEFAULT or
		/// DISABLE from the current flags.
		/// </summary>
		private void allCommandUnfocus()
		{
			commandUnfocus(_PanelUse, InventoryMenu.CommandIconType.Use);
			commandUnfocus(_PanelSearch, InventoryMenu.CommandIconType.Search);
			commandUnfocus(_PanelCombine, InventoryMenu.CommandIconType.Combine);
			commandUnfocus(_PanelDiscard, InventoryMenu.CommandIconType.Discard);
			commandUnfocus(_PanelMove2Inventory, InventoryMenu.CommandIconType.Move2Inventory);
			commandUnfocus(_PanelMove2InventoryOne, InventoryMenu.CommandIconType.Move2InventoryOne);
			commandUnfocus(_PanelMove2ItemBox, InventoryMenu.CommandIconType.Move2ItemBox);
			commandUnfocus(_PanelMove2ItemBoxOne, InventoryMenu.CommandIconType.Move2ItemBoxOne);
		}

		private void commandUnfocus(GUIElementCache<Panel> panel, InventoryMenu.CommandIconType command)
		{
			if (panel == null || panel.Element == null) {
				return;
			}
			
			// Anything other than Enable, including OnlyIconDisable, uses DISABLE.
			string PlayStateName = (getCommandEnable(command) == ContentEnable.Enable) ? "DEFAULT" : "DISABLE";
			panel.Element.PlayState = PlayStateName;

			if ( command == InventoryMenu.CommandIconType.Combine ) setCombineIconHighlight();
		}

		/// <summary>
		/// Moves focus from SelectedCommand to command. The old panel drops to UNFOCUS or
		/// DISABLE_UNFOCUS unless it already rests in DEFAULT or DISABLE. The new panel goes to
		/// FOCUS or DISABLE_FOCUS unless it is already focused or selected. Reselecting the current
		/// command does nothing.
		/// </summary>
		private void selectCommand(InventoryMenu.CommandIconType command)
		{
			if (SelectedCommand == command) {
				return;
			}

			// None maps to no panel, so nothing is unfocused on the first call after clearResult.
			Panel panel = getCommandPanel(SelectedCommand);
			if (panel != null) 
			{
				if (getCommandEnable(SelectedCommand) == ContentEnable.Enable)
				{
					if ( panel.PlayState != "UNFOCUS" && panel.PlayState != "DEFAULT" ) panel.PlayState = "UNFOCUS";
				}
				else
				{
					if ( panel.PlayState != "DISABLE_UNFOCUS" && panel.PlayState != "DISABLE" ) panel.PlayState = "DISABLE_UNFOCUS";
				}
			}

			SelectedCommand = command;

			panel = getCommandPanel(SelectedCommand);
			if (panel != null) 
			{
				if (getCommandEnable(SelectedCommand) == ContentEnable.Enable)
				{
					if ( panel.PlayState != "FOCUS" && panel.PlayState != "SELECT" ) panel.PlayState = "FOCUS";
				}
				else
				{
					if ( panel.PlayState != "DISABLE_FOCUS" && panel.PlayState != "DISABLE_SELECT" ) panel.PlayState = "DISABLE_FOCUS";
				}
			}

			// The Combine highlight is refreshed only when focus arrives on Combine.
			if ( command == InventoryMenu.CommandIconType.Combine ) setCombineIconHighlight();
		}

		/// <summary>
		/// Returns null for None and for any command without a panel here.
		/// </summary>
		private Panel getCommandPanel(InventoryMenu.CommandIconType command)
		{
			switch (command) {
				case InventoryMenu.CommandIconType.Use:				return _PanelUse.Element;
				case InventoryMenu.CommandIconType.Search:			return _PanelSearch.Element;
				case InventoryMenu.CommandIconType.Combine:			return _PanelCombine.Element;
				case InventoryMenu.CommandIconType.Discard:			return _PanelDiscard.Element;
				case InventoryMenu.CommandIconType.Move2Inventory:	return _PanelMove2Inventory.Element;
				case InventoryMenu.CommandIconType.Move2ItemBox:	return _PanelMove2ItemBox.Element;
				case InventoryMenu.CommandIconType.Move2InventoryOne: return _PanelMove2InventoryOne.Element;
				case InventoryMenu.CommandIconType.Move2ItemBoxOne: return _PanelMove2ItemBoxOne.Element;
				default: break;
			}
			return null;
		}

		private void setCommandEnable(InventoryMenu.CommandIconType command, ContentEnable state)
		{
			_CommandEnableFlags[(int)command] = state;
		}

		private ContentEnable getCommandEnable(InventoryMenu.CommandIconType command)
		{
			return _CommandEnableFlags[(int)command];
		}

		private void clearCommandEnable(ContentEnable clearValue)
		{
			for (int i=0; i<_CommandEnableFlags.Length; ++i) {
				_CommandEnableFlags[i] = clearValue;
			}
		}

		/// <summary>
		/// The tutorial highlight plays DEFAULT only when Combine is Enable and UITutorialManager
		/// reports the inventory combine highlight as active; otherwise it plays DISABLE.
		/// </summary>
		private void setCombineIconHighlight()
		{
			if ( _PanelCombineHighlight.Element != null )
			{
				bool isEnableCombineTutorial = SingletonBehavior<UITutorialManager>.Instance.isEnableHighlightInventoryCombineIcon();

				if ( getCommandEnable(InventoryMenu.CommandIconType.Combine) == ContentEnable.Enable )
				{
					isEnableCombineTutorial = SingletonBehavior<UITutorialManager>.Instance.isEnableHighlightInventoryCombineIcon();
				}
				else
				{
					isEnableCombineTutorial = false;
				}

				_PanelCombineHighlight.Element.PlayState = ( isEnableCombineTutorial ) ? ( "DEFAULT" ) : ( "DISABLE" );
			}
		}
	}
}
