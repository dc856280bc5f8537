/*
 * Runs a boot-flow menu that asks whether to enable ReNet, offering Yes, No and Detail items in a
 * SimpleList. onStart maps each list item name to a Step. onOpen pauses the game, wires up the
 * list, registers four step handlers with ProcStepHelper and enters Main, and onOpenUpdate then
 * drives the current step every frame. Yes and No set GameManager.IsEnableReNet, show a one-button
 * popup and, once it closes, close this menu and open the first setting menu; Detail shows an
 * explanation popup and returns to Main. When both VR flags hold, 2D view mode is requested on
 * open and released on close.
 */
using System;
using System.Collections.Generic;

using via;
using via.gui;
using debug = via.debug;

using app.cutin;
using app.vr;

namespace app
{
    /// <summary>
    /// ReNET選択画面
    /// </summary>
    public class FirstReNetMenu : MenuBase
	{
		#region [メソッド定義]

		protected override void onStart()
		{
			// Clears the table first so a repeated onStart does not add duplicate entries; Find
			// would otherwise still match the first copy, but the table would keep growing.
			_StepParam.Clear();
			// Each entry links a list item name to the Step it enters. The guide description is
			// Guid.Empty for all three, so updateMainGuideIcon sets Desc_MessageID to Guid.Empty
			// whichever item is selected.
			_StepParam.Add(new StepParam(Step.Yes, "SelectItem0", Guid.Empty, MsgID.Com_Yes));
			_StepParam.Add(new StepParam(Step.No, "SelectItem1", Guid.Empty, MsgID.Com_No));
			_StepParam.Add(new StepParam(Step.Detail, "SelectItem2", Guid.Empty, MsgID.Com_Detail));
		}

		protected override void onOpen()
		{
			// Forces the inventory, sub menu, pharmacy dictionary and quick slot shut before the
			// game is paused, so none of them stays open under this menu.
			closeOtherMenu();
			pauseGame(true);
			setSegment(GUISegmentOrder.StaffRollBG);
			var ctrl = new GUIController(GameObject);
			// リスト
			_List = new GUIElementCache<SimpleList>("SimpleList0", ctrl);
			// The element is null if "SimpleList0" is not found; in that case
			// getMainSelectItemName returns "" and the guide icon and Decide handling do nothing.
			if (_List.Element != null)
			{
				_List.Element.SelectionChanged = selectionChanged;
				_List.Element.Visible = true;
				_List.Element.Interactive = true;
			}

			// _PlayerGameObj and _PlayerOrder are set here only when a player exists, and both are
			// cleared in onClosed.
			_PlayerGameObj = GameManager.getPlayer();
			if (_PlayerGameObj)
			{
				_PlayerOrder = Util.getCharacterOrder<IPlayerOrder>(_PlayerGameObj);
			}
			else
			{
				_PlayerOrder = null;
			}

			// Handlers are cleared and re-registered on every open, so the step table never holds
			// entries from an earlier open; the menu always starts in Main.
			_Step.clearElement();
			_Step.addElement((int)Step.Main, changeStepMain, updateStepMain);
			_Step.addElement((int)Step.Yes, changeStepYes, updateStepYes);
			_Step.addElement((int)Step.No, changeStepNo, updateStepNo);
			_Step.addElement((int)Step.Detail, changeStepDetail, updateStepDetail);
			_Step.changeStep((int)Step.Main);

			GuideIcon.SettingData data = new GuideIcon.SettingData("guide5");
			startGuideIcon(data, "");
			// Runs straight after the guide5 setup so the icon already describes the selected item
			// before the first frame of Main.
			updateMainGuideIcon();

			// （VR専用）二次元視界モード（VR）を要求する
			if (VrManager.IsEnableVRWithInstanceCheck && 
				AAASceneTransitionController.EnableBehavior == true)
			{
				VrSystemService vrSystemService = VrSystemService.Instance;
				vrSystemService.requestStart2DVrMode(VrSystemService.Request2DVRTypeEnum.TitleScreen);
			}
		}

		/// <summary>
		/// Cursor movement only plays the cursor sound; the guide icon follows the cursor because
		/// updateStepMain refreshes it every frame.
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

		protected override void onClose()
		{
			// Locks the list so no input reaches it while the menu is closing.
			_List.Element.Interactive = false;
			endGuideIcon("");
		}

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
		/// Turns the selected item into a step, for example "SelectItem2" gives Step.Detail. An
		/// empty name (no list) gives Main, and so does an unknown name after an error is logged;
		/// updateStepMain treats Main as "stay put".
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

			debug.errorLine(GameObject, "FirstReNetMenu:選択項目から次のステートの取得ができませんでした。");
			return Step.Main;
		}

		private string getMainSelectItemName()
		{
			if (_List.Element == null) return "";

			// Reads the name of the item at SelectedIndex; this relies on the list holding an item
			// at that index.
			return _List.Element.Items[_List.Element.SelectedIndex].Name;
		}

		protected void changeStepMain(int breforeStep)
		{
			if (_List.Element != null)
			{
				_List.Element.Interactive = true;
			}
		}
		/// <summary>
		/// The guide icon is refreshed before the cutin check, so it stays current even while a
		/// popup blocks input.
		/// </summary>
		protected void updateStepMain()
		{
			updateMainGuideIcon();

			if (SingletonBehavior<MenuManager>.Instance.isClosedCutin() == false) return;

			// 決定入力
			if (SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(Command.UICommandID.Decide, true))
			{
				MenuSound.triggerSystem(STRG_DECIDE);
				Step navigateStep = getNextStep();
				// Only a real target step locks the list and switches, so Decide on an unresolved
				// item just plays the sound.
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
				// Cancel closes this menu and opens an earlier boot screen. With EnableBehavior
				// set, PS4 opens language selection under VR and brightness otherwise, and other
				// platforms open brightness. Without it, PS4 opens brightness and other platforms
				// open screen area adjustment.
				RequestClose = true;
				// SE
				MenuSound.triggerSystem(STRG_BACK);
				// メニューを開く
				if (AAASceneTransitionController.EnableBehavior)
				{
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
						SingletonBehavior<MenuManager>.Instance.openAdjustBrightnessGUI(AdjustBrightnessGUI.ModeDef.BootFlow);
					}
					else
					{
						SingletonBehavior<MenuManager>.Instance.openScreenAreaAdjustGUI(ScreenAreaAdjustGUI.ModeDef.BootFlow);
					}
				}
			}
		}

		void changeStepYes(int breforeStep)
		{
			// renetを有効にする
			SingletonBehavior<GameManager>.Instance.IsEnableReNet = true; 
			// Opens a one-button popup with an opaque black background; the handle is kept so
			// updateStepYes can poll for its close.
			_cutinHandle1B = SingletonBehavior<MenuManager>.Instance.openCutinTextClose(MsgID.Menu_Renet_Pop_Yes, MsgID.Com_Ok, true, false,
				CutinMenu.Category.Normal, getCutinVrTrackParamIndex(), false, CutinProc1Button.StateType.Normal);
			_cutinHandle1B.setBgColor(new Color(0, 0, 0, 255));
			_List.Element.Interactive = false;

			// ガイドアイコン設定
			GuideIcon.SettingData data = new GuideIcon.SettingData();
			data.GuideID = "guide5";
			startGuideIcon(data, "");
		}

		/// <summary>
		/// Polled every frame until the popup closes. Then this menu requests close, stops drawing,
		/// ends its guide icon and hands over to the first setting menu.
		/// </summary>
		void updateStepYes()
		{
			if (_cutinHandle1B.MenuHandle.isClose())
			{
				RequestClose = true;
				GameObject.DrawSelf = false;
				endGuideIcon("");

				// 初回設定メニューへ
				SingletonBehavior<MenuManager>.Instance.openFirstSettingMenu(FirstSettingMenu.ModeDef.Normal);
			}
		}

		/// <summary>
		/// Mirrors changeStepYes with ReNet disabled and a different message, so Yes and No differ
		/// only in IsEnableReNet and the popup text.
		/// </summary>
		void changeStepNo(int breforeStep)
		{
			// renetを無効にする
			SingletonBehavior<GameManager>.Instance.IsEnableReNet = false;
			_cutinHandle1B = SingletonBehavior<MenuManager>.Instance.openCutinTextClose(MsgID.Menu_Renet_Pop_No, MsgID.Com_Ok, true, false,
				CutinMenu.Category.Normal, getCutinVrTrackParamIndex(), false, CutinProc1Button.StateType.Normal);
			_cutinHandle1B.setBgColor(new Color(0, 0, 0, 255));
			_List.Element.Interactive = false;

			// ガイドアイコン設定
			GuideIcon.SettingData data = new GuideIcon.SettingData();
			data.GuideID = "guide5";
			startGuideIcon(data, "");
		}

		void updateStepNo()
		{
			// Same exit as updateStepYes: both choices lead on to the first setting menu.
			if (_cutinHandle1B.MenuHandle.isClose())
			{
				RequestClose = true;
				GameObject.DrawSelf = false;
				endGuideIcon("");

				// 初回設定メニューへ
				SingletonBehavior<MenuManager>.Instance.openFirstSettingMenu(FirstSettingMenu.ModeDef.Normal);
			}
		}

		void changeStepDetail(int breforeStep)
		{
			// This overload takes no confirm message and uses StateType.ReNet; IsEnableReNet is
			// left unchanged.
			_cutinHandle1B = SingletonBehavior<MenuManager>.Instance.openCutinTextClose(MsgID.Menu_Renet_Detail, true, false,
				CutinMenu.Category.Normal, getCutinVrTrackParamIndex(), false, CutinProc1Button.StateType.ReNet);
			_cutinHandle1B.setBgColor(new Color(0, 0, 0, 255));
			_List.Element.Interactive = false;

			// ガイドアイコン設定
			GuideIcon.SettingData data = new GuideIcon.SettingData();
			data.GuideID = "guide5";
			startGuideIcon(data, "");
		}

		void updateStepDetail()
		{
			if (_cutinHandle1B.MenuHandle.isClose())
			{
				// After the explanation closes, the list is shown and unlocked again and Main
				// resumes, so the user can still pick Yes or No.
				_List.Element.Visible = true;
				_List.Element.Interactive = true;
				_Step.changeStep((int)Step.Main);
			}
		}

		protected override void onOpenUpdate()
		{
			_Step.update();
		}

		/// <summary>
		/// Shows guide0 with the description from the StepParam whose name matches the selected
		/// item; with no list it does nothing, and with no match it shows guide0 without setting a
		/// description.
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
		/// Holds the Main/Yes/No/Detail handlers; each entry pairs a change callback with a
		/// per-frame update callback.
		/// </summary>
		private ProcStepHelper _Step = new ProcStepHelper();

		private enum ListElemID
		{
			GoNext = 0,
			Store,
			Option,
			RENet
		}
		private enum Step
		{
			Main = 0,
			Yes,
			No,
			Detail
		}
		private class StepParam
		{
			public Step Step;
			public String GUIElemName;
			public Guid GuideDescriptMsgID;
			public Guid ElemMsgID = Guid.Empty;

			public StepParam(Step step, String elemName, Guid guideMsgID, Guid guidElemMsgID)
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
		#region 変数定義
		private List<StepParam> _StepParam = new List<StepParam>();
		private GUIElementCache<SimpleList> _List;
		private GameObject _PlayerGameObj;
		private IPlayerOrder _PlayerOrder;
		/// <summary>
		/// Sound IDs are hashed once from their names when the type initialises and are passed to
		/// MenuSound.triggerSystem; the decide sound uses the option-save cursor name.
		/// </summary>
		public static readonly uint STRG_BACK = str.makeHash("SND_DF_SYSTEM_ID_OPTION_BACK");
		public static readonly uint STRG_CURSOL = str.makeHash("SND_DF_SYSTEM_ID_OPTION_CURSOL");
		public static readonly uint STRG_DECIDE = str.makeHash("SND_DF_SYSTEM_ID_OPTION_SAVE_CURSOL");
		/// <summary>
		/// Set on entry to Yes, No or Detail and polled by the matching update method to detect the
		/// popup closing.
		/// </summary>
		private CutinHandle1Button _cutinHandle1B;
		#endregion
	}
}
