/*
 * Runs a save/load slot menu and a first-boot system-data sequence as one step machine that
 * onOpenUpdate drives through _Step. onOpen builds SaveFileDetailList from
 * SaveService.SaveFileDetailTbl sorted by slot, fills the scroll list, and registers an enter
 * handler and an update handler for every Step value. Each time the selection changes, the rows
 * are redrawn and StepParam entries record which step a Decide on that row leads to; getNextStep
 * later looks that step up. In FirstSystemSave mode the list is hidden, and the steps chain
 * through cutin messages to check, load or save system data before handing over to a language
 * screen or the Title chapter. The cutin handles, the list and the player references are shared
 * across steps and are cleared in onClosed.
 */
using System;
using System.Collections.Generic;
using via;

using via.gui;
using via.storage.saveService;

using via.storage;
using app.Command;
using app.cutin;

namespace app
{
/// <summary>
/// セーブメニュー
/// </summary>
public class SaveMenu : MenuBase
{
	#region private variable
	/// <summary>
	/// Yes/no cutin handle, reused by the load, save, no-data and retry steps; each update step
	/// reads Result only once MenuHandle reports closed.
	/// </summary>
	private CutinHandle2Choice _cutinHandle = null;
	/// <summary>
	/// One-button message cutin handle used for the load-error, save-error and no-save messages.
	/// </summary>
	private CutinHandle1Button _cutinHandle2 = null;
	/// <summary>
	/// No-input cutin handle for the saving, autosave and system-check notices; the step that
	/// watches it also requests its close.
	/// </summary>
	private CutinHandleNoInput _cutinHandle3 = null;

	/// <summary>
	/// Counts updates since entering Main; Pause and Cancel are ignored until it exceeds 1.
	/// </summary>
	private int	_DisableCloseFrameCnt;

	/// <summary>
	/// Cached lookup of the scroll list under c_saveslot; onOpen recreates it on every opening.
	/// </summary>
	private GUIElementCache<ScrollList>	 _List;
	/// <summary>
	/// Row-indexed source for the list: row i shows entry i. In SaveInGame, entry 0 is null and
	/// stands for the new-data row.
	/// </summary>
	private List<SaveFileDetail> SaveFileDetailList;
	/// <summary>
	/// Set once the save request has been sent; it switches updateStepSaveGame from waiting on the
	/// confirm cutin to waiting on SaveDataManager.
	/// </summary>
	private bool _NowSaving;
	/// <summary>
	/// Becomes true when the system check finds no system data; it is reset only on entering
	/// SystemDataCheck.
	/// </summary>
	private bool _CheckSuccess;

	private via.GameObject _PlayerGameObj;
	private IPlayerOrder _PlayerOrder;

	//-------------------------------------------------------------
	// class
	//-------------------------------------------------------------
	private class StepParam
	{
		/// <summary>
		/// Links a list row (GUIElemNo is compared with the list's SelectedIndex) to the step that
		/// Decide enters and to the guide description shown while that row is selected.
		/// </summary>
		public Step		Step;
		public int		GUIElemNo;
		public System.Guid	GuideDescriptMsgID;
		
		public StepParam(Step step, int elemNo, System.Guid guideMsgID)
		{
			Step = step;
			GUIElemNo = elemNo;
			GuideDescriptMsgID = guideMsgID;
		}
	};
	/// <summary>
	/// Holds one message ID per platform; getMsgID returns the PS4 ID on PS4, the Xbox One ID on
	/// Xbox One, and the PC ID in every other case.
	/// </summary>
	private class MultiMessage
	{
		public System.Guid PS4MsgID;
		public System.Guid XB1MsgID;
		public System.Guid PCMsgID;
		
		public MultiMessage( System.Guid msgPS4, System.Guid msgXB1, System.Guid msgPC)
		{
			PS4MsgID = msgPS4;
			XB1MsgID = msgXB1;
			PCMsgID = msgPC;
		}
		
		public System.Guid getMsgID()
		{
			if( OptionManager.isPlatformPS4() == true )
			{
				return PS4MsgID;
			}
			else
			if( OptionManager.isPlatformXBOXONE() == true )
			{
				return XB1MsgID;
			}
			else
			{
				return PCMsgID;
			}
		}
	};
	
	#endregion

    /// <summary>
    /// 手動セーブメニューのリストの番号
    /// </summary>
    private enum ListElemID
    {
        Restart = 0,
        End			// 本編終了へ
    }

    /// <summary>
    /// 動作モードを指定する
    /// </summary>
    public enum ModeDef
    {
        LoadTitleMenu,          // ロードメニュー(タイトルから)
        LoadInGame,             // ロードメニュー（ゲーム中から）
        SaveInGame,             // セーブメニュー（ゲーム中から）
		FirstSystemSave
    }

	/// <summary>
	/// Main, LoadGame and SaveGame serve the slot list, and the remaining values form the
	/// FirstSystemSave system-data sequence; each value is registered in onOpen and passed to
	/// _Step.changeStep as an int.
	/// </summary>
	private enum Step
	{
		Main,
		LoadGame,
		SaveGame,
		SyatemDataMessAutoSave,
		SystemDataCheck,
		SystemDataLoad,
		SyatemDataMessLoadError,
		SyatemDataMessNoData,
		SystemDataSave,
		SyatemDataMessSaveError,
		SyatemDataMessRetry,
		SyatemDataMessNoSave,
		SystemDataExit,
	};
	
	private ProcStepHelper	_Step = new ProcStepHelper();				// ステップ制御
	private List<StepParam>	_StepParam = new List<StepParam>();			// ステップ制御データ

	/// <summary>
	/// onOpen reads Mode to choose pausing, draw layer, list contents and the first step, so it has
	/// to be set before the menu opens.
	/// </summary>
	public ModeDef	Mode
	{
		get;
		set;
	}
	
	/// <summary>
	/// While this is true, onOpenUpdate runs no step handler; onOpen resets it to false.
	/// </summary>
	public bool IsMainMenuReturn
	{
		get;
		set;
	}
	
	//-------------------------------------------------------------
	// システム
	//-------------------------------------------------------------
	/// <summary>
	/// 開始関数
	/// 一度しか呼ばれない
	/// </summary>
	override protected void onStart()
	{
	}
    
	/// <summary>
	/// 開始処理
	/// メニュー開始時に毎回呼ばれる
	/// </summary>
	override protected void onOpen()
	{
		IsMainMenuReturn = false;
		// LoadTitleMenu explicitly unpauses, LoadInGame leaves the pause state as it is, and
		// SaveInGame and FirstSystemSave pause.
		switch( Mode )
		{
		case ModeDef.LoadTitleMenu:
			// ポーズしない
			pauseGame(false);
			break;
		case ModeDef.LoadInGame:
			break;
		default:
			// ポーズ
			pauseGame(true);
			break;
		}
        if( Mode == ModeDef.LoadInGame )
        {
		    setSegment( GUISegmentOrder.StaffRoll );	// ゲーム側（皿やアイテムのフォーラル）より下に表示して、演出関係（暗くして一部を明るくするなど）に隠れるように
		}
		else
		{
		    setSegment( GUISegmentOrder.StaffRollBG );	// ゲーム側（皿やアイテムのフォーラル）より下に表示して、演出関係（暗くして一部を明るくするなど）に隠れるように
		}

		GUIController GUICon = new GUIController(GameObject);
		// The cache is rebuilt on every open; its Element may be null, and most later uses check
		// for that.
		this._List = new GUIElementCache<ScrollList>("c_saveslot/c_itemscroll", GUICon);
		
		// Row-to-step entries from an earlier opening are dropped here, before the manual
		// selecteionChanged call below adds new ones.
		this._StepParam.Clear();
		
		// 一緒暗くする
		Panel	abcdpanel = getGUIElement<Panel>("c_saveslot");
		if( Mode == ModeDef.LoadTitleMenu )
		{
			// 通常メニュー
			setPlayStatePanel(abcdpanel, "MAINMENU");
		}
		else
		{
			// 中断から入ったパターン
			setPlayStatePanel(abcdpanel, "DEFAULT");
		}
		
		// セーブデータの状態表示の用意をする
		this.SaveFileDetailList = new List<SaveFileDetail>();
        // In save mode, row 0 is the null new-data entry, so real saves start at row 1.
        if( Mode == ModeDef.SaveInGame )
        {
			// 末尾にNewData登録
			this.SaveFileDetailList.Add(null);
		}
        if( Mode != ModeDef.FirstSystemSave )
        {
			// ソートした形でセーブデータリストを作る
			List<SaveFileDetail> SaveFileDetailListTmp = new List<SaveFileDetail>();
			
			foreach(SaveFileDetail detail in SaveService.SaveFileDetailTbl)
			{
				SaveFileDetailListTmp.Add( detail );
			}
			
			// Sorts ascending by Slot by subtraction; the new-data entry already added stays first
			// because it is not part of this temporary list.
			SaveFileDetailListTmp.Sort(delegate (SaveFileDetail a, SaveFileDetail b)
				{
					return a.Slot - b.Slot;
				}
			);
			// 表示の仕方が違うため先頭を抜く処理に変更
			foreach(SaveFileDetail detail in SaveFileDetailListTmp)
			{
                    // Save mode drops slot 0 (the auto save) through Slot > 0, while load modes
                    // keep it, so it becomes row 0. Entries with negative slots are dropped in
                    // both cases. Example: slots {2, 0, 1} give rows slot0, slot1, slot2 when
                    // loading and null, slot1, slot2 when saving.
                    if( Mode == ModeDef.SaveInGame )
                    {
                        // セーブ時はAutoをリストから排除
			            if( detail.Slot > 0 )
			            {
				            this.SaveFileDetailList.Add(detail);
                        }
                    }
                    else
                    {
			            if( detail.Slot >= 0 )
			            {
				            this.SaveFileDetailList.Add(detail);
                        }
                    }
			}
			if( this._List.Element != null )
			{
				// 使用するので表示と入力可にする
				this._List.Element.Visible = true;
				this._List.Element.Interactive = true;

				// 一度に表示するアイテム数と全アイテム数を設定
                if( this.SaveFileDetailList.Count >= 8 )
                {
                    // これ以上の数を表示したくないので
                    this._List.Element.ItemCount = 8;
                }
                else
                {
				    // ItemCount is the number of visible rows, capped at 8, and ItemMax is the
				    // total; for example, 12 entries show 8 rows and scroll through 12.
				    this._List.Element.ItemCount = (uint)this.SaveFileDetailList.Count;
				}
				this._List.Element.ItemMax = (uint)this.SaveFileDetailList.Count;

				// 項目が増減した場合に呼ばれるコールバック
                this.ReserveFirstSelectionChangeSE = true;        // 最初に呼ばれた時は移動していないのでSE無しにする
                // Called once by hand so the rows and _StepParam are filled before any input; the
                // flag set just above keeps this first call silent.
                this.selecteionChanged();
				this._List.Element.SelectionChanged = selecteionChanged;
			}
		}
		
		// プレイヤー操作
		this._PlayerGameObj = GameManager.getPlayer();
		// When there is no player object, _PlayerOrder stays null and setPlayerControll does
		// nothing, both here and in onClose.
		if (this._PlayerGameObj)
		{
			this._PlayerOrder = Util.getCharacterOrder<IPlayerOrder>(this._PlayerGameObj);
		}
		else
		{
			this._PlayerOrder = null;
		}
		setPlayerControll(false);
		
        // Each Step value gets an enter handler (changeStep…, taking an int) and an update handler
        // (updateStep…) in one ProcStepHelper element.
        _Step.clearElement();
        // メニュー操作
        _Step.addElement( new ProcStepHelper.Element( (int)Step.Main               , changeStepMain               , updateStepMain ) );
        _Step.addElement( new ProcStepHelper.Element( (int)Step.LoadGame           , changeStepLoadGame           , updateStepLoadGame ) );
        _Step.addElement( new ProcStepHelper.Element( (int)Step.SaveGame			, changeStepSaveGame			, updateStepSaveGame ) );
        _Step.addElement( new ProcStepHelper.Element( (int)Step.SyatemDataMessAutoSave		, changeStepSyatemDataMessAutoSave		, updateStepSyatemDataMessAutoSave ) );
        _Step.addElement( new ProcStepHelper.Element( (int)Step.SystemDataCheck	, changeStepSystemDataCheck		, updateStepSystemDataCheck ) );
        _Step.addElement( new ProcStepHelper.Element( (int)Step.SystemDataLoad		, changeStepSystemDataLoad		, updateStepSystemDataLoad ) );
        _Step.addElement( new ProcStepHelper.Element( (int)Step.SyatemDataMessLoadError		, changeStepSyatemDataMessLoadError		, updateStepSyatemDataMessLoadError ) );
        _Step.addElement( new ProcStepHelper.Element( (int)Step.SyatemDataMessNoData		, changeStepSyatemDataMessNoData		, updateStepSyatemDataMessNoData ) );
        _Step.addElement( new ProcStepHelper.Element( (int)Step.SystemDataSave		, changeStepSystemDataSave		, updateStepSystemDataSave ) );
        _Step.addElement( new ProcStepHelper.Element( (int)Step.SyatemDataMessSaveError		, changeStepSyatemDataMessSaveError		, updateStepSyatemDataMessSaveError ) );
        _Step.addElement( new ProcStepHelper.Element( (int)Step.SyatemDataMessRetry		, changeStepSyatemDataMessRetry		, updateStepSyatemDataMessRetry ) );
        _Step.addElement( new ProcStepHelper.Element( (int)Step.SyatemDataMessNoSave		, changeStepSyatemDataMessNoSave		, updateStepSyatemDataMessNoSave ) );
        _Step.addElement( new ProcStepHelper.Element( (int)Step.SystemDataExit		, changeStepSystemDataExit		, updateStepSystemDataExit ) );
		
		// During the system-data sequence the list is hidden and the menu itself is not drawn, so
		// only the cutins are seen.
		if( Mode == ModeDef.FirstSystemSave )
		{
			// 非表示にして入力不可にして自動で起動時データをみにいく
			this._List.Element.Visible = false;
			this._List.Element.Interactive = false;
			
			// With EnableBehavior the autosave notice is skipped and the check starts at once.
			if( AAASceneTransitionController.EnableBehavior == true )
			{
				// システムデータ有効はビヘイビア使用時
				this._Step.changeStep( (int)Step.SystemDataCheck );
			}
			else
			{
				// システムデータは表示を行わない
				this._Step.changeStep( (int)Step.SyatemDataMessAutoSave );
			}

			base.GameObject.DrawSelf = false;
		}
		else
		{
			this._Step.changeStep( (int)Step.Main );

			// sel_slot画面のガイド
			GuideIcon.SettingData Data = new GuideIcon.SettingData("guide0", System.Guid.Empty);
			// The guide starts with no description; updateMainGuideIcon then sets the description
			// stored for the selected row.
			startGuideIcon( Data, "" );
			updateMainGuideIcon();
		}

		// The enter sound plays only in the in-game modes, matching the exit sound in onClose.
		if( Mode == ModeDef.LoadInGame || Mode == ModeDef.SaveInGame )
		{
			MenuSound.triggerSystem(MenuSound.MenuSoundTrigger.Enter);
		}
	}

	/// <summary>
	/// Set true just before the manual call in onOpen so that call plays no cursor sound; every
	/// later call plays Cursol.
	/// </summary>
	private bool ReserveFirstSelectionChangeSE;
    /// <summary>
    /// リスト選択位置変更したときに呼ばれるコールバック 
    /// </summary>
    private void selecteionChanged()
    {
		if( this.ReserveFirstSelectionChangeSE == true )
		{
			// 初回の切り替わりなので処理しない
			this.ReserveFirstSelectionChangeSE = false;
		}
		else
		{
			// 移動した時だけ鳴らす
			MenuSound.triggerSystem( MenuSound.MenuSoundTrigger.Cursol );
		}
		
		// Items are the list's row objects, and each carries the ListIndex of the data it shows.
		// Every pass appends one StepParam per row without removing older ones, and the Find in
		// getNextStep returns the first match, so for a given index the entry added first is the
		// one used.
		foreach( SelectItem Item in this._List.Element.Items )
		{
			bool isSaveFileData = false;
			
			// 表示するデータがないケースがある
			Item.Enabled = true;
			
			// Row 0 in save mode is the new-data row: all its text is cleared, the day field is
			// set from a message ID, and Decide leads to SaveGame.
			if( Mode == ModeDef.SaveInGame && Item.ListIndex == 0)
			{
				setSlotText(Item, "m_number", "");
				setSlotText(Item, "m_chapter", "");
				setSlotText(Item, "m_place", "");
				setSlotText(Item, "m_difficulty", "");
				setSlotText(Item, "m_time", "");
				setSlotText(Item, "m_objective", "");
				setSlotTextId(Item, "m_day", MsgID.Menu_SaveLoad_NewData);

				_StepParam.Add(new StepParam(Step.SaveGame,   Item.ListIndex, MsgID.Menu_SaveLoad_SaveDataSelect));
			}
			else
			{
				// The number shown is the row, not Slot; for example, in save mode with slots 0
				// and 3, row 1 holds slot 3 but shows 1.
				setSlotText(Item, "m_number", Item.ListIndex.ToString());
				
				// Null for rows past the list end; the null save-mode row 0 is handled in the
				// branch above.
				SaveFileDetail Data = getSaveFileDetail(Item.ListIndex);
				if( Data != null )
				{
                    // オートセーブの場合、番号の表示をAUTOにする
				    if( Data.Slot == 0 )
				    {
                        setSlotText(Item, "m_number", "AUTO");
                    }

					// SubTitle はチャプタ名/プレース名/難易度/プレイ時間/目的/ を格納している
					string[] Split = Data.SubTitle.Split( '/' );
					if( Split.Length >= 5 )
					{
						setSlotText(Item, "m_place", Split[1]);
						setSlotText(Item, "m_difficulty", Split[2]);
						setSlotText(Item, "m_time", Split[3]);
						setSlotText(Item, "m_objective", Split[4]);

						// LastUpdateTimeStamp is passed to the DateTime(long) constructor as a
						// tick count and shown in the current culture's default format.
						string DateTimeStr = new DateTime( Data.LastUpdateTimeStamp ).ToString();
						setSlotText(Item, "m_day", DateTimeStr);
					}
					else
					{
						setSlotText(Item, "m_place", "");
						setSlotText(Item, "m_difficulty", "");
						setSlotText(Item, "m_time", "");
						setSlotText(Item, "m_objective", "");
						setSlotText(Item, "m_day", "");
					}

					isSaveFileData = true;
					if( Mode != ModeDef.SaveInGame )
					{
						// セーブデータがある場合は 読み込み
						// セーブモードではセーブデータがあっても選択して問題ない
						_StepParam.Add(new StepParam(Step.LoadGame,   Item.ListIndex, MsgID.Menu_Title_LoadGame_Desc));
					}
					else
					{
						// セーブデータがある場合は 保存
						_StepParam.Add(new StepParam(Step.SaveGame,   Item.ListIndex, MsgID.Menu_SaveLoad_SaveDataSelect));
					}
				}
				
				// 表示するデータがない場合は、 NO DATA にする
				if( false == isSaveFileData )
				{
					// 右の文字を全てけす
					setSlotText(Item, "m_chapter", "");
					setSlotText(Item, "m_place", "NO DATA");
					setSlotText(Item, "m_difficulty", "");
					setSlotText(Item, "m_time", "");
					setSlotText(Item, "m_objective", "");
					setSlotText(Item, "m_day", "");

					// PS4のときはデータがなくても選択できるようにする
					if( OptionManager.isPlatformPS4()== true )
					{
						if( Mode != ModeDef.SaveInGame )
						{
							// セーブデータがない場合も 読み込み
							_StepParam.Add(new StepParam(Step.LoadGame,   Item.ListIndex, MsgID.Menu_Title_LoadGame_Desc));
						}
						else
						{
							// セーブデータがない場合は どのスロットにでも 保存
							_StepParam.Add(new StepParam(Step.SaveGame,   Item.ListIndex, MsgID.Menu_SaveLoad_SaveDataSelect));
						}
					}
					else
					{
						if( Mode != ModeDef.SaveInGame )
						{
							// セーブデータがない場合は NO DATA
							_StepParam.Add(new StepParam(Step.Main,   Item.ListIndex, MsgID.Menu_SaveLoad_LoadDataSelect));
						}
						else
						{
							// セーブデータがない場合は どのスロットにでも 保存
							_StepParam.Add(new StepParam(Step.SaveGame,   Item.ListIndex, MsgID.Menu_SaveLoad_SaveDataSelect));
						}
					}
				}
			}
		}
    }

	/// <summary>
	/// Maps a list row to its detail; rows at or past the end give null, which callers treat as an
	/// empty slot or answer by using the row number as the slot.
	/// </summary>
	private SaveFileDetail getSaveFileDetail(int index)
	{
		if( index >= this.SaveFileDetailList.Count )
		{
			return null;
		}
		
		return this.SaveFileDetailList[ index ];
	}

	//--------------------------------------------------------
	// 
	//--------------------------------------------------------
    private void setSlotText(SelectItem Item, string textElement, string disptext)
    {
		// A null item, or a child element that is missing or not a Text, is ignored without any
		// message.
		if(Item != null)
		{
			Text Msg = Item.getObject(textElement) as Text;
			if(Msg != null)
			{
				Msg.Message = disptext;
			}
		}
	}

    /// <summary>
    /// Same lookup as setSlotText, but it sets a message ID for localized text instead of a literal
    /// string.
    /// </summary>
    private void setSlotTextId(SelectItem Item, string textElement, System.Guid disptextId)
    {
		if(Item != null)
		{
			Text Msg = Item.getObject(textElement) as Text;
			if(Msg != null)
			{
				Msg.MessageId = disptextId;
			}
		}
	}
	
	/// <summary>
	/// 動作終了処理
	/// </summary>
	override protected void onClose()
	{
		// onClose does not change the pause state; pauseGame(false) is called on the cancel path
		// in updateStepMain and after a finished save.
		if( this._List.Element != null )
		{
			// 使用しない
			this._List.Element.Interactive = false;	// True なら入力受付
		}
		
		endGuideIcon("");
		setPlayerControll(true);

		if( Mode == ModeDef.LoadInGame || Mode == ModeDef.SaveInGame )
		{
			MenuSound.triggerSystem(MenuSound.MenuSoundTrigger.Exit);
		}
	}
    
	/// <summary>
	/// 動作終了後処理
	/// </summary>
	override protected void onClosed()
	{
		// References are dropped after closing; onOpen fetches the player again, and the steps
		// open new cutins.
		_PlayerGameObj = null;
		_PlayerOrder = null;

		_cutinHandle = null;
		_cutinHandle2 = null;
		_cutinHandle3 = null;
	}
	
	/// <summary>
	/// 次のステップを取得する
	/// このクラスは、決定したリスト番号に従って、ステップ制御を切り替えるので、
	/// その仕組みを用意する
	/// </summary>
	private Step getNextStep()
	{
		// Looks up the entry by SelectedIndex. No entry gives Main, which updateStepMain treats as
		// nothing to do.
		StepParam	Param = this._StepParam.Find(delegate(StepParam e)
		{
			return e.GUIElemNo == this._List.Element.SelectedIndex;
		} );
		
		if( Param != null )
		{
			return Param.Step;
		}
		
		return Step.Main;
	}
	
	private string getMainSelectItemName()
	{
		if( this._List.Element == null )
		{
			return "";
		}
		else
		{
			// Uses CursorIndex, while the step lookups use SelectedIndex; the name only serves to
			// skip the guide update when it is empty.
			return this._List.Element.Items[this._List.Element.CursorIndex].Name;
		}
	}
	
	/// <summary>
	/// ステップ：メインメニュー
	/// </summary>
	protected void changeStepMain(int breforeStep)
	{
		// Restarting the counter on every entry to Main, including a return after declining a
		// cutin, blocks Cancel again for the first updates.
		this._DisableCloseFrameCnt = 0;
	}
	
	protected void updateStepMain()
	{
		//@--- ガイド更新
		this.updateMainGuideIcon();

		// カットインが表示中の場合は、操作しない
		if( SingletonBehavior<MenuManager>.Instance.isClosedCutin(false) == false )
		{
			return;
		}
		
		// 表示した時点でおすとSE再生されるぽいので、一定時間は入力を禁止する
		if( this._DisableCloseFrameCnt > 1 )
		{
			if( SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(UICommandID.Pause, true) == true
			||	SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(UICommandID.Cancel, true) == true )
			{
				// 終了
				this.RequestClose = true;
				if( this._List.Element != null )
				{
					// 使用しない
					this._List.Element.Interactive = false;	// True なら入力受付
				}
				
				// ポーズ解除 （ロードメニュー時は常にポーズはしない
				if( Mode != ModeDef.LoadInGame )
				{
					pauseGame(false);
				}

				return;
			}
		}
		else
		{
			++this._DisableCloseFrameCnt;
		}
		
		// 選択
		if( SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(UICommandID.Decide, true) == true )
		{	
			// カーソル
			Step next = getNextStep();
			// Rows whose StepParam is Main, such as empty slots when loading on non-PS4 platforms,
			// play no sound and keep the list active.
			if( next != Step.Main)
			{
				MenuSound.triggerSystem( MenuSound.MenuSoundTrigger.Decision );
			
				if( this._List.Element != null )
				{
					// 使用しない
					this._List.Element.Interactive = false;	// True なら入力受付
				}
			
				this._Step.changeStep( (int)next );
			}
		}
	}
	
	protected void changeStepLoadGame(int breforeStep)
	{
		// Yes-No カットイン
		_cutinHandle = SingletonBehavior<MenuManager>.Instance.openCutinYesNo(
			MsgID.Cutin_menu0,
			false,
			false,
			CutinMenu.Category.Normal,
			getCutinVrTrackParamIndex());
		// The menu stops drawing while the cutin asks; declining restores drawing and list input.
		base.GameObject.DrawSelf = false;
	}
	
	protected void updateStepLoadGame()
	{
		if( _cutinHandle.MenuHandle.isClosed() )
		{
			if( _cutinHandle.Result == CutinHandle2Choice.ResultDef.Select1 )
			{
				// はい
				// ロード
				int SlotNo = this._List.Element.SelectedIndex;
				SaveFileDetail sfd = this.getSaveFileDetail(SlotNo);
				if( sfd != null )
				{
		            // 実データのスロット番号を取得
					SlotNo = sfd.Slot;
				}
				// autoフラグは使っていないので false を指定
				SingletonBehavior<SaveDataManager>.Instance.loadFileAutoRequest( SlotNo, false);
				// 終了
				this.RequestClose = true;
			}
			else
			{
				// いいえ
				// 再開画面へ
				base.GameObject.DrawSelf = true;
				this._List.Element.Interactive = true;
				this._Step.changeStep((int)Step.Main);
			}
			
            // Cleared after the result is used so it is not read again.
            this._cutinHandle = null;
		}
	}

	protected void changeStepSaveGame(int breforeStep)
	{
		// Yes-No カットイン
		_NowSaving = false;
		_cutinHandle = SingletonBehavior<MenuManager>.Instance.openCutinYesNo(
			MsgID.Menu_SaveLoad_SaveConfirm,
			false,
			false,
			CutinMenu.Category.Normal,
			getCutinVrTrackParamIndex());
		base.GameObject.DrawSelf = false;
	}
	
	protected void updateStepSaveGame()
	{
		if( this._NowSaving == false )
		{
			if( _cutinHandle.MenuHandle.isClosed() )
			{
				if( _cutinHandle.Result == CutinHandle2Choice.ResultDef.Select1 )
				{
					// はい
		            // スロット位置
		            int slotNo = this._List.Element.SelectedIndex;
		            // ニューデータか
		            if( slotNo == 0 )
		            {
		                // New-data row: the loop ends at one past the highest existing Slot, or at
		                // 1 when there is none, and gaps are not reused. Trace with slots 1, 2, 5:
		                // 1→2, 2→3, then 5≥3 gives 6, so the save goes to slot 6. The null entry
		                // is skipped.
		                slotNo = 1; // テンポラリ 末尾+1にしておく
		                foreach( SaveFileDetail sfd in this.SaveFileDetailList )
		                {
		                    if( sfd == null )
		                    {
		                        continue;
		                    }
		                    else if( sfd.Slot < slotNo )
		                    {
		                            continue;
		                    }
		                    else
		                    {
		                        slotNo = sfd.Slot + 1;
		                    }
		                }
		            }
		            else
		            {
		                // データがある状態
		                // 実データのスロット番号を取得
						SaveFileDetail sfd = this.getSaveFileDetail(slotNo);
						// Existing row: its Slot is used; a row past the list end keeps the row
						// index as the slot number.
						if( sfd != null )
						{
		                    slotNo = sfd.Slot;
		                }
		            }
		            // The request receives this menu's GameObject; from here the step waits on
		            // isNowSaving instead of on the cutin.
		            SingletonBehavior<SaveDataManager>.Instance.saveFileAutoRequest( base.GameObject, null, slotNo, true );
					// データ保存の案内を行う
					this._NowSaving = true;
					// The no-input saving notice stays open until the save finishes, and the else
					// branch below then requests its close.
					this._cutinHandle3 = SingletonBehavior<MenuManager>.Instance.openCutinNoInput( MsgID.Menu_SaveLoad_Saving, true, true, CutinMenu.Category.Normal, getCutinVrTrackParamIndex());
				}
				else
				{
					// いいえ
					// 再開画面へ
					this._List.Element.Interactive = true;
					this._Step.changeStep((int)Step.Main);
					base.GameObject.DrawSelf = true;
				}
				
	            this._cutinHandle = null;
			}
		}
		else
		{
			// データ保存が完了したら戻る
			if( SingletonBehavior<SaveDataManager>.Instance.isNowSaving() == false )
			{
				// ポーズ解除
				pauseGame(false);

				// 終了
				this.RequestClose = true;

				// Closed last, after the unpause and RequestClose; this handle was set when the
				// save was requested.
				this._cutinHandle3.MenuHandle.requestClose();
			}
		}
	}

    override protected void onOpenUpdate()
    {
		// While IsMainMenuReturn is true, the menu stays frozen in its current step.
		if( IsMainMenuReturn == false )
		{
			// ステップ実行
			_Step.update();
		}
    }

	private void updateMainGuideIcon()
	{	
		// リストの項目名
		string SelectItemName = this.getMainSelectItemName();
		// No list element means no guide change.
		if( SelectItemName == "" )
		{
			return;
		}
		
			// ガイド切り替え
			GuideIcon.SettingData Data = new GuideIcon.SettingData();
			Data.GuideID = "guide0";

			// Same lookup as getNextStep; when no entry matches, Desc_MessageID keeps its default
			// value.
			StepParam	Param = this._StepParam.Find(delegate(StepParam e)
			{
				return (e.GUIElemNo == this._List.Element.SelectedIndex) ;
			} );
			
			if( Param != null )
			{
				Data.Desc_MessageID = Param.GuideDescriptMsgID;
			}

			startGuideIcon(Data, "");
	}

	protected void changeStepSyatemDataMessAutoSave(int breforeStep)
	{
		// The saving icon is enabled together with the notice, and fadeOutSavingIcon runs when the
		// notice is closed.
		SingletonBehavior<MenuManager>.Instance.enableSavingIcon();
		_cutinHandle3 = SingletonBehavior<MenuManager>.Instance.openCutinNoInput( MsgID.Cutin_autosave, true, true, CutinMenu.Category.Normal, getCutinVrTrackParamIndex());
		// Entry time in seconds; the notice stays open at least 1.5 s after it.
		this._DispWait = via.Application.UpTimeSecond;
	}
	private float _DispWait;

	protected void updateStepSyatemDataMessAutoSave()
	{
		// 終了
		if( via.Application.UpTimeSecond > this._DispWait + 1.5f )
		{
			// The isClose/isClosed guard sends the close request only once; later updates wait for
			// isClosed and then move to the system check.
			if( _cutinHandle3.MenuHandle.isClose() == false
			&&	_cutinHandle3.MenuHandle.isClosed() == false )
			{
				SingletonBehavior<MenuManager>.Instance.fadeOutSavingIcon();
				_cutinHandle3.MenuHandle.requestClose();
			}

			if( _cutinHandle3.MenuHandle.isClosed() == true )
			{
				// チェックステップに移行
				_Step.changeStep( (int)Step.SystemDataCheck );
			}
		}
	}

	protected void changeStepSystemDataCheck(int breforeStep)
	{
		// Picks the platform variant; this notice stays open while the check runs.
		MultiMessage msg = new MultiMessage(MsgID.Saveload_P_01, MsgID.Saveload_X_08, MsgID.Saveload_W_04);
		_cutinHandle3 = SingletonBehavior<MenuManager>.Instance.openCutinNoInput( msg.getMsgID(), true, true, CutinMenu.Category.Normal, getCutinVrTrackParamIndex());
		// Entry time used for the 1 s minimum before the no-data prompt.
		this._DispWait = via.Application.UpTimeSecond;
		
		this._CheckSuccess = false;
		
	}
	protected void updateStepSystemDataCheck()
	{
		if( this._CheckSuccess == false )
		{
			// チェック完了するまで待つ
			if( SingletonBehavior<SaveDataManager>.Instance.isUseSystemData() )
			{
				// 先にアプリケーションごと起動時から再起動したかを記録させる
				SingletonBehavior<GameManager>.Instance.IsFirstBoot = false;
				
				// With EnableBehavior, this step closes the notice and exits the sequence;
				// otherwise the load step starts at once and closes this same notice itself.
				if( AAASceneTransitionController.EnableBehavior == true )
				{
					// システムデータがある場合
					// データがあるので何もしない
					// 自動起動選択画面へ戻る
		            // 終了
					if( _cutinHandle3.MenuHandle.isClose() == false
					&&	_cutinHandle3.MenuHandle.isClosed() == false )
					{
						_cutinHandle3.MenuHandle.requestClose();
					}

					if( _cutinHandle3.MenuHandle.isClosed() == true )
					{
						// 終了させる
						_Step.changeStep( (int)Step.SystemDataExit );
					}
				}
				else
				{
					// ステップをロードに移動
					_Step.changeStep( (int)Step.SystemDataLoad );
				}
			}
			else
			{
				// データがないので
				this._CheckSuccess = true;
			}
		}
		else
		{
			// No data: the notice closes only once at least 1 s has passed since entering the
			// step; then IsFirstBoot is set and the player is asked whether to create system data.
			if( via.Application.UpTimeSecond > this._DispWait + 1f )
			{
				if( _cutinHandle3.MenuHandle.isClose() == false
				&&	_cutinHandle3.MenuHandle.isClosed() == false )
				{
					_cutinHandle3.MenuHandle.requestClose();
				}

				if( _cutinHandle3.MenuHandle.isClosed() == true )
				{
					// 起動カウントを更新しておく
					SingletonBehavior<GameManager>.Instance.IsFirstBoot = true;
					
					// ステップをNODATA選択に移動
					_Step.changeStep( (int)Step.SyatemDataMessNoData );
				}
			}
		}
	}

	protected void changeStepSystemDataLoad(int breforeStep)
	{
		// ロード
		SingletonBehavior<SaveDataManager>.Instance.loadFileSystemDataRequest();
	}
	protected void updateStepSystemDataLoad()
	{
        // Waits until the save service is idle and no load is pending. If the check notice is
        // still open, it is closed first, and the step goes on only once the notice has closed and
        // the handle is null.
        if( via.storage.saveService.SaveService.SaveState == SaveState.Idle && SingletonBehavior<SaveDataManager>.Instance.isNowLoading() == false )
        {
        	if(null != this._cutinHandle3)
        	{
				// エラーが起きた場合　本編が動いていない可能性があるので　メニューが残った時中断からの処理を行えない問題が起きる　それを防ぐためにここでクローズ処理を行う
				// 終了
				if( _cutinHandle3.MenuHandle.isClose() == false
				&&	_cutinHandle3.MenuHandle.isClosed() == false )
				{
					_cutinHandle3.MenuHandle.requestClose();
				}
				
				if( _cutinHandle3.MenuHandle.isClosed() == true )
				{
					this._cutinHandle3 = null;
	            }
	        }

			if( this._cutinHandle3 == null )
			{
	            // オプション値も反映
	            if( SingletonBehavior<OptionManager>.Instance.isApplying() == false )
				{
	                if( SingletonBehavior<SaveDataManager>.Instance.loadFileMenuResult() == SaveResult.Success )
	                {
						// 自動起動選択画面へ戻る
						_Step.changeStep( (int)Step.SystemDataExit );
	                }
	                else if(  SingletonBehavior<SaveDataManager>.Instance.loadFileMenuResult() == SaveResult.LoadFileVersionError )
	                {
	                    // システムデータを保存し直す
	                	_Step.changeStep( (int)Step.SystemDataSave );
	                }
	                else if(  SingletonBehavior<SaveDataManager>.Instance.loadFileMenuResult() == SaveResult.DeviceInvalid )
	                {
	                    // システムデータを保存し直す
	                    _Step.changeStep( (int)Step.SystemDataSave );
	                }
	                else
	                {
						// PS4はチェックからやり直す
						if( OptionManager.isPlatformPS4() == true )
						{
							_Step.changeStep( (int)Step.SystemDataCheck );
						}
						else
						{
							// ロードが失敗した場合はエラー案内へ
							_Step.changeStep( (int)Step.SyatemDataMessLoadError );
						}
	                }
	            }
			}
        }
	}

	protected void changeStepSyatemDataMessLoadError(int breforeStep)
	{
		// One-button error message; after the player closes it, the check restarts and opens a new
		// notice.
		_cutinHandle2 = SingletonBehavior<MenuManager>.Instance.openCutinTextClose( MsgID.Saveload_S_05, true, true, CutinMenu.Category.Normal, getCutinVrTrackParamIndex(), false, CutinProc1Button.StateType.Normal);
	}
	protected void updateStepSyatemDataMessLoadError()
	{
		if( _cutinHandle2.MenuHandle.isClosed() )
		{
			// ステップをチェックに移動
			_Step.changeStep( (int)Step.SystemDataCheck );
		}
	}
	protected void changeStepSyatemDataMessNoData(int breforeStep)
	{
		// Asks whether to create system data: Yes goes to the save step, and No goes to the
		// no-save message.
		MultiMessage msg = new MultiMessage(MsgID.Saveload_P_13, MsgID.Saveload_X_04, MsgID.Saveload_W_02);
		// Yes-No カットイン
		_cutinHandle = SingletonBehavior<MenuManager>.Instance.openCutinYesNo(
			msg.getMsgID(),
			MsgID.Com_Yes,
			MsgID.Com_No,
			true,
			false,
			CutinMenu.Category.Normal,
			getCutinVrTrackParamIndex(),
			false);
	}
	protected void updateStepSyatemDataMessNoData()
	{
		if( _cutinHandle.MenuHandle.isClosed() )
		{
			if( _cutinHandle.Result == CutinHandle2Choice.ResultDef.Select1 )
			{
				// はい
				// ステップをセーブにステップ移動
				_Step.changeStep( (int)Step.SystemDataSave );
			}
			else
			{
				// いいえ
				// 起動選択へ
				_Step.changeStep( (int)Step.SyatemDataMessNoSave );
			}
		}
	}

	protected void changeStepSystemDataSave(int breforeStep)
	{
		// セーブ
		SingletonBehavior<SaveDataManager>.Instance.saveFileSystemDataRequest();
		// Settle counter. Trace: 0 on entry, then 1, 2 and 3 on the first three updates, so
		// isNowSystemSaving is first read on the fourth update.
		this._SaveWait = 0;
	}
	private int	_SaveWait;
	
	protected void updateStepSystemDataSave()
	{
		if( _SaveWait > 2 )
		{
			// たまにフレーム最初でここに来るケースがある、来たケースがあるのでwaitを念の為持たせる
			if( SingletonBehavior<SaveDataManager>.Instance.isNowSystemSaving() == false )
			{
                // システムデータ保存成功の場合はそのまま起動
                if( SingletonBehavior<SaveDataManager>.Instance.saveFileResult() == SaveResult.Success )
				{
					// 自動起動選択画面へ戻る
					_Step.changeStep( (int)Step.SystemDataExit );
                }
                else
                {
					// 保存失敗の旨を伝える
					_Step.changeStep( (int)Step.SyatemDataMessSaveError );
				}
			}
		}
		else
		{
			_SaveWait++;
		}
	}

	protected void changeStepSyatemDataMessSaveError(int breforeStep)
	{
		// After this message is closed, the player is asked whether to retry.
		_cutinHandle2 = SingletonBehavior<MenuManager>.Instance.openCutinTextClose( MsgID.Saveload_S_02, true, true, CutinMenu.Category.Normal, getCutinVrTrackParamIndex(), false, CutinProc1Button.StateType.Normal);
	}
	
	protected void updateStepSyatemDataMessSaveError()
	{
		if( _cutinHandle2.MenuHandle.isClosed() )
		{
				// ステップを再保存の確認に移動
				_Step.changeStep( (int)Step.SyatemDataMessRetry );
		}
	}

	/// <summary>
	/// Yes/no after a failed save: Yes goes to the no-save message and then exits without system
	/// data, while No returns to the create-data prompt, from which the save can be tried again.
	/// </summary>
	protected void changeStepSyatemDataMessRetry(int breforeStep)
	{
		// Yes-No カットイン
		_cutinHandle = SingletonBehavior<MenuManager>.Instance.openCutinYesNo(
			MsgID.Saveload_S_15,
			MsgID.Com_Yes,
			MsgID.Com_No,
			false,
			false,
			CutinMenu.Category.Normal,
			getCutinVrTrackParamIndex(),
			false);
	}
	
	protected void updateStepSyatemDataMessRetry()
	{
		if( _cutinHandle.MenuHandle.isClosed() )
		{
			if( _cutinHandle.Result == CutinHandle2Choice.ResultDef.Select1 )
			{
				// はい
				_Step.changeStep( (int)Step.SyatemDataMessNoSave );
			}
			else
			{
				// いいえ
				_Step.changeStep( (int)Step.SyatemDataMessNoData );
			}
		}
	}

	protected void changeStepSyatemDataMessNoSave(int breforeStep)
	{
		_cutinHandle2 = SingletonBehavior<MenuManager>.Instance.openCutinTextClose( MsgID.Saveload_S_16, true, true, CutinMenu.Category.Normal, getCutinVrTrackParamIndex(), false, CutinProc1Button.StateType.Normal);
	}
	protected void updateStepSyatemDataMessNoSave()
	{
		if( _cutinHandle2.MenuHandle.isClosed() )
		{
			// TrialNoSave records that system data was not written; it is set only when
			// EnableBehavior is true.
			if( AAASceneTransitionController.EnableBehavior == true )
			{
				// 保存しなかったケースのためフラグを立てる
				GameManager.Instance.TrialNoSave = true;
			}
			_Step.changeStep( (int)Step.SystemDataExit );
		}
	}

	/// <summary>
	/// The DLC check runs once, on entering the exit step.
	/// </summary>
	protected void changeStepSystemDataExit(int breforeStep)
	{
		// DLC初期化チェック
		GameManager.Instance.dlcInitCheck();
	}
	protected void updateStepSystemDataExit()
	{
		// ローディング画面も表示させたいので、終了フェードを行わず画面遷移する
		this.RequestClose = true;
		
		// Each update requests closing and starts the next screen: the first-boot language setup
		// when IsFirstBoot is true, the normal language screen when EnableBehavior is true, and
		// otherwise a jump to the Title chapter. The check step sets IsFirstBoot to false when
		// system data existed and to true when none was found.
		if( SingletonBehavior<GameManager>.Instance.IsFirstBoot == true )
		{
			SingletonBehavior<MenuManager>.Instance.openFirstLanguageGUI( FirstLanguageGUI.ModeDef.First );
		}
		else if( AAASceneTransitionController.EnableBehavior == true )
		{
			// 初回起動処理からでない場合は、緩和条件下のため、改めて自動起動メニューを出して選択できるよにする
			SingletonBehavior<MenuManager>.Instance.openFirstLanguageGUI( FirstLanguageGUI.ModeDef.Normal );
		}
		else
		{
			GameManager.Instance.chapterJumpRequest("Title", false, "");
		}
		
	}
	
    /// <summary>
    /// プレイヤー退避
    /// </summary>
    /// <param name="isEnable"></param>
	private void setPlayerControll(bool isEnable)
	{
		// If no player order was found in onOpen, the player and camera flags stay unchanged, both
		// when disabling on open and when re-enabling on close.
		if (this._PlayerOrder == null)
		{
			return;
		}
		
		setPlayerOperatableFlag( isEnable, "" );
		setCameraOperatableFlag( isEnable, "" );
	}
}

/// <summary>
/// 保存中の通知アイコンを表示するかどうか
/// </summary>
public class SavingIcon : MenuBase
{
	/// <summary>
	/// SavingIcon only sets its draw layer when opened; its close and update handlers do nothing.
	/// </summary>
	override protected void onOpen()
	{
		setSegment(GUISegmentOrder.SaveIcon);
	}
	override protected void onClose()
	{
	}
	override protected void onOpenUpdate()
	{
	}
}

} // namespace app
