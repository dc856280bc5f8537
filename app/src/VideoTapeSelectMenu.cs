/*
 * Menu for choosing a video tape. On opening it pauses the game and lists the configured settings
 * whose item the player holds, or one placeholder with a no-item message when none is held.
 * onOpenUpdate runs an entry's FSM and requests close, and onClose unpauses and restores the
 * operation guide. updateGUI sets each entry's panel state from the selection and its check box
 * from global FSM flags.
 */
using System;
using System.Collections.Generic;

using via;
using via.gui;
using via.attribute;

namespace app
{

/** ビデオテープ選択メニュー */
public class VideoTapeSelectMenu : MenuBase
{
	[Serializable]
	public class SettingElement
	{
		public string ItemID = "";										//!< アイテムID
		public string Comment = "";
		[GlobalUserDataIdAttribute()] public Guid CheckedFlagNameId;	//!< チェックボックスに表示するフラグ名
		public string CheckedFlagName = "";
		[MessageId()] public Guid DispNameMsgID;						//!< 表示名のメッセージID
		public via.GameObjectRef ExecFsmObj;							//!< 指定したビデオテープ選択時に実行するFSM(指定しない場合は閉じるだけ)
	}

	/// <summary>
	/// Pairs a setting with its GUI panels: PanelElem shows focus state and PanelElem2's frame
	/// shows the check box.
	/// </summary>
	private class ListElement
	{
		public via.gui.Panel PanelElem;
		public via.gui.Panel PanelElem2;
		public via.gui.Text TextElem;
		public SettingElement Setting { get; set; }
		public ListElement( SettingElement setting ) { Setting = setting; }
	}

	private List<ListElement> _List = new List<ListElement>();


	private DrawMessageParam _DrawMsgParam = new DrawMessageParam();
	private SelectListMenu<ListElement> _ListMenu;

	[DataMemberAttribute()] private List<SettingElement> _Settings = new List<SettingElement>();	//!< 設定した内容

	// ビデオテープに未所持の場合選択不可で代わりにこの要素を表示する用
	private SettingElement _ListNoItemSetting;
	private ListElement _ListNoItem;

	//このGameObjectの外側からセットするもの
	private GameObject _MovieDispObject;

	public GameObject MovieDispObject
	{
		set{ _MovieDispObject = value; }
	}

	public List<SettingElement> Settings { get { return _Settings; } set { _Settings = value; } }

	/// <summary>
	/// Rebuilds _List on each open, so tapes picked up since the last open appear. With no tape
	/// held the list still gets one placeholder, so after this _List is never empty and _ListMenu
	/// is always set.
	/// </summary>
	protected override void onOpen()
	{
		pauseGame(true);

		// リストの作成
		_List.Clear();
		if( _Settings != null )
		{
			foreach( SettingElement setting in _Settings )
			{
				if( isGetVideoTape( setting.ItemID ) )
				{
					_List.Add( new ListElement( setting ) );
				}
			}
		}

		if( _List.Count > 0 )
		{
			_ListMenu = new SelectListMenu<ListElement>( _List );
		}
		else
		{
			// ビデオテープ未所持時はその旨を表示するメニュー
			_ListNoItemSetting = new SettingElement();
			_ListNoItemSetting.DispNameMsgID = MsgID.Menu_VideoTapeSelectNoItem;

			_ListNoItem = new ListElement( _ListNoItemSetting );

			_List.Add( _ListNoItem );
			_ListMenu = new SelectListMenu<ListElement>( _List );

			// NO_ITEMメッセージを表示する
			_DrawMsgParam = new DrawMessageParam();
			_DrawMsgParam.DispTime = 2.0f;
			SingletonBehavior<MessageSystem>.Instance.drawMessage( MsgID.Menu_VideoTapeSelectNoItem, _DrawMsgParam );
		}

        // もし標準でメニューが4つまで表示されてる場合は、表示を修正する
        if( 0 < _List.Count && _List.Count < 5)
        {
            // プログレスバーに表示 一個なら、video_menu0が、二個なら、video_menu1が
            int iNum = _List.Count-1;
            // Counts 1 to 4 pick video_menu0 to video_menu3, e.g. three entries give video_menu2;
            // five or more keep the current panel state.
            setPlayStatePanel("video_menu"+iNum.ToString());
        }

		GameObject.DrawSelf = false;
	}

	/// <summary>
	/// Ends the guide shown with this menu, resumes the game paused in onOpen and starts guide2.
	/// </summary>
	protected override void onClose()
	{
		endGuideIcon( "" );									//選曲メニューを閉じるガイド
		pauseGame(false);
		GuideIcon.SettingData settingData = new GuideIcon.SettingData();			//操作説明ガイド
		settingData.GuideID = "guide2";
		startGuideIcon( settingData, "" );
	}

	/// <summary>
	/// Whenever the list holds an entry, the last entry's FSM is started and close is requested on
	/// the first update. In the list menu path, Decide runs the selected entry's FSM and Cancel
	/// only closes.
	/// </summary>
	protected override void onOpenUpdate()
	{
		if(_List.Count>=1)//リストに要素があるとき
		{
			ListElement selected = _List[_List.Count -1];//最後の要素を指定

			executeFSM( selected.Setting.ExecFsmObj.Target );

			RequestClose = true;
			return;
		}

		SelectListMenuResult result = _ListMenu.update();

		if( result == SelectListMenuResult.Decide )
		{
			ListElement selected = _ListMenu.getSelectElement();

			executeFSM( selected.Setting.ExecFsmObj.Target );

			RequestClose = true;
		}
		else if( result == SelectListMenuResult.Cancel )
		{
			RequestClose = true;
		}

		updateGUI();
	}

	/// <summary>
	/// True if any inventory object carries an Item, on itself or else the first found among its
	/// children, whose ItemDataID equals itemID; no player or inventory gives false.
	/// </summary>
	private bool isGetVideoTape( string itemID )
	{
		GameObject player = GameManager.getPlayer();

		if( player != null )
		{
			Inventory inv = player.getComponent<Inventory>();
			if( inv != null )
			{
				foreach( GameObject item in inv.InventryList )
				{
					Item itemScript = item.getComponent<Item>();
					if( itemScript == null )
					{
						List<Item> children = new List<Item>();

						Util.getComponentsInChildren<Item>( item, children );
						if( children.Count > 0 )
						{
							itemScript = children[0];
						}
					}

					if( itemScript && itemScript.ItemDataID == itemID )
					{
						 return true;
					}
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Starts the Fsm on the given object; a null object or one without an Fsm does nothing, so the
	/// entry only closes the menu.
	/// </summary>
	private void executeFSM( GameObject execFsmObj )
	{
		if( execFsmObj != null )
		{
			via.fsm.Fsm fsm = execFsmObj.getSameComponent<via.fsm.Fsm>();

			if( fsm != null )
			{
				fsm.setExecute( true );
			}
		}
	}

	private void updateGUI()
	{
		if( _List.Count > 0)
		{
			// 子要素の名前などの設定
			foreach( ListElement elem in _List )
			{
				int index = _List.IndexOf( elem );
				bool isSelect = ( index == _ListMenu.SelectListIndex );

				updateListElementGUI( elem, isSelect, true );
			}
		}
	}

	/// <summary>
	/// Selected entries play SELECT; an entry that was SELECT or UNFOCUS plays UNFOCUS, others
	/// DEFAULT, so UNFOCUS stays after focus leaves. For the check box the flag ID wins over the
	/// flag name, frame 1 means the flag is true, and neither set gives frame 0.
	/// </summary>
	private void updateListElementGUI( ListElement elem, bool isSelect, bool isDispCheckBox )
	{
		if( isSelect )
		{
			setPlayStatePanel( elem.PanelElem, "SELECT", false );
		}
		else
		{
			if( getPlayStatePanel( elem.PanelElem ) == "SELECT" )
			{
				setPlayStatePanel( elem.PanelElem, "UNFOCUS", false );
			}
			else if( getPlayStatePanel( elem.PanelElem ) == "UNFOCUS")
			{
				setPlayStatePanel( elem.PanelElem, "UNFOCUS", false );
			}
			else
			{
				setPlayStatePanel( elem.PanelElem, "DEFAULT", false );
			}
		}

		if( isDispCheckBox )
		{
			if( elem.Setting.CheckedFlagNameId != Guid.Empty )
			{
				if( GameManager.getFsmGlobalBoolValueId( elem.Setting.CheckedFlagNameId ) == true )
				{
					elem.PanelElem2.PlayFrame = 1;
				}
				else
				{
					elem.PanelElem2.PlayFrame = 0;
				}
			}
			else if( elem.Setting.CheckedFlagName != "" )
			{
				if( GameManager.getFsmGlobalBoolValue( elem.Setting.CheckedFlagName ) == true )
				{
					elem.PanelElem2.PlayFrame = 1;
				}
				else
				{
					elem.PanelElem2.PlayFrame = 0;
				}
			}
			else
			{
				elem.PanelElem2.PlayFrame = 0;
			}

		}
	}
}

}
