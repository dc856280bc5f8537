/*
 * Runs the first-boot settings menu: a list whose selected item name is mapped through _StepParam
 * to a step, driven by a ProcStepHelper that calls a step's change handler on entry and its update
 * handler on every open frame. onStart builds the name-to-step table once, and onOpen closes other
 * menus, pauses the game, hooks the list, registers the steps again and resets to Main. In Main,
 * Decide locks the list and moves to the mapped step, while Cancel closes this menu and opens an
 * earlier boot screen. GoNext closes the menu and either saves and jumps to the title chapter or
 * opens difficulty selection. Option opens the option menu and waits for it to close before
 * returning to Main.
 */
using System;
using System.Collections.Generic;

using via;
using via.gui;
using debug = via.debug;
using app.vr;

namespace app
{
    /// <summary>
    /// 初回起動時の設定メニュー
    /// </summary>
    public class FirstSettingMenu : MenuBase
	{
		#region [メソッド定義]

		protected override void onStart()
		{
			_StepParam.Clear();
			// Only GoNext and Option are mapped to list items; getNextStep can return no other
			// step.
			_StepParam.Add(new StepParam(Step.GoNext, "btn0", MsgID.Menu_1st_Settings_000_Desc, Guid.Empty));
			// Both entries pass Guid.Empty as the label message, so the loop in onOpen leaves
			// every item name as authored.
			_StepParam.Add(new StepParam(Step.Option, "btn1", MsgID.Menu_1st_Settings_002_Desc, Guid.Empty));
		}

		protected override void onOpen()
		{
			// 他のメニューを閉じる
			closeOtherMenu();

			pauseGame(true);
			// 背景を暗くする
			setSegment(GUISegmentOrder.StaffRollBG);
			// The controller is only used here to look up the list element.
			var ctrl = new GUIController(GameObject);
			// リスト
			_List = new GUIElementCache<SimpleList>("main/SimpleList", ctrl);
			if (_List.Element != null)
			{
				_List.Element.SelectionChanged = selectionChanged;
				_List.Element.Visible = true;
				_List.Element.Interactive = true;
			}

			// The player object converts to bool, so with no player the order reference is cleared
			// rather than left from an earlier open.
			_PlayerGameObj = GameManager.getPlayer();
			if (_PlayerGameObj)
			{
				_PlayerOrder = Util.getCharacterOrder<IPlayerOrder>(_PlayerGameObj);
			}
			else
			{
				_PlayerOrder = null;
			}

			// Steps are registered again on each open; the reset to Main must follow registration.
			_Step.clearElement();
			_Step.addElement((int)Step.Main, changeStepMain, updateStepMain);
			_Step.addElement((int)Step.GoNext, changeStepGoNext, updateStepGoNext);
			_Step.addElement((int)Step.Store, changeStepStore, updateStepStore);
			_Step.addElement((int)Step.Option, changeStepOption, updateStepOption);
			_Step.addElement((int)Step.RENet, changeStepRENet, updateStepRENet);

			// メニューを開き直すのでここでリセット
			_Step.changeStep((int)Step.Main);

			// ボタンの説明文ここで開き直す、onStart()ではやってはいけない
			foreach (var item in _List.Element.Items)
			{
				// This indexes _StepParam by list position, while getNextStep matches by name, so
				// item 0 must line up with entry 0 and item 1 with entry 1.
				if(_StepParam[item.ListIndex].ElemMsgID != Guid.Empty){
					var nameText = item.getObject("m_name") as Text;
					nameText.MessageId = _StepParam[item.ListIndex].ElemMsgID;
				}
			}

			// guide5 is shown first; updateMainGuideIcon then replaces it with guide0 whenever a
			// selected item name is found.
			GuideIcon.SettingData data = new GuideIcon.SettingData("guide5");
			startGuideIcon(data, "");
			updateMainGuideIcon();

			// （VR専用）二次元視界モード（VR）を要求する
			if (VrManager.IsEnableVRWithInstanceCheck && 
				AAASceneTransitionController.EnableBehavior == true)
			{
				// Paired with the stop request in onClosed under the same condition.
				VrSystemService vrSystemService = VrSystemService.Instance;
				vrSystemService.requestStart2DVrMode(VrSystemService.Request2DVRTypeEnum.TitleScreen);
			}
		}

		/// <summary>
		/// Runs on each cursor move and only plays the cursor sound.
		/// </summary>
		private void selectionChanged()
		{
			MenuSound.triggerSystem(STRG_CURSOL);
		}

		private void closeOtherMenu()
		{
			SingletonBehavior<MenuManager>.Instance.forceCloseInventoryMenu();
			SingletonBehavior<MenuManager>.Instance.closeMultiSubMenu();
			SingletonBehavior<MenuManager>.Instance.closePharmacyDictionary();
			SingletonBehavior<MenuManager>.Instance.closeQuickSlot();
		}

		/// <summary>
		/// The list is locked before the guide ends, so no Decide is taken while the menu closes.
		/// </summary>
		protected override void onClose()
		{
			_List.Element.Interactive = false;
			endGuideIcon("");
		}

		/// <summary>
		/// Player references are dropped here so a closed menu holds none.
		/// </summary>
		protected override void onClosed()
		{
			_PlayerGameObj = null;
			_PlayerOrder = null;

			// （VR専用）二次元視界モード（VR）を解除要求する
			if (VrManager.IsEnableVRWithInstanceCheck && 
				AAASceneTransitionController.EnableBehavior == true)
			{
				VrSystemService vrSystemService = VrSystemService.Instance;
				vrSystemService.requestStop2DVrMode(VrSystemService.Request2DVRTypeEnum.TitleScreen);
			}
		}

		/// <summary>
		/// Example: the cursor on "btn1" finds the Option entry and returns Step.Option; a name
		/// with no entry is logged and gives Main, which the caller treats as no move.
		/// </summary>
		private Step getNextStep()
		{
			string selectElemName = getMainSelectItemName();
			if (selectElemName == "") return Step.Main;

			StepParam param = _StepParam.Find((StepParam e) =>
			{
				return e.GUIElemName == selectElemName;
			});
			if (param != null) return param.Step;

			debug.errorLine(GameObject, "FirstSettingMenu:選択項目から次のステートの取得ができませんでした。");
			return Step.Main;
		}

		/// <summary>
		/// "" stands for "no list element" and is checked by both callers before matching.
		/// </summary>
		private string getMainSelectItemName()
		{
			if (_List.Element == null) return "";

			return _List.Element.Items[_List.Element.SelectedIndex].Name;
		}

		/// <summary>
		/// Entering Main unlocks the list, undoing the lock set in updateStepMain before it left
		/// Main.
		/// </summary>
		protected void changeStepMain(int breforeStep)
		{
			if (_List.Element != null)
			{
				_List.Element.Interactive = true;
			}
		}
		protected void updateStepMain()
		{
			updateMainGuideIcon();

			// Input is ignored while a cut-in popup is still open.
			if (SingletonBehavior<MenuManager>.Instance.isClosedCutin() == false) return;

			// 決定入力
			if (SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(Command.UICommandID.Decide, true))
			{
				// The decide sound plays even when the selection maps to no step and nothing else
				// happens.
				MenuSound.triggerSystem(STRG_DECIDE);
				Step navigateStep = getNextStep();
				if (navigateStep != Step.Main)
				{
					if (_List.Element != null)
					{
						_List.Element.Interactive = false;
					}
					_Step.changeStep((int)navigateStep);
				}
			}
			// キャンセル入力
			else if (SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(Command.UICommandID.Cancel, true))
			{
				// Cancel steps back in the boot flow. With EnableBehavior false, both platform
				// branches reopen the ReNet menu.
				RequestClose = true;
				// SE
				MenuSound.triggerSystem(STRG_BACK);
				// メニューを開く
				if (AAASceneTransitionController.EnableBehavior)
				{
					// With EnableBehavior true, only PS4 with VR enabled opens the first-language
					// screen; every other case opens brightness adjustment.
					if (OptionManager.isPlatformPS4())
					{
						// PS4でVR動作時は第一言語選択画面を開く
						if (VrManager.IsEnableVRWithInstanceCheck)
						{
							SingletonBehavior<MenuManager>.Instance.openFirstLanguageGUI(FirstLanguageGUI.ModeDef.Normal);
						}
						else
						{
							SingletonBehavior<MenuManager>.Instance.openAdjustBrightnessGUI(AdjustBrightnessGUI.ModeDef.BootFlow);
						}
					}
					else
					{
						SingletonBehavior<MenuManager>.Instance.openAdjustBrightnessGUI(AdjustBrightnessGUI.ModeDef.BootFlow);
					}
				}
				else
				{
					if (OptionManager.isPlatformPS4())
					{
						SingletonBehavior<MenuManager>.Instance.openFirstReNetMenu(FirstReNetMenu.ModeDef.Normal);
					}
					else
					{
						SingletonBehavior<MenuManager>.Instance.openFirstReNetMenu(FirstReNetMenu.ModeDef.Normal);
					}
				}
			}
		}

		void changeStepGoNext(int breforeStep)
		{
		}
		/// <summary>
		/// Runs on the first update after entering the step. When EnableBehavior is true, the save
		/// is requested before the jump to the title chapter; otherwise difficulty selection opens
		/// instead.
		/// </summary>
		void updateStepGoNext()
		{
			// RequestClose is set before either branch, so this step runs its work once.
			RequestClose = true;
			endGuideIcon("");
			if(AAASceneTransitionController.EnableBehavior){

				// ゲーム進行データを明示のタイミングでセーブする
				SaveDataManager saveDataManager = SingletonBehavior<SaveDataManager>.Instance;
				saveDataManager.saveFileSystemDataRequest();

				// タイトルは順番的にはここで起動。
				SingletonBehavior<GameManager>.Instance.chapterJumpRequest("Title", false, "");
			}else{
				SingletonBehavior<MenuManager>.Instance.openDifficultySelectGUI(DifficultySelectGUI.ModeDef.BootFlow);
			}
		}

		protected void changeStepStore(int breforeStep)
		{
		}
		/// <summary>
		/// Requests the store and goes back to Main on the same update.
		/// </summary>
		protected void updateStepStore()
		{
			// The false argument is passed straight to the store request.
			SingletonBehavior<GameManager>.Instance.requestStoreOpen(false);
			_Step.changeStep((int)Step.Main);
		}

		/// <summary>
		/// The list stays locked for as long as the option menu is open, and the handle kept here
		/// is what updateStepOption polls.
		/// </summary>
		void changeStepOption(int breforeStep)
		{
			_List.Element.Interactive = false;
			_OptionMenuHandle = SingletonBehavior<MenuManager>.Instance.openOptionMenu(OptionMenu.ModeDef.Ingame, OptionMenu.OptionScreenType.Option, true);
		}
		/// <summary>
		/// Polled until the option menu handle reports closed; only then is the list unlocked.
		/// </summary>
		void updateStepOption()
		{
			if (_OptionMenuHandle.isClosed())
			{
				_List.Element.Interactive = true;
				_Step.changeStep((int)Step.Main);
			}
		}

		protected void changeStepRENet(int breforeStep)
		{
		}
		/// <summary>
		/// Has no effect beyond going straight back to Main.
		/// </summary>
		protected void updateStepRENet()
		{
			_Step.changeStep((int)Step.Main);
		}

		/// <summary>
		/// All per-frame work runs through the current step's update handler.
		/// </summary>
		protected override void onOpenUpdate()
		{
			_Step.update();
		}

		/// <summary>
		/// Rebuilds the guide every frame from the selected item; example: "btn0" gives
		/// Menu_1st_Settings_000_Desc, while an unmatched name keeps guide0 with no description
		/// set.
		/// </summary>
		private void updateMainGuideIcon()
		{
			string selectElemName = getMainSelectItemName();
			if (selectElemName == "") return;

			GuideIcon.SettingData data = new GuideIcon.SettingData();
			data.GuideID = "guide0";

			StepParam param = _StepParam.Find((StepParam e) =>
			{
				return e.GUIElemName == selectElemName;
			});
			if (param != null)
			{
				data.Desc_MessageID = param.GuideDescriptMsgID;
			}
			startGuideIcon(data, "");
		}
		#endregion
		#region [変数定義]

		/// <summary>
		/// Cleared and filled in onOpen, then updated in onOpenUpdate.
		/// </summary>
		private ProcStepHelper _Step = new ProcStepHelper();

		private enum ListElemID
		{
			GoNext = 0,
			Store,
			Option,
			RENet
		}
		/// <summary>
		/// The values are cast to int as the keys under which _Step stores each handler pair.
		/// </summary>
		private enum Step
		{
			Main = 0,
			GoNext,
			Store,
			Option,
			RENet,
		}
		/// <summary>
		/// Links a list item name to its step, its guide description and an optional replacement
		/// label.
		/// </summary>
		private class StepParam
		{
			public Step Step;
			public String GUIElemName;
			public Guid GuideDescriptMsgID;
			/// <summary>
			/// The constructor always overwrites this default.
			/// </summary>
			public Guid ElemMsgID = Guid.Empty;

			public StepParam(Step step, String elemName, Guid guideMsgID,Guid guidElemMsgID)
			{
				Step = step;
				GUIElemName = elemName;
				GuideDescriptMsgID = guideMsgID;
				ElemMsgID = guidElemMsgID;
			}
		}

		public enum ModeDef
		{
			Normal,
		}
		#endregion
		public ModeDef Mode
		{
			get;
			set;
		}
		#region [変数定義]

		/// <summary>
		/// Filled in onStart; its order matters because onOpen reads it by list index.
		/// </summary>
		private List<StepParam> _StepParam = new List<StepParam>();
		/// <summary>
		/// Set in changeStepOption and read in updateStepOption.
		/// </summary>
		private MenuHandle _OptionMenuHandle;
		private GUIElementCache<SimpleList> _List;
		private GameObject _PlayerGameObj;
		private IPlayerOrder _PlayerOrder;
		/// <summary>
		/// Sound ids are hashes of the cue names, and the decide cue reuses the option-save cursor
		/// cue.
		/// </summary>
		public static readonly uint STRG_BACK = str.makeHash("SND_DF_SYSTEM_ID_OPTION_BACK");
		public static readonly uint STRG_CURSOL = str.makeHash("SND_DF_SYSTEM_ID_OPTION_CURSOL");
		public static readonly uint STRG_DECIDE = str.makeHash("SND_DF_SYSTEM_ID_OPTION_SAVE_CURSOL");
		#endregion
	}
}
