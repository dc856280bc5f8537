/*
 * Drives the title screen's main menu. onStart picks one of three modes and builds _StepParam, an
 * ordered table that maps each list row to a state, a GUI name and its messages. onOpen registers
 * each state's handlers in ProcStepHelper and enters Main. On every open update, onOpenUpdate
 * checks the camera transition, runs the active step and requests depth of field, unless the menu
 * is returning to the title or runs as VR_Dummy. Main turns Cancel and Decide into step changes;
 * the other steps open sub-menus or cut-ins, poll their handles, then go back to Main or set
 * RequestClose.
 */
using System;
using System.Collections.Generic;
using via;
using via.fsm;
using via.gui;
using via.motion;
using via.render;
using via.storage.saveService;
using app.cutin;
using app.vr;

namespace app
{
	public class TitleSubMenu : MenuBase
	{
		/// <summary>
		/// Invalid until onStart. VR is used when the holder target is named "VrTitleSubMenu".
		/// VR_Dummy is used when VR is enabled on the other instance, which then only blanks its
		/// list and skips all setup and updates.
		/// </summary>
		public enum Mode
		{
			Invalid,
			Normal,
			VR,
			VR_Dummy,
		}


		#region Member
		/// <summary>
		/// Set true when Cancel sends the player back to the title screen; onOpenUpdate stops
		/// running steps while it is true, and onOpen resets it.
		/// </summary>
		public bool IsTitleReturn { get; set; }


		//指定項目のPanel
		GUIElementCache<Panel> _MenuPanel;
		//メニュー
		GUIElementCache<ScrollList> _MainList;

		private CutinHandle2Choice _cutinHandle;
		private CutinHandle1Button _cutinHandle1B;

		/// <summary>
		/// Handles returned by MenuManager, polled by the update handlers until the sub-menu
		/// reports closed or a return; the difficulty and save handles are nulled or reopened
		/// between uses.
		/// </summary>
		private MenuHandle _OptionMenuHandle = null;
		private MenuHandle _DifficultSetMenu = null;
		private MenuHandle _SaveMenuHandle = null;
		/// <summary>
		/// Counts update calls after a load request; the save state is checked only once it exceeds
		/// 2: 0→1→2→3 skips three updates and the fourth checks.
		/// </summary>
		private int _LoadWait = 0;
		/// <summary>
		/// In Continue it means the auto-load was requested; in Load2 it means a load was actually
		/// seen in progress, which separates a finished load from a cancelled save menu.
		/// </summary>
		private bool _LoadStartFlag = false;

		//プロシージャー制御
		private ProcStepHelper _Step = new ProcStepHelper();
		/// <summary>
		/// Row order matters: the list's selected index i is used directly as _StepParam[i] to pick
		/// both the next state and the row's messages.
		/// </summary>
		private List<StepParam> _StepParam = new List<StepParam>();

		//カメラ遷移
		//カメラのみのモーションとストレッチカメラでは、AnimationでAnim Eventsが発行できないので
		//それぞれのモーションを再生する。
		private enum CameraMotionID
		{
			/// <summary>
			/// Values are cast to uint and written as the motion ID of layer 0 on the motion
			/// camera, so their order decides which motion plays: VoiceRecorder_to_SaveSlot is 0,
			/// VoiceRecorder is 4.
			/// </summary>
			VoiceRecorder_to_SaveSlot,
			SaveSlot_to_VoiceRecorder,
			VoiceRecorder_to_Option,
			Optin_to_VoiceRecorder,
			VoiceRecorder,
		}
		//モーションを操作しているカメラ
		MotionCamera MotCam;
		//カメラ遷移フラグ
		public bool isCameraTransitioning { get; private set; }
		//ガイドアイコン遅延起動フラグ
		bool RequestOpenGuideIcon = false;

		//TPS視点のカメラ
		private DOFController DofControllerCompo;

		//選択状態の記録
		int _OldSelectedIndex;

		/// <summary>
		/// Checked in onOpen, onClose and onOpenUpdate; VR_Dummy skips all step and camera work.
		/// </summary>
		private Mode _Mode = Mode.Invalid;
		#endregion

		#region サウンドID
		/// <summary>
		/// Hashed sound names passed to MenuSound.triggerSystem; the hash is computed once when the
		/// class is first used.
		/// </summary>
		static readonly uint STRG_CURSOL = via.str.makeHash("SND_DF_SYSTEM_ID_TITLE_CURSOL");
		static readonly uint STRG_BACK = via.str.makeHash("SND_DF_SYSTEM_ID_TITLE_BACK");
		static readonly uint STRG_DECISION_GAME = via.str.makeHash("SND_DF_SYSTEM_ID_TITLE_DECISION_GAME");
		static readonly uint STRG_DECISION_LOADGAME = via.str.makeHash("SND_DF_SYSTEM_ID_TITLE_DECISION_LOADGAME");
		static readonly uint STRG_DECISION_OPTION = via.str.makeHash("SND_DF_SYSTEM_ID_TITLE_DECISION_OPTION");
		static readonly uint STRG_EXIT = via.str.makeHash("SND_DF_SYSTEM_ID_TITLE_EXIT");
		static readonly uint STRG_LOADGAME_EXIT = via.str.makeHash("SND_DF_SYSTEM_ID_TITLE_LOADGAME_EXIT");
		static readonly uint STRG_PLAYGAME = via.str.makeHash("SND_DF_SYSTEM_ID_TITLE_PLAYGAME");
		static readonly uint STRG_LOADING_LOOP = via.str.makeHash("SND_DF_SYSTEM_ID_TITLE_LOADING_LOOP");
		static readonly uint STRG_STOP_LOADING_LOOP = via.str.makeHash("SND_DF_STOP_SYSTEM_ID_TITLE_LOADING_LOOP");
		#endregion

		//ステート
		enum Step
		{
			/// <summary>
			/// Cast to int and used as the ProcStepHelper step keys registered in onOpen, and
			/// compared in dofControl and changeStepMain.
			/// </summary>
			Main,
			Continue,
			Load,
			NewGame,
			Option,
			ExtraGame,
			SpFeature,
			UserSwitch,
			Quit,
			FileError,
		}

		//ステートごとの設定内容
		class StepParam
		{
			/// <summary>
			/// One row's settings: the state to enter on Decide, the GUI element name, the label
			/// message and the guide description message.
			/// </summary>
			public Step Step;
			public string GUIElemName;
			public Guid ElemMsgID;
			public Guid GuideDescriptMsgID;

			public StepParam(
				Step step,
				string elemName,
				Guid elemID,
				Guid guideMsgID)
			{
				Step = step;
				GUIElemName = elemName;
				ElemMsgID = elemID;
				GuideDescriptMsgID = guideMsgID;
			}
		}

		#region セットアップ・クローズ
		protected override void onStart()
		{
			SceneMenuHolderTarget sceneMenuTarget = GameObject.getComponent<SceneMenuHolderTarget>();
			if (sceneMenuTarget.Name == "VrTitleSubMenu")
			{
				_Mode = Mode.VR;
			}
			else if (VrManager.IsEnableVRWithInstanceCheck)
			{
				_Mode = Mode.VR_Dummy;
			}
			else
			{
				_Mode = Mode.Normal;
				// Only Normal mode turns the GUI behavior on here; VR mode turns it off again when
				// Cancel returns to the title.
				switchEnableGUIBehavior(GUIControl, true);
			}

			//設定の構築
			_StepParam.Clear();
			// Six rows are always added in this order; a Quit row is appended only when the
			// platform is PC and neither PS4 nor XBOXONE, giving 7 rows.
			_StepParam.Add(new StepParam(Step.Continue,      "continue",         MsgID.Menu_Title_Continue,       MsgID.Menu_Title_Continue_Desc));
			_StepParam.Add(new StepParam(Step.Load,          "loadgame",         MsgID.Menu_Title_LoadGame,       MsgID.Menu_Title_LoadGame_Desc));
			_StepParam.Add(new StepParam(Step.NewGame,       "newgame",          MsgID.Menu_Title_NewGame,        MsgID.Menu_Title_NewGame_Desc));
			_StepParam.Add(new StepParam(Step.ExtraGame,     "extragame",        MsgID.Menu_Title_ExtraGame,      MsgID.Menu_Title_ExtraGame_Desc));
			_StepParam.Add(new StepParam(Step.SpFeature,     "specialfeature",   MsgID.Menu_Title_SpecialFeature, MsgID.Menu_Title_SpecialFeature_Desc));
			_StepParam.Add(new StepParam(Step.Option,        "option",           MsgID.Menu_Title_Option,         MsgID.Menu_Title_Option_Desc));

			if (OptionManager.isPlatformPS4() == false &&OptionManager.isPlatformXBOXONE() == false && OptionManager.isPlatformPC())
			{
				_StepParam.Add(new StepParam(Step.Quit,          "quit",             MsgID.Menu_Title_Quit,           MsgID.Menu_Title_Quit_Desc));
			}

			//GUI部品を取得
			_MenuPanel = new GUIElementCache<Panel>("c_menu", GUIControl);
			_MainList = new GUIElementCache<ScrollList>("c_menu/scrollList", GUIControl);
			if(_MainList.Element!=null)
			{
				// The list stays non-interactive until onOpen has registered the steps, so no
				// Decide can arrive before a state exists.
				_MainList.Element.Interactive = false;
			}

			//モーションカメラの取得
			getMainMenuCamera();
		}

		protected override void onOpen()
		{
			// The dummy instance just blanks its rows and returns, so its _Step stays empty and
			// onOpenUpdate never updates it.
			if (_Mode == Mode.VR_Dummy)
			{
				//リストを見えなくしておく
				clearList();
				return;
			}

			pauseGame(false); // ポーズさせる
			// FSMs stay paused while the menu is open; onClose resumes them unless a scene load is
			// under way.
			FsmManager.setPause(true);
			Camera activeCamera = getMainMenuCamera();	// メニューのターゲットになっているカメラを取得する.
			if (activeCamera != null)
			{
				// Cached for dofControl; if no active camera is found it stays unset and
				// dofControl does nothing.
				DofControllerCompo = activeCamera.GameObject.getComponent<DOFController>();	// この操作カメラのDOF制御にアクセスする.
			}

			IsTitleReturn = false;

			//カメラをループさせる。
			changeMotionCamera(CameraMotionID.VoiceRecorder);

			//パネルをフェード状態にする
			setPlayStatePanel(_MenuPanel.Element, "FADE_IN", false);

			if (_MainList == null)
			{
				_MainList = new GUIElementCache<ScrollList>("c_menu/scrollList", GUIControl);
			}

			// VR mode also opens the non-VR "TitleSubMenu" instance; when VR was enabled at its
			// start, that instance runs as VR_Dummy and only blanks its rows.
			if (_Mode == Mode.VR)
			{
				TitleSubMenu titleSubMenuVr = SingletonBehavior<MenuManager>.Instance.SceneMenuHolder.getMenu<TitleSubMenu>("TitleSubMenu");
				titleSubMenuVr.open();
			}
			// The count from _StepParam is then replaced per platform: 6 on PS4 and XBOXONE, 7 on
			// PC.
			_MainList.Element.ItemMax = (uint)_StepParam.Count;

			// Recording the current index here keeps the first Main update from playing the cursor
			// sound.
			_OldSelectedIndex = _MainList.Element.SelectedIndex;

			if (OptionManager.isPlatformPS4())
			{
				_MainList.Element.ItemMax = 6; //7番目の終了を削除
			}
			else if (OptionManager.isPlatformXBOXONE())
			{
				_MainList.Element.ItemMax = 6; //7番目の終了を削除
			}
			else if (OptionManager.isPlatformPC())
			{
				_MainList.Element.ItemMax = 7;
			}

			//初回のメッセージ設定
			selectionChanged();
			_MainList.Element.SelectionChanged = selectionChanged;


			_Step.clearElement();
			// Each element gives a change handler, which receives the previous step, and an update
			// handler; only Main also has an exit handler.
			_Step.addElement(new ProcStepHelper.Element((int)Step.Main, changeStepMain, updateStepMain, exitSetpMain));
			_Step.addElement(new ProcStepHelper.Element((int)Step.Continue, changeStepContinue, updateStepContinue));
			// PS4 requests the menu load directly, while other platforms open the save menu and
			// track it (Load2).
			if (OptionManager.isPlatformPS4())
			{
				_Step.addElement(new ProcStepHelper.Element((int)Step.Load, changeStepLoad, updateStepLoad));
			}
			else
			{
				_Step.addElement(new ProcStepHelper.Element((int)Step.Load, changeStepLoad2, updateStepLoad2));
			}
			_Step.addElement(new ProcStepHelper.Element((int)Step.NewGame, changeNewGame, updateNewGame));
			_Step.addElement(new ProcStepHelper.Element((int)Step.ExtraGame, changeStepExtraGame, updateStepExtraGame));
			_Step.addElement(new ProcStepHelper.Element((int)Step.SpFeature, changeStepSpFeature, updateStepSpFeature));
			_Step.addElement(new ProcStepHelper.Element((int)Step.Option, changeStepOption, updateStepOption));
			_Step.addElement(new ProcStepHelper.Element((int)Step.UserSwitch, changeStepUserSwitch, updateStepUserSwitch));
			_Step.addElement(new ProcStepHelper.Element((int)Step.Quit, changeStepQuit, updateStepQuit));
			_Step.addElement(new ProcStepHelper.Element((int)Step.FileError, changeStepFileError, updateStepFileError));
			_Step.changeStep((int)Step.Main);
			// The guide icon opens on the first Main update after cut-ins have closed, not here.
			RequestOpenGuideIcon = true;	//遅延起
			if (_MainList.Element != null) _MainList.Element.Interactive = true;
		}

		/// <summary>
		/// Rewrites every visible item's label from _StepParam using the item's ListIndex, so each
		/// ListIndex must lie inside _StepParam.
		/// </summary>
		private void selectionChanged()
		{
			SelectItem[] is_item = _MainList.Element.Items;
			foreach (SelectItem item in is_item)
			{
				item.Enabled = true;
				Text text = item.getObject("m_name") as Text;
				text.MessageId = _StepParam[item.ListIndex].ElemMsgID;
			}
		}

		/// <summary>
		/// Same loop as selectionChanged but sets an empty message ID, leaving all rows blank.
		/// </summary>
		private void clearList()
		{
			SelectItem[] is_item = _MainList.Element.Items;
			foreach (SelectItem item in is_item)
			{
				item.Enabled = true;
				Text text = item.getObject("m_name") as Text;
				text.MessageId = System.Guid.Empty;
			}
		}

		protected override void onClose()
		{
			// A dummy instance did none of the open-time setup, so there is nothing to undo.
			if(_Mode==Mode.VR_Dummy)
			{
				return;
			}
			if (_MainList.Element != null) _MainList.Element.Interactive = false;
			//モーションカメラのカメラをトラフィックカメラに戻す。
			SingletonBehavior<CameraManager>.Instance.exitOverrideCamera();
			//BGMを止める。
			GameManager.systemWwiseTrigger(241059418u);

			//ガイドを閉じる
			endGuideIcon("");
			//ポーズを解除
			pauseGame(false);
			// FSMs stay paused while the game manager reports a scene load, so the newly loaded
			// scene is not resumed here.
			if (SingletonBehavior<GameManager>.Instance.IsSceneLoading == false)
			{
				FsmManager.setPause(false);
			}
		}
		#endregion

		#region アップデート
		/// <summary>
		/// The camera check runs before the step update so that the list's Interactive flag is
		/// restored before Main reads input in the same tick.
		/// </summary>
		protected override void onOpenUpdate()
		{
			if (IsTitleReturn == false)
			{
				if(_Mode!=Mode.VR_Dummy)
				{
					updateCameraTrainsition();
					_Step.update();	//プロシージャーを制御
					dofControl();	//カメラ制御
				}
			}
		}

		/// <summary>
		/// 視点制御処理
		/// </summary>
		protected void dofControl()
		{
			//--------------------
			// 視点制御コントロール
			//--------------------
			if (DofControllerCompo != null)
			{
				// Focus distance is 0.220 in most steps and 0.128 while the Option, ExtraGame or
				// SpFeature step is active; those three all open the option menu.
				float DistValue = 0.220f;
				if ((_Step.getStep() == (int)Step.Option) || (_Step.getStep() == (int)Step.ExtraGame) || (_Step.getStep() == (int)Step.SpFeature))
				{
					DistValue = 0.128f;
				}

DOFController.ViewPointControlData newViewPoint = new DOFController.ViewPointControlData()
{
	Enabled = true			// メニュー中はDOF制御を有効にする.
,	FocusDistance = DistValue	// 指定距離にフォーカスを合わせる.
,	SensorSize = 0.04f			// センサーのサイズの初期値
};
				DofControllerCompo.requestViewPointControl(newViewPoint);	// 視点制御OSからの規制をクリアして、自身の設定値を使用することを見えてる。
			}
		}

		/// <summary>
		/// Debug-draws the signed-in user's name at (1300, 980) and a profile-change hint 50 units
		/// below; called only on XBOXONE from Main.
		/// </summary>
		private void updateUserDisp()
		{
			UserInfo userInfo = UserService.getUserInfo(UserServiceManager.mainLoginUserIndex);
			if (userInfo != null)
			{
				float posX = 1300;
				float posY = 980;
				float diffY = 50;
				via.gui.debug.drawString(userInfo.NameStr, new Point(posX, posY), new Size(20, 20), Color.White);
				posY += diffY;
				via.gui.debug.drawString("(Ｙ)　Profile Change ", new Point(posX, posY), new Size(24, 24), Color.White);
			}
		}
		private void updateMainGuideIcon()
		{
			// If the selected index has no _StepParam row, the guide text is left as it was.
			if (_MainList.Element.SelectedIndex >= _StepParam.Count) return;	// ボタンガイドの更新をスキップ

			//ガイドアイコン
			GuideIcon.SettingData data = new GuideIcon.SettingData();
			data.GuideID = "guide0";
			StepParam param = _StepParam[_MainList.Element.SelectedIndex];
			if (param != null)
			{
				data.Desc_MessageID = param.GuideDescriptMsgID;
			}
			// ガイドアイコン表示リクエストを送る.
			startGuideIcon(data, "");
		}
		/// <summary>
		/// Returns the selected item's name, or "" when the list element is missing.
		/// </summary>
		private string getMainSelectItemName()
		{
			if (_MainList.Element == null)
			{
				return "";
			}
			return _MainList.Element.Items[_MainList.Element.SelectedIndex].Name;
		}

		/// <summary>
		/// モーションカメラの切り替え
		/// </summary>
		/// <param name="motionID"></param>
		private void changeMotionCamera(CameraMotionID motionID)
		{
			// The motion camera is looked up lazily: first on the active menu camera, then on the
			// first "PlayerCamera"-tagged object with a MotionCamera; once found it is activated
			// and kept.
			if (MotCam == null)
			{
				Camera activeCamera = getMainMenuCamera();
				if (activeCamera != null)
				{
					MotCam = activeCamera.GameObject.getComponent<MotionCamera>();	// このカメラのモーション再生可能コンポーネントにアクセスする.
				}
				if (MotCam == null)
				{
					GameObject[] cameraObj = SceneManager.CurrentScene.findGameObjectsWithTag("PlayerCamera");	// タグで探索
					if (cameraObj != null)
					{
						foreach (GameObject obj in cameraObj)
						{
							MotCam = obj.getComponent<MotionCamera>();	// このカメラのモーション再生可能コンポーネントにアクセスする.
							if (MotCam != null)
							{
								break;
							}
						}
					}
				}
				if (MotCam != null)
				{
					Util.setActive(MotCam.GameObject, true);	// モーションカメラを有効にしておく
				}
			}

			// Without a camera or layer 0 no motion is set and the transition flag stays false, so
			// Main input is never blocked waiting for a camera.
			if (MotCam != null && MotCam.Layer != null && MotCam.Layer.Count > 0)
			{
				var layer = MotCam.Layer[0];	// とりあえず 0。
				layer.MotionID = (uint)motionID;
				isCameraTransitioning = true;
			}
		}
		/// <summary>
		/// モーションカメラ遷移してるかどうかをチェック
		/// </summary>
		private void updateCameraTrainsition()
		{
			// Clears the transition flag once layer 0 reports the previous motion ended; the list
			// is made interactive again only if the current step is Main.
			if (isCameraTransitioning)
			{
				if (isMotionCameraMotEnd())
				{
					isCameraTransitioning = false;
					if (_Step.getStep() == (int)Step.Main)
					{
						_MainList.Element.Interactive = true;
					}
				}
			}
		}

		private bool isMotionCameraMotEnd()
		{
			if (MotCam != null && MotCam.Layer != null && MotCam.Layer.Count > 0)
			{
				var layer = MotCam.Layer[0];  // とりあえず 0。
				if (layer.PrevStateEndOfMotion)
				{
					return true;
				}
			}
			return false;
		}

		#endregion

		#region ProcStep関連

		/// <summary>
		/// Returning from Option, SpFeature or ExtraGame keeps the list locked, because those
		/// returns start a camera motion and updateCameraTrainsition unlocks it when that ends.
		/// </summary>
		private void changeStepMain(int beforeStep)
		{
			Panel basePanel = getGUIElement<Panel>("c_menu");	// ルートノードから再帰的に探したい場合はこちらを use
			setPlayStatePanel(basePanel, "DECIDE", false);

			if (_Mode == Mode.VR)
			{
				//パネルをフェード状態にする
				setPlayStatePanel(_MenuPanel.Element, "FADE_IN", false);
			}

			if (beforeStep == (int)Step.Option
				|| beforeStep == (int)Step.SpFeature
				|| beforeStep == (int)Step.ExtraGame)
			{
				_MainList.Element.Interactive = false;
			}
			else
			{
				_MainList.Element.Interactive = true;
			}
		}

		/// <summary>
		/// Each tick: wait for cut-ins to close, open the deferred guide, refresh the guide text,
		/// ignore input during camera motion, then handle cursor sound, the Xbox profile switch,
		/// Cancel and Decide in that order.
		/// </summary>
		private void updateStepMain()
		{
			if (SingletonBehavior<MenuManager>.Instance.isClosedCutin(false) == false)
			{
				return;
			}

			if (RequestOpenGuideIcon)
			{
				RequestOpenGuideIcon = false;
				openGuideIcon();	// ガイド表示遅延起
			}
			updateMainGuideIcon();

			//カメラ遷移中はコントロールを受け付けない
			if (isCameraTransitioning)
			{
				return;
			}

			//選択肢が変わった時に、SEを再生。
			if (_OldSelectedIndex != _MainList.Element.SelectedIndex)
			{
				MenuSound.triggerSystem(STRG_CURSOL);
				_OldSelectedIndex = _MainList.Element.SelectedIndex;
			}

			//プロファイル変更
			if (OptionManager.isPlatformXBOXONE())
			{
				updateUserDisp();
				if (SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(Command.UICommandID.Inventory))
				{
					_Step.changeStep((int)Step.UserSwitch);
					return;
				}
			}

			//タイトルへ戻る処理
			if (SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(Command.UICommandID.Cancel))
			{
				MenuSound.triggerSystem(STRG_EXIT);

				// Setting this stops onOpenUpdate from running steps while the title screen takes
				// over.
				IsTitleReturn = true;
				Panel basePanel = getGUIElement<Panel>("c_menu");
				setPlayStatePanel(basePanel, "FADE_OUT", false);
				endGuideIcon("");
				_MainList.Element.Interactive = false;
				SingletonBehavior<MenuManager>.Instance.openTitleScreen();
				// In VR the companion dummy instance opened in onOpen is closed as well.
				if (_Mode == Mode.VR)
				{
					switchEnableGUIBehavior(GUIControl, false);
					TitleSubMenu titleSubMenuVr = SingletonBehavior<MenuManager>.Instance.SceneMenuHolder.getMenu<TitleSubMenu>("TitleSubMenu");
					titleSubMenuVr.close();
				}
				return;
			}

			//決定ボタン
			if (SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(Command.UICommandID.Decide))
			{
				//選択肢リミット以上は選択ができない。
				Step nextStep = getNextStep();
				// getNextStep returns Main for rows without a _StepParam entry, so Decide on such
				// a row does nothing.
				if (nextStep != Step.Main)
				{
					if (_MainList.Element != null) _MainList.Element.Interactive = false;

					//次のステートへ
					_Step.changeStep((int)nextStep);

					//決定アニメーションをテキストにだけ設定
					_MainList.Element.SelectedItem.PlayState = "DECIDE";
					// Restarts the DECIDE animation from frame 0 on the chosen item only.
					_MainList.Element.SelectedItem.PlayFrame = 0;
					Panel basePanel = getGUIElement<Panel>("c_menu");	// ルートノードから再帰的に探したい場合はこちらを use
					setPlayStatePanel(basePanel, "DECIDE", true);
				}
			}
		}

		/// <summary>
		/// In VR the panel fades out on leaving Main and fades back in through changeStepMain.
		/// </summary>
		private void exitSetpMain(int nextStep)
		{
			if (_Mode == Mode.VR)
			{
				//パネルをフェード状態にする
				setPlayStatePanel(_MenuPanel.Element, "FADE_OUT", false);
			}
		}

		/// <summary>
		/// Opens the guide with an empty description; updateMainGuideIcon fills in the row's text
		/// on every Main tick.
		/// </summary>
		private void openGuideIcon()
		{
			//ガイドアイコン
			GuideIcon.SettingData data = new GuideIcon.SettingData("guide0", System.Guid.Empty);
			startGuideIcon(data, "");
		}
		/// <summary>
		/// Maps the selected row to its state: on PC, index 6 gives Quit; an index at or past the
		/// row count gives Main.
		/// </summary>
		private Step getNextStep()
		{
			if (_MainList.Element.SelectedIndex >= _StepParam.Count)
			{
				return Step.Main;
			}

			StepParam param = _StepParam[_MainList.Element.SelectedIndex];
			if (param != null)
			{
				return param.Step;
			}
			via.debug.errorLine(GameObject, "TitleSubMenu:選択項目から次のステートの取得ができませんでした。");
			return Step.Main;
		}

		#region Continue ステート
		/// <summary>
		/// Asks a Yes/No cut-in, using the VR category only in VR mode; the result is read in
		/// updateStepContinue.
		/// </summary>
		private void changeStepContinue(int breforeStep)
		{
			MenuSound.triggerSystem(STRG_DECISION_GAME);

			if(_Mode==Mode.VR)
			{
				_cutinHandle = SingletonBehavior<MenuManager>.Instance.openCutinYesNo(MsgID.Menu_Continue, false, false, CutinMenu.Category.VR, getCutinVrTrackParamIndex());
			}
			else
			{
				_cutinHandle = SingletonBehavior<MenuManager>.Instance.openCutinYesNo(MsgID.Menu_Continue, false, false, CutinMenu.Category.Normal, getCutinVrTrackParamIndex());
			}
			
			_LoadStartFlag = false;
		}

		/// <summary>
		/// First phase waits for the cut-in to close and, on Select1, requests the automatic load;
		/// the second phase waits past three updates, then for the save service to finish, and
		/// either closes the menu on success or returns to Main.
		/// </summary>
		private void updateStepContinue()
		{
			if (_LoadStartFlag == false)
			{
				if (_cutinHandle.MenuHandle.isClosed())
				{
					if (_cutinHandle.Result == CutinHandle2Choice.ResultDef.Select1)
					{
						SingletonBehavior<SaveDataManager>.Instance.loadFileAutoRequest();

						endGuideIcon("");
						_LoadStartFlag = true;
						_LoadWait = 0;
					}
					else
					{
						MenuSound.triggerSystem(STRG_BACK);
						_Step.changeStep((int)Step.Main);
					}
					// The handle is dropped after one read, which is safe because the first phase
					// then never runs again in this step.
					_cutinHandle = null;
				}
			}
			else
			{
				if (_LoadWait > 2)
				{
					if (SaveService.SaveState == via.storage.saveService.SaveState.Finish && SingletonBehavior<SaveDataManager>.Instance.isNowLoading() == false)
					{
						if (SingletonBehavior<SaveDataManager>.Instance.loadFileMenuResult() == via.storage.saveService.SaveResult.Success)
						{
							MenuSound.triggerSystem(STRG_PLAYGAME);
							MenuSound.triggerSystem(STRG_LOADING_LOOP);
							RequestClose = true;
							loadGame();
						}
						else
						{
							MenuSound.triggerSystem(STRG_BACK);
							_Step.changeStep((int)Step.Main);
						}
					}
				}
				else
				{
					_LoadWait++;
				}
			}
		}

		/// <summary>
		/// Clears both the game manager's pause and the menu pause before the loaded game runs.
		/// </summary>
		private void loadGame()
		{
			SingletonBehavior<GameManager>.Instance.IsPause = false;
			pauseGame(false);	//ポーズを解除
		}

		#endregion

		#region Load ステート

		/// <summary>
		/// PS4 path: the load request is sent on entry, with no save menu to wait for.
		/// </summary>
		private void changeStepLoad(int breforeStep)
		{
			endGuideIcon("");
			MenuSound.triggerSystem(STRG_DECISION_LOADGAME);
			SingletonBehavior<SaveDataManager>.Instance.loadFileMenuRequest();
			_LoadWait = 0;
		}

		private void updateStepLoad()
		{
			if (_LoadWait > 2)
			{
				if (SaveService.SaveState == via.storage.saveService.SaveState.Finish && SingletonBehavior<SaveDataManager>.Instance.isNowLoading() == false)
				{
					if (SingletonBehavior<SaveDataManager>.Instance.loadFileMenuResult() == via.storage.saveService.SaveResult.Success)
					{
						MenuSound.triggerSystem(STRG_PLAYGAME);
						MenuSound.triggerSystem(STRG_LOADING_LOOP);

						_Step.changeStep((int)Step.Main);
						RequestClose = true;
						SingletonBehavior<GameManager>.Instance.enableSystemSceneActivater(true);
					}
					else
					{
						MenuSound.triggerSystem(STRG_BACK);
						// The guide was ended on entry, so it is re-requested for Main.
						RequestOpenGuideIcon = true;
						_Step.changeStep((int)Step.Main);
					}
				}
			}
			else
			{
				_LoadWait++;
			}
		}

		//黒板版同型化処理
		//--------------------------------------
		private void changeStepLoad2(int breforeStep)
		{
			// Clearing the handle makes the first update open the save menu; clearing the flag
			// means no load has been seen yet.
			endGuideIcon("");
			MenuSound.triggerSystem(STRG_DECISION_LOADGAME);
			_SaveMenuHandle = null;
			_LoadStartFlag = false;
		}

		private void updateStepLoad2()
		{
			if (_SaveMenuHandle == null)
			{
				// Opening takes a whole update; the result is checked from the next update on.
				_SaveMenuHandle = SingletonBehavior<MenuManager>.Instance.openSaveMenu(SaveMenu.ModeDef.LoadTitleMenu);
				return;
			}

			if (_LoadStartFlag == false)
			{
				if (SingletonBehavior<SaveDataManager>.Instance.isNowLoading())
				{
					_LoadStartFlag = true;
				}
			}

			// Outcome is decided only once the save menu is closed and the save service is idle
			// and not loading.
			if (_SaveMenuHandle.isClosed() && SaveService.SaveState == via.storage.saveService.SaveState.Finish && SingletonBehavior<SaveDataManager>.Instance.isNowLoading() == false)
			{
				// Success closes this menu; a corrupt file goes to FileError; anything else,
				// including closing without a load, goes back to Main.
				if ((_LoadStartFlag == true) && 
					(SingletonBehavior<SaveDataManager>.Instance.loadFileMenuResult() == via.storage.saveService.SaveResult.Success))
				{
					MenuSound.triggerSystem(STRG_PLAYGAME);
					MenuSound.triggerSystem(STRG_LOADING_LOOP);

					_Step.changeStep((int)Step.Main);
					RequestClose = true;
					SingletonBehavior<GameManager>.Instance.enableSystemSceneActivater(true);
				}
				else if ((_LoadStartFlag == true) &&
					(SingletonBehavior<SaveDataManager>.Instance.loadFileMenuResult() == via.storage.saveService.SaveResult.FileIsCorrupt))
				{
					_Step.changeStep((int)Step.FileError);
				}
				else
				{
					MenuSound.triggerSystem(STRG_BACK);
					RequestOpenGuideIcon = true;
					_Step.changeStep((int)Step.Main);
				}
			}

		}

		private void changeStepFileError(int breforeStep)
		{
			//ファイル破損メッセージを出して、TITLEに戻る。
			_cutinHandle1B = SingletonBehavior<MenuManager>.Instance.openCutinTextClose(MsgID.File_Com_000, true, true, CutinMenu.Category.Normal, getCutinVrTrackParamIndex());
		}

		/// <summary>
		/// Once the one-button notice closes, control returns to Main and the handle is dropped.
		/// </summary>
		private void updateStepFileError()
		{
			if (_cutinHandle1B.MenuHandle.isClosed())
			{
				MenuSound.triggerSystem(STRG_BACK);
				_Step.changeStep((int)Step.Main);
				_cutinHandle1B = null;
			}
		}
		//--------------------------------------
		#endregion

		#region NewGame ステート

		private void changeNewGame(int breforeStep)
		{
			// The guide is hidden while the difficulty menu is shown.
			endGuideIcon("");
			MenuSound.triggerSystem(STRG_DECISION_GAME);
			_DifficultSetMenu = SingletonBehavior<MenuManager>.Instance.openDifficultySelectGUI(DifficultySelectGUI.ModeDef.Title);
		}

		private void updateNewGame()
		{
			if (_DifficultSetMenu.isClose())
			{
				// IsMainMenuReturn means the player backed out; any other close requests closing
				// this menu.
				if (_DifficultSetMenu.getMenu<DifficultySelectGUI>().IsMainMenuReturn == true)
				{
					MenuSound.triggerSystem(STRG_BACK);
					_DifficultSetMenu = null;
					RequestOpenGuideIcon = true;
					_Step.changeStep((int)Step.Main);
				}
				else
				{
					_DifficultSetMenu = null;
					RequestClose = true;
				}
			}
		}
		#endregion

		#region Option ステート

		private void changeStepOption(int breforeStep)
		{
			// Option, ExtraGame and SpFeature share openOptionMenu and updateOptionMenu and differ
			// only in the screen type passed.
			openOptionMenu(OptionMenu.OptionScreenType.Option);
		}
		private void updateStepOption()
		{
			updateOptionMenu();
		}
		#endregion

		#region ExtraGame ステート
		private void changeStepExtraGame(int breforeStep)
		{
			openOptionMenu(OptionMenu.OptionScreenType.ExtraGame);
		}
		private void updateStepExtraGame()
		{
			updateOptionMenu();
		}
		#endregion

		#region SpFeature ステート
		private void changeStepSpFeature(int breforeStep)
		{
			openOptionMenu(OptionMenu.OptionScreenType.SpecialFeature);
		}
		private void updateStepSpFeature()
		{
			updateOptionMenu();
		}
		#endregion

		#region UserSwitch ステート
		/// <summary>
		/// Login user index captured before the account picker opens, compared once it closes.
		/// </summary>
		UserIndex OldUser;
		private void changeStepUserSwitch(int breforeStep)
		{
			OldUser = UserServiceManager.mainLoginUserIndex;
			SingletonBehavior<UserServiceManager>.Instance.showAccountPicker();
		}
		private void updateStepUserSwitch()
		{
			if (!SingletonBehavior<UserServiceManager>.Instance.isAccountPickerShowing)
			{
				// A different user triggers the game manager's user-change reboot; the same user
				// returns to Main.
				if (OldUser != UserServiceManager.mainLoginUserIndex)
				{
					SingletonBehavior<GameManager>.Instance.changeUserReBoot();
				}
				else
				{
					_Step.changeStep((int)Step.Main);
				}
			}
		}
		#endregion

		#region Quit ステート

		private void changeStepQuit(int breforeStep)
		{
			// The exit is requested on entering the step, so its update handler is empty.
			Application.exit(0);
		}
		private void updateStepQuit()
		{
		}
		#endregion

		#region ステート共通のユーティリティ

		/// <summary>
		/// The VR option mode is chosen by the VR manager flag, not by _Mode; the camera then moves
		/// toward the option view.
		/// </summary>
		private void openOptionMenu(OptionMenu.OptionScreenType type = OptionMenu.OptionScreenType.Option)
		{
			//Optionを開く
			MenuSound.triggerSystem(STRG_DECISION_OPTION);

			if (VrManager.IsEnableVRWithInstanceCheck)
			{
				_OptionMenuHandle = SingletonBehavior<MenuManager>.Instance.openOptionMenu(OptionMenu.ModeDef.MainMenu_VR, type);
			}
			else
			{
				_OptionMenuHandle = SingletonBehavior<MenuManager>.Instance.openOptionMenu(OptionMenu.ModeDef.MainMenu, type);
			}
			changeMotionCamera(CameraMotionID.VoiceRecorder_to_Option);
		}
		private void updateOptionMenu()
		{
			// A missing handle or a menu flagged for return both go back to Main with the reverse
			// camera motion; changeStepMain keeps the list locked until that motion ends.
			if (_OptionMenuHandle == null || _OptionMenuHandle.getMenu<OptionMenu>().IsMainMenuReturn == true)
			{
				MenuSound.triggerSystem(STRG_BACK);
				RequestOpenGuideIcon = true;
				_Step.changeStep((int)Step.Main);
				changeMotionCamera(CameraMotionID.Optin_to_VoiceRecorder);
			}
		}
		#endregion


		/// <summary>
		/// If the main camera is not "Camera_mainmenu", the first "PlayerCamera"-tagged object with
		/// that name is searched; if it has a Camera, it becomes an override that onClose removes.
		/// Otherwise the main camera is returned.
		/// </summary>
		protected Camera getMainMenuCamera()
		{
			Camera activeCamera = SingletonBehavior<CameraManager>.Instance.mainCamera;
			if (activeCamera.GameObject && activeCamera.GameObject.Name != "Camera_mainmenu")	// 使用中のカメラがタイトル用となっていない場合は
			{
				GameObject[] cameraObj = SceneManager.CurrentScene.findGameObjectsWithTag("PlayerCamera");	// タグで探索
				if (cameraObj != null)
				{
					foreach (GameObject obj in cameraObj)
					{
						if (obj && obj.Name == "Camera_mainmenu")
						{// オブジェクトが存在し、名前が一致している
							Camera camera = obj.getComponent<Camera>();	// このオブジェクトにカメラが存在しているかどうか？
							if (camera == null)
							{
								break;
							}
							activeCamera = camera;
							SingletonBehavior<CameraManager>.Instance.startOverrideCamera(activeCamera);	// 切り替え.

							break;
						}
					}
				}
			}
			return activeCamera;
		}
		#endregion
	}
}
