/*
 * Runs the in-game pause menu as a step machine. Opening the menu pauses the game, picks one of
 * three list layouts, disables flagged items, registers enter and update callbacks per Step in
 * _Step, then enters Main. Each frame onOpenUpdate runs the current step's update. Main handles
 * close and decide input, and decide maps the highlighted item's GUI name through _StepParam to a
 * Step. Confirmation and sub-menu steps wait on a cut-in or child menu handle, then either return
 * to Main with the list re-enabled or set RequestClose and resume the game. onStart must fill
 * _StepParam before onOpen and the guide icon read it.
 */
using System;
using System.Collections.Generic;

namespace app
{
public class PauseMenu : MenuBase
{
		/// <summary>
		/// Cast to int and used as ProcStepHelper element keys. Which Steps get registered depends
		/// on the mode branch in onOpen.
		/// </summary>
		enum Step {
			Main,				// ポーズ画面メイン
			GoOutFF,			// FFから出る
			Restart,			// 最初からやり直す
			Option,				// オプション

			Quit,				// 中断して出る

			Load,				// ロード
			Retry,				// ファースト体験
		};
		
		enum ListElemID {
			GoOutFF = 0,
			Restart,
			Option,
			End,
			Load,
		}

		public enum ModeDef {
			Normal,				// ポーズメニューは通常モードです
			FoundFootage,		// ポーズメニューはFF撮影中モードです
		}
		public ModeDef Mode { get; set; }						// 現在モードを取得）
		/// <summary>
		/// Set by each confirmation step's enter callback and set back to null by its update once
		/// the yes/no cut-in closes. Those updates dereference it, so the steps must be entered
		/// through changeStep.
		/// </summary>
		private cutin.CutinHandle2Choice	_cutinHandle	= null;		// メニュー選択バルーンを簡単に行うクラスのinstance。
		private MenuHandle	_OptionMenuHandle		= null;			// オプションメニューのハンドル
		private MenuHandle	_SaveMenuHandle			= null;			// セーブメニューのハンドル
		/// <summary>
		/// Reset to 0 on entering Main. Close input is honoured only once this exceeds 1: the count
		/// goes 0 then 1 then 2, so the third Main update is the first that can close.
		/// </summary>
		private int			_DisableCloseFrameCnt	= 0;			// 無操作時間
		private GUIElementCache<via.gui.SimpleList>	_List	= null;	// メニューリスト
		/// <summary>
		/// Load steps poll the save service only after this exceeds 2. It counts 0, 1, 2, 3, so
		/// polling starts on the fourth update after the request.
		/// </summary>
		private int			_LoadWait				= 0;			// ロード待ちフレーム数
		/// <summary>
		/// In Restart, marks that the new-game load was requested. In Load2, latches that a load
		/// was seen in progress while the save menu was open.
		/// </summary>
		private bool		_LoadStartFlag			= false;		// ロード開始フラグ
		private via.GameObject	_PlayerGameObj		= null;			// プレイヤ
		private IPlayerOrder	_PlayerOrder		= null;			// プレイヤへの命令
		

		/// <summary>
		/// Links a list item's GUI element name to its Step and to the guide description shown
		/// while it is highlighted. TrialCantSelect marks it for disabling when
		/// AAASceneTransitionController.EnableBehavior is set.
		/// </summary>
		private class StepParam {
			public Step Step;
			public string GUIElemName;
			public Guid GuideDescriptMsgID;
			public bool TrialCantSelect;

			public StepParam(Step step, string elemName, Guid guideMsgID, bool trialCantSelect = false) {
				Step = step;
				GUIElemName = elemName;
				GuideDescriptMsgID = guideMsgID;
				TrialCantSelect = trialCantSelect;
			}
		};
		private ProcStepHelper _Step = new ProcStepHelper();
		private List<StepParam> _StepParam = new List<StepParam>();

		//--------------------------------------------
		#region メニュー基本処理
		protected override void onStart()
		{
			// Cleared first so a repeated onStart adds no duplicates. Find returns the first
			// match, so element names must stay unique.
			_StepParam.Clear();
			_StepParam.Add(new StepParam(Step.GoOutFF, "btn3", via.gui.MsgID.Menu_Pause_GoOut_FFDesc));
			_StepParam.Add(new StepParam(Step.Restart, "btn0", via.gui.MsgID.Menu_Pause_Restart_Desc, true));	// 体験版ではインゲームポーズメニューからのリトライはできない仕様
			_StepParam.Add(new StepParam(Step.Option, "btn1", via.gui.MsgID.Menu_Pause_Option_Desc));
			_StepParam.Add(new StepParam(Step.Quit, "btn2", via.gui.MsgID.Menu_Pause_QuitDesc));
			_StepParam.Add(new StepParam(Step.Load, "btn4", via.gui.MsgID.Menu_Pause_LoadGame_Desc, true));		// 体験版ではインゲームポーズメニューからのロードはできない仕様
			_StepParam.Add(new StepParam(Step.Retry, "btn5", via.gui.MsgID.Menu_Pause_Retry_Desc));					// Birthday用
		}

		protected override void onOpen()
		{
			// 開いているメニューを閉じる
			closeOtherMenu();
			via.debug.traceLine("この場所の部屋IDは「 " + SingletonBehavior<MapManager>.Instance.getRoomID() + " 」です");

			// ポーズ！
			this.pauseGame(true);

			GameManager.systemWwiseTrigger(1863152854u);	//sound
			MenuSound.triggerSystem(MenuSound.MenuSoundTrigger.Enter);

			{
				setSegment(GUISegmentOrder.StaffRollBG);
			}

			// GUI
			string mainElemName, descElemName, trailElemName;
			// Chooses which list acts as the menu. While isFoundFootage is true, outside chapter
			// FF050, pause1 is used. Otherwise PlayBirthday selects pause2, and pause0 is the
			// default. The description list is hidden.
			if (SingletonBehavior<GameManager>.Instance.isFoundFootage() && SingletonBehavior<GameManager>.Instance.CurrentChapter != GameManager.ChapterNo.FF050)
			{
				mainElemName = "pause1";
				descElemName = "pause0";
				trailElemName = "pause2";
			}
			else if (BirthdayGameMaster.PlayBirthday)
			{
				mainElemName = "pause2";
				descElemName = "pause0";
				trailElemName = "pause1";
			}
			else
			{
				mainElemName = "pause0";
				descElemName = "pause1";
				trailElemName = "pause2";
			}

			{
			via.gui.GUIController guiController = new via.gui.GUIController(this.GameObject);
			_List = new GUIElementCache<via.gui.SimpleList>(
				"main/" + mainElemName, guiController);
			var _desc = new GUIElementCache<via.gui.SimpleList>(
				"main/" + descElemName, guiController);
			new GUIElementCache<via.gui.SimpleList>(
				"main/" + trailElemName, guiController);
			if (_List.Element != null)
			{
				_List.Element.Visible = true;
				_List.Element.Interactive = true;
				// Only the cursor sound is hooked here. The guide description follows the
				// selection because updateMainGuideIcon runs on every Main update.
				_List.Element.SelectionChanged = selectionChanged;

				// 体験版にないメニュー項目を選択できなくする
				if (AAASceneTransitionController.EnableBehavior)
				{
					// for each
					foreach (var item in _List.Element.Items)
					{
						// Items with no StepParam entry stay enabled. Only entries flagged
						// TrialCantSelect (btn0 and btn4) are disabled.
						var selectElemName = item.Name;
						var stepParam = _StepParam.Find(e => e.GUIElemName == selectElemName);

						if (stepParam != null && stepParam.TrialCantSelect) {
							item.Enabled = false;
						}
					}
				}

				// 説明文を非表示
				_desc.Element.Visible = false;
				_desc.Element.Interactive = false;
			}
			}

			// プレイヤの制御
			_PlayerGameObj = GameManager.getPlayer();
			// Without a player, _PlayerOrder stays null, which makes setPlayerControll return
			// without doing anything.
			if (_PlayerGameObj) {
				_PlayerOrder = Util.getCharacterOrder<IPlayerOrder>(_PlayerGameObj);
			}
			else {
				_PlayerOrder = null;
			}


			//--
			// ステップの初期化
			_Step.clearElement();
			// The step table differs by mode. Under EnableBehavior, Restart and Load map to the
			// cannot-select handlers. PlayBirthday registers only Main, Retry, Option and Quit.
			// The default table picks one of two load flows by platform.
			if (AAASceneTransitionController.EnableBehavior)
			{		// 体験版
				_Step.addElement(new ProcStepHelper.Element((int)(Step.Main), changeStepMain, updateStepMain));
				_Step.addElement(new ProcStepHelper.Element((int)(Step.GoOutFF), changeStepGoOutFF, updateStepGoOutFF));	// FFから出ます
				_Step.addElement(new ProcStepHelper.Element((int)(Step.Restart), changeStepCantSelect, updateStepCantSelect));	// 最初からやり直す
				_Step.addElement(new ProcStepHelper.Element((int)(Step.Option), changeStepOption, updateStepOption));	// オプション
				_Step.addElement(new ProcStepHelper.Element((int)(Step.Quit), changeStepQuit, updateStepQuit));	// 中断して出る
				_Step.addElement(new ProcStepHelper.Element((int)(Step.Load), changeStepCantSelect, updateStepCantSelect));	// ロード
			}
			else if (BirthdayGameMaster.PlayBirthday)
			{
				_Step.addElement(new ProcStepHelper.Element((int)(Step.Main), changeStepMain, updateStepMain));
				_Step.addElement(new ProcStepHelper.Element((int)(Step.Retry), changeStepRetry, updateStepRetry));	// ファースト体験
				_Step.addElement(new ProcStepHelper.Element((int)(Step.Option), changeStepOption, updateStepOption));	// オプション
				_Step.addElement(new ProcStepHelper.Element((int)(Step.Quit), changeStepQuit, updateStepQuit));	// 中断して出る
			}
			else
			{										// 製品版
				_Step.addElement(new ProcStepHelper.Element((int)(Step.Main), changeStepMain, updateStepMain));
				_Step.addElement(new ProcStepHelper.Element((int)(Step.GoOutFF), changeStepGoOutFF, updateStepGoOutFF));	// FFから出ます
				_Step.addElement(new ProcStepHelper.Element((int)(Step.Restart), changeStepRestart, updateStepRestart));	// 最初からやり直す
				_Step.addElement(new ProcStepHelper.Element((int)(Step.Option), changeStepOption, updateStepOption));	// オプション
				_Step.addElement(new ProcStepHelper.Element((int)(Step.Quit), changeStepQuit, updateStepQuit));	// 中断して出る
				if (OptionManager.isPlatformPS4()) {				// PS4だったら
					// This load flow only watches SaveDataManager's own selection scene. The other
					// flow opens an in-game SaveMenu and waits on its handle.
					_Step.addElement(new ProcStepHelper.Element((int)(Step.Load), changeStepLoad, updateStepLoad));  // ロード）
				}
				else {
					_Step.addElement(new ProcStepHelper.Element((int)(Step.Load), changeStepLoad2, updateStepLoad2));  // ロード）
				}
			}
			
			//--
			// シーケンスのはじまり
			_Step.changeStep ((int)Step.Main);

			{
				// Starts the guide with no description, then refreshes it at once with the
				// description of the selected item.
				GuideIcon.SettingData gd = new GuideIcon.SettingData("guide5", Guid.Empty);
				startGuideIcon(gd, "");

				updateMainGuideIcon();
			}
		}

		private void selectionChanged() {
			// SEを再生
			MenuSound.triggerSystem(MenuSound.MenuSoundTrigger.Cursol);
		}

		/// <summary>
		/// ポーズメニューを閉じる時に専用のSEを鳴らし、ゲームを再開する
		/// </summary>
		public void startClose() {
			// Plays the close sound, asks the base class to close through RequestClose, blocks
			// list input and resumes the game, all in one call.
			GameManager.systemWwiseTrigger(3415457250u);    // sound
			RequestClose = true;
			_List.Element.Interactive = false;
			pauseGame(false);						// ゲームを再開
		}

		/// <summary>
		/// ポーズメニューを強制的に閉じ、ゲームを再開する
		/// </summary>
		public void forceStartClose() {
			// Unlike startClose, plays no sound. It also closes the option menu if that menu is
			// still open.
			RequestClose = true;
			_List.Element.Interactive = false;

			//サブメニューが開いたままポーズメニューを閉じる場合、開きっぱなしになる不具合を直しました。
			if (_OptionMenuHandle != null && !_OptionMenuHandle.isClosed()){
				_OptionMenuHandle.requestClose();
			}
			
			pauseGame(false);						// ゲームを再開
		}

		private void closeOtherMenu() {
			SingletonBehavior<MenuManager>.Instance.forceCloseInventoryMenu();
			SingletonBehavior<MenuManager>.Instance.closeMultiSubMenu();
			SingletonBehavior<MenuManager>.Instance.closePharmacyDictionary();
			SingletonBehavior<MenuManager>.Instance.closeQuickSlot();
		}

		protected override void onClose()
		{
			_List.Element.Interactive = false;
			endGuideIcon("");
		}
		#endregion

		protected override void onClosed()
		{
			// Dropped here so the next onOpen fetches the player again.
			_PlayerGameObj = null;
			_PlayerOrder = null;
		}

		/// <summary>
		/// An empty name (no list element) returns Main. A name with no StepParam also returns Main
		/// and logs an error. updateStepMain treats Main as "stay put".
		/// </summary>
		private Step getNextStep() {
			string selectElemName = getMainSelectItemName();
			if (selectElemName == "") {
				return Step.Main;
			}
			StepParam stepParam = _StepParam.Find(e => e.GUIElemName == selectElemName);
			if (stepParam != null) {
				return stepParam.Step;
			}
			via.debug.errorLine(GameObject, "PauseMenu:選択項目から次のステートの取得ができませんでした。");
			return Step.Main;
		}

		private string getMainSelectItemName() {
			if (_List.Element == null) {
				return "";
			}
			return _List.Element.Items[_List.Element.SelectedIndex].Name;
		}
		protected void changeStepMain(int breforeStep)
		{
			_DisableCloseFrameCnt = 0;
		}
		protected void updateStepMain()
		{
			// アイコンのガイド表示更新
			updateMainGuideIcon();
			// While a cut-in is still open, Main neither closes nor acts on decide, but the guide
			// icon keeps updating.
			if( !SingletonBehavior<MenuManager>.Instance.isClosedCutin(false) )
				return;
			if( _DisableCloseFrameCnt > 1 )
			{
				// Pause or Cancel closes the menu. The exit sound plays before startClose adds its
				// own close sound.
				if( SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(Command.UICommandID.Pause, true) || 
					SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(Command.UICommandID.Cancel, true) )
				{
					MenuSound.triggerSystem(MenuSound.MenuSoundTrigger.Exit);
					this.startClose();
					return;
				}
			}
			else
				_DisableCloseFrameCnt++;
			
			// Decide is checked even on the early frames where close input is still ignored.
			if( SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(Command.UICommandID.Decide, true) )
			{
				Step nextStep = getNextStep();
				// The list is locked before the step change, so every target step starts with a
				// non-interactive list. Each path back to Main must re-enable it.
				if (nextStep != Step.Main) {
					if (_List.Element != null) {
						_List.Element.Interactive = false;		// リストを操作不可能に
					}
					_Step.changeStep ((int)nextStep);
				}
			}
		}

		private void changeStepGoOutFF(int breforeStep)
		{
			// SE再生
			MenuSound.triggerSystem (MenuSound.MenuSoundTrigger.Decision);

			// FFから出ます
			_cutinHandle = SingletonBehavior<MenuManager>.Instance.openCutinYesNo(via.gui.MsgID.Menu_Pause_GoOutConfirm, false, false, CutinMenu.Category.Normal, getCutinVrTrackParamIndex());
		}
		private void updateStepGoOutFF()
		{
			// Polled every frame until the yes/no cut-in closes. Select1 counts as yes.
			if (_cutinHandle.MenuHandle.isClosed()) {
				if (_cutinHandle.Result == cutin.CutinHandle2Choice.ResultDef.Select1) {
					// ガイド入力表示終了
					endGuideIcon("");

					// exitFF also sets RequestClose, resumes the game and restores player control
					// before ending found footage.
					RequestClose = true;
					exitFF ();
				} else {
					// リストを操作可能に
					_List.Element.Interactive = true;
					_Step.changeStep ((int)Step.Main);
				}
				_cutinHandle = null;
			}
		}
		protected void changeStepRestart(int breforeStep)
		{
			// SE再生
			MenuSound.triggerSystem (MenuSound.MenuSoundTrigger.Decision);

			// 最初からやり直す
			_cutinHandle = SingletonBehavior<MenuManager>.Instance.openCutinYesNo (via.gui.MsgID.Menu_Pause_RestartConfirm, false, false, CutinMenu.Category.Normal, getCutinVrTrackParamIndex());	// 新規ゲーム
			_LoadStartFlag = false;
			// The menu stays hidden behind the confirmation. It is shown again only on "no" or on
			// a failed load.
			this.GameObject.DrawSelf = false;
		}
		protected void updateStepRestart()
		{
			if (!_LoadStartFlag) {	// ロード未開始
				if (_cutinHandle.MenuHandle.isClosed()) {
					if (_cutinHandle.Result == cutin.CutinHandle2Choice.ResultDef.Select1) {
						// The result is not read here. The else branch below polls it once the
						// wait has passed.
						SingletonBehavior<SaveDataManager>.Instance.loadFileAutoRequest (-1, true);	// ファイルを読むのじゃー（新規でオート）
						// ガイド入力表示終了
						endGuideIcon("");
						_LoadStartFlag = true;
						_LoadWait = 0;
					} else {
						// リストを操作可能に
						_List.Element.Interactive = true;
						_Step.changeStep ((int)Step.Main);
						this.GameObject.DrawSelf = true;
					}
					_cutinHandle = null;
				}
			} else {
				if (_LoadWait > 2) {
					// Reads the result only when the save service is Ready and SaveDataManager is
					// no longer loading. Until then the step keeps polling, with no timeout.
					if (via.storage.saveService.SaveService.SaveState == via.storage.saveService.SaveState.Ready && !SingletonBehavior<SaveDataManager>.Instance.isNowLoading()) {
						if (SingletonBehavior<SaveDataManager>.Instance.loadFileMenuResult () == via.storage.saveService.SaveResult.OK) {	// もうむ　セーブ　を　よみこめた！
							RequestClose = true;
							// loadGame sets the Wwise area and room state and unpauses.
							// RequestClose is set before that.
							loadGame();
						} else {
							// リストを操作可能に
							_List.Element.Interactive = true;
							_Step.changeStep ((int)Step.Main);
							this.GameObject.DrawSelf = true;
						}
					}
				} else {
					_LoadWait++;
				}
			}
		}

		private void changeStepLoad(int breforeStep)
		{
			// ガイド入力表示終了
			endGuideIcon("");

			// SE再生
			MenuSound.triggerSystem (MenuSound.MenuSoundTrigger.Decision);

			// リストを操作不可能に
			_List.Element.Interactive = false;
			this.GameObject.DrawSelf = false;
			// Starts a save selection owned by SaveDataManager. This step keeps no handle and only
			// observes that state.
			SingletonBehavior<SaveDataManager>.Instance.loadFileMenuRequest();	// セーブデータ選択シーン
			_LoadWait = 0;
		}
		private void updateStepLoad()
		{
			if (_LoadWait > 2) {
				if (via.storage.saveService.SaveService.SaveState == via.storage.saveService.SaveState.Ready) {
					// While loading, an OK result closes the menu and resumes the game. When not
					// loading, any result other than OK returns to Main, and OK keeps the step
					// waiting.
					if (SingletonBehavior<SaveDataManager>.Instance.isNowLoading ()) {
						if (SingletonBehavior<SaveDataManager>.Instance.loadFileMenuResult () == via.storage.saveService.SaveResult.OK) {	// もうむ　セーブ　を　よみこめた！
							RequestClose = true;
							pauseGame(false);
						}
					} else {
						if (SingletonBehavior<SaveDataManager>.Instance.loadFileMenuResult () != via.storage.saveService.SaveResult.OK) {	// 失敗
							// リストを操作可能に
							_List.Element.Interactive = true;
							this.GameObject.DrawSelf = true;
							_Step.changeStep ((int)Step.Main);
						}
					}
				}
			} else {
				_LoadWait++;
			}
		}

		private void changeStepLoad2(int breforeStep)
		{
			// ガイド入力表示終了
			endGuideIcon("");
			
			// SE再生
			MenuSound.triggerSystem (MenuSound.MenuSoundTrigger.Decision);

			// リストを操作不可能に
			_List.Element.Interactive = false;
			_LoadStartFlag = false;

			this.GameObject.DrawSelf = false;
			// The SaveMenu handle only signals completion. The load itself is detected through
			// isNowLoading.
			_SaveMenuHandle = SingletonBehavior<MenuManager>.Instance.openSaveMenu(SaveMenu.ModeDef.LoadInGame);
		}
		private void updateStepLoad2()
		{
			// フラグによって読み込み中かどうかの判断が必要
			if ((!_LoadStartFlag) && SingletonBehavior<SaveDataManager>.Instance.isNowLoading()) {
				_LoadStartFlag = true;
			}

			if (_SaveMenuHandle.isClosed()) {
				if (_LoadStartFlag) {
					if(SingletonBehavior<SaveDataManager>.Instance.loadFileMenuResult() == via.storage.saveService.SaveResult.OK){	// もうむ　セーブ　を　よみこめた！
						RequestClose = true;
						pauseGame(false);
						return;
					}
				}
				// If the menu closed without a successful load, the step waits for any running
				// load to finish before returning to Main.
				if (!SingletonBehavior<SaveDataManager>.Instance.isNowLoading ()) {
					// リストを操作可能に
					_List.Element.Interactive = true;
					this.GameObject.DrawSelf = true;
					_Step.changeStep((int)Step.Main);
				}
			}
		}
		
		private void changeStepOption(int breforeStep)
		{
			// SE再生
			MenuSound.triggerSystem (MenuSound.MenuSoundTrigger.Decision);

			// リストを操作不可能に
			_List.Element.Interactive = false;

			// Kept in a field so forceStartClose can also close the option menu.
			_OptionMenuHandle = SingletonBehavior<MenuManager>.Instance.openOptionMenu (OptionMenu.ModeDef.Ingame, OptionMenu.OptionScreenType.Option, false);
		}
		private void updateStepOption()
		{
			// Returns to Main whenever the option menu closes. No result is read.
			if (_OptionMenuHandle.isClosed()) {
				// リストを操作可能に
				_List.Element.Interactive = true;
				_Step.changeStep((int)Step.Main);
			}
		}
		
		protected void changeStepQuit(int breforeStep)
		{
			// SE再生
			MenuSound.triggerSystem (MenuSound.MenuSoundTrigger.Decision);

			// 中断して出る
			if (AAASceneTransitionController.EnableBehavior)
			{
				_cutinHandle = SingletonBehavior<MenuManager>.Instance.openCutinYesNo(via.gui.MsgID.titleflow_ambassador_010, false, false, CutinMenu.Category.Normal, getCutinVrTrackParamIndex());
			}
			else
				_cutinHandle = SingletonBehavior<MenuManager>.Instance.openCutinYesNo(via.gui.MsgID.Menu_Pause_QuitConfirm, false, false, CutinMenu.Category.Normal, getCutinVrTrackParamIndex());
		}
		protected void updateStepQuit()
		{
			if (_cutinHandle.MenuHandle.isClosed()) {
				if (_cutinHandle.Result == cutin.CutinHandle2Choice.ResultDef.Select1) {

					// ガイド入力表示終了
					endGuideIcon("");

					// ゲームを閉じる
					RequestClose = true;
					pauseGame(false);
					// In PlayBirthday with a transition service, quitting calls
					// requestBirthdayQuit instead of the title load in titleReturn.
					if( BirthdayGameMaster.PlayBirthday && BirthdayGameMaster.TransitionService != null )
						BirthdayGameMaster.TransitionService.requestBirthdayQuit();
					else
					titleReturn();
				} else {
					// リストを操作可能に
					_List.Element.Interactive = true;
					_Step.changeStep((int)Step.Main);
				}
				_cutinHandle = null;
			}
		}

		/// <summary>
		/// Plays only the not-selectable sound. The next update re-enables the list that
		/// updateStepMain locked and returns to Main.
		/// </summary>
		private void changeStepCantSelect(int breforeStep) {
			// SE再生
			MenuSound.triggerSystem (MenuSound.MenuSoundTrigger.NotSelect);
		}
		private void updateStepCantSelect() {
			// リストを操作可能に
			_List.Element.Interactive = true;
			_Step.changeStep((int)Step.Main);
		}

		protected void changeStepRetry(int breforeStep)
		{
			// SE再生
			MenuSound.triggerSystem (MenuSound.MenuSoundTrigger.Decision);

			// 最初からやり直す
			_cutinHandle = SingletonBehavior<MenuManager>.Instance.openCutinYesNo(via.gui.MsgID.Menu_Pause_RetryComfirm, false, false, CutinMenu.Category.Normal, getCutinVrTrackParamIndex());

			// Hidden during the confirmation and shown again only on "no", because "yes" closes
			// the menu.
			this.GameObject.DrawSelf = false;
		}
		protected void updateStepRetry()
		{
			if (_cutinHandle.MenuHandle.isClosed())
			{
				if ( _cutinHandle.Result == cutin.CutinHandle2Choice.ResultDef.Select1 )
				{
					// Without a transition service nothing restarts, but the menu still closes and
					// the game resumes.
					if( BirthdayGameMaster.TransitionService != null )
					{
						BirthdayGameMaster.TransitionService.requestBirthdayRestart();
					}
					RequestClose = true;

						// ガイド入力表示終了
						endGuideIcon("");

						pauseGame(false);						// ゲームを再開
					}
				else
				{
						// リストを操作可能に
						_List.Element.Interactive = true;
						_Step.changeStep((int)Step.Main);
						this.GameObject.DrawSelf = true;
					}
					_cutinHandle = null;
			}
		}

		//--------------------------------------------
		#region 各メニュー処理（ロード画面）
		protected override void onOpenUpdate()
		{
			// Runs the current step's update callback every frame while the menu is open.
			_Step.update();
		}
		#endregion

		/// <summary>
		/// Rebuilt on every Main update. An item name with no StepParam leaves Desc_MessageID at
		/// the value a new SettingData holds.
		/// </summary>
		private void updateMainGuideIcon()
		{
			string selectElemName = getMainSelectItemName();
			if (selectElemName == "") {
				return;
			}
			GuideIcon.SettingData gd = new GuideIcon.SettingData ();
			gd.GuideID = "guide5";

			StepParam stepParam = _StepParam.Find(e => e.GUIElemName == selectElemName);
			if (stepParam != null) {
				gd.Desc_MessageID = stepParam.GuideDescriptMsgID;
			}
			startGuideIcon(gd, "");
		}

		//--------------------------------------------
		#region 実処理
		/// <summary>
		/// エリアシーン
		/// </summary>
		private void loadGame()
		{
			// loadGame and titleReturn both turn these names into Wwise IDs and set the same area
			// and room state before unpausing.
			string loadAreaName  = "LD_CHAPTER_1";
			string loadRoomName  = "DEFAULT";

			var	areaId	= via.wwise.WwiseDriver.getIdFromString	(loadAreaName);
			var roomId	= via.wwise.WwiseDriver.getIdFromString	(loadRoomName);
			via.wwise.WwiseManager.setStateWithSave(areaId, roomId);

			SingletonBehavior<GameManager>.Instance.IsPause = false;
			pauseGame(false);
		}
		
		private void exitFF()
		{
			// Clears GameManager's pause flag as well as calling pauseGame(false). Player and
			// camera control are restored before exitFoundFootage runs.
			SingletonBehavior<GameManager>.Instance.IsPause = false;
			RequestClose = true;
			_List.Element.Interactive = false;
			pauseGame(false);						// ゲームを再開

			// プレイヤ動作可能
			setPlayerControll(true);

			// ファウンドフッテージ状態終了処理
			SingletonBehavior<GameManager>.Instance.exitFoundFootage();
		}

		private void titleReturn()
		{
			RequestClose = true;
			string loadAreaName  = "LD_CHAPTER_1";
			string loadRoomName  = "DEFAULT";

			var	areaId	= via.wwise.WwiseDriver.getIdFromString	(loadAreaName);
			var roomId	= via.wwise.WwiseDriver.getIdFromString	(loadRoomName);
			via.wwise.WwiseManager.setStateWithSave(areaId, roomId);

			SingletonBehavior<GameManager>.Instance.IsPause = false;
			pauseGame(false);
			// The title load is requested after RequestClose is set and the game is unpaused.
			SingletonBehavior<SaveDataManager>.Instance.loadFileTitleRequest();

		}
		private void setPlayerControll(bool isEnable)
		{
			// プレイヤの制御
			if (_PlayerOrder == null) {
				return;
			}
			// Guarded by _PlayerOrder, which is null when no player existed at onOpen. The order
			// object itself is not used here.
			setPlayerOperatableFlag (isEnable, "");
			setCameraOperatableFlag (isEnable, ""); // 座標操作
		}
		#endregion
};

}
