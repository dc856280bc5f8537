/*
 * Runs a game-over screen whose stage panel animation decides when input is accepted and when the
 * screen ends. onStart maps buttons to steps and subscribes to the panel's state-finished event.
 * onOpen registers the steps, plays the in animation (the failed variant in chapter FF030) and
 * resets result. The list unlocks when the in animation finishes. Restart plays the out animation,
 * and its end requests close; Quit asks a yes/no popup and closes directly if confirmed, leaving
 * the choice in result.
 */
using System;
using System.Collections.Generic;

using via;
using via.gui;
using debug = via.debug;

using app.cutin;

namespace app
{
	public class GameOverScreen : MenuBase
	{
		private ProcStepHelper _Step = new ProcStepHelper();
		private enum ListElemID
		{
			Restart = 0,
			End,
		}
		private enum Step
		{
			Main = 0,
			Restart,
			Quit,
		}
		private class StepParam
		{
			public Step Step;
			public String GUIElemName;
			public Guid GuideDescriptMsgID;

			public StepParam(Step step, String elemName, Guid guideMsgID)
			{
				Step = step;
				GUIElemName = elemName;
				GuideDescriptMsgID = guideMsgID;
			}
		}
		private List<StepParam> _StepParam = new List<StepParam>();

		public enum ModeDef
		{
			Normal,
		}
		public enum Result
		{
			Unknown,
			Restart,
			Quit,
		}

		public ModeDef Mode
		{
			get;
			set;
		}
		public Result result
		{
			get;
			private set;
		}

		private CutinHandle2Choice _cutinHandle;
		private GUIElementCache<SimpleList> _List;
		private Panel StagePanel;

		protected override void onStart()
		{
			_StepParam.Clear();
			// Maps button names to steps and to the guide descriptions shown when each button is
			// selected.
			_StepParam.Add(new StepParam(Step.Restart, "btn0", MsgID.Menu_Pause_Restart_Desc));
			_StepParam.Add(new StepParam(Step.Quit, "btn1", MsgID.Menu_Pause_QuitDesc));

			// リスト
			_List = new GUIElementCache<SimpleList>("c_stage/SimpleList", this.GUIControl);
			// ステージパネル
			StagePanel = this.GUIControl.getObject<Panel>("c_stage");
			// Subscribed once here and not in onOpen, so reopening the screen does not add the
			// handler again.
			StagePanel.StateFinished += processStagePanelStateFinished;

			if (_List.Element != null)
			{
				// The list stays locked until processStagePanelStateFinished sees an in animation
				// end.
				_List.Element.Interactive = false;
			}
		}

		protected override void onOpen()
		{
			setSegment(GUISegmentOrder.StaffRoll);

			_Step.clearElement();
			_Step.addElement((int)Step.Main, changeStepMain, updateStepMain);
			_Step.addElement((int)Step.Restart, changeStepRestart, updateStepRestart);
			_Step.addElement((int)Step.Quit, changeStepQuit, updateStepQuit);
			_Step.changeStep((int)Step.Main);

			// ステージパネルのアニメーション
			StagePanel.PlayState = getInOutPlayState(true);

			// Reset on every open so result reads Unknown until Restart or Quit is chosen.
			result = Result.Unknown;
		}

		protected override void onClose()
		{
			_List.Element.Interactive = false;
			endGuideIcon("");
		}

		protected override void onClosed()
		{
		}

		/// <summary>
		/// For example "btn1" gives Step.Quit; an empty or unknown name gives Main, after an error
		/// is logged for the unknown case.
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

			debug.errorLine(GameObject, "GameOverScreen:選択項目から次のステートの取得ができませんでした。");
			return Step.Main;
		}

		private string getMainSelectItemName()
		{
			if (_List.Element == null) return "";

			return _List.Element.Items[_List.Element.SelectedIndex].Name;
		}

		protected void changeStepMain(int breforeStep)
		{
		}
		protected void updateStepMain()
		{
			if (SingletonBehavior<MenuManager>.Instance.isClosedCutin() == false) return;
			// Input is read only when no popup is open and the panel is in DEFAULT or FAILED_WAIT,
			// so presses made during an animation are ignored.
			if (isWaitPlayState(StagePanel.PlayState) == false) return;

			updateMainGuideIcon();

			// 決定入力
			if (SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(Command.UICommandID.Decide, true))
			{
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
		}

		protected void changeStepRestart(int breforeStep)
		{
			// Starts the out animation; the close request comes from
			// processStagePanelStateFinished when GAMEOVER_OUT or FAILED_OUT finishes, so
			// updateStepRestart has nothing to do.
			StagePanel.PlayState = getInOutPlayState(false);
			endGuideIcon("");
			result = Result.Restart;
		}
		protected void updateStepRestart()
		{
		}

		protected void changeStepQuit(int breforeStep)
		{
			// The handle is kept so updateStepQuit can read the popup result once it has closed.
			_cutinHandle = SingletonBehavior<MenuManager>.Instance.openCutinYesNo(MsgID.Menu_Pause_QuitConfirm, false, false,
				CutinMenu.Category.Normal, getCutinVrTrackParamIndex());
		}
		protected void updateStepQuit()
		{
			// The popup result is read only after the popup has closed and the panel is idle.
			// Select1 confirms quitting; any other result unlocks the list and goes back to Main.
			if (isWaitPlayState(StagePanel.PlayState) == false) return;
			if (_cutinHandle.MenuHandle.isClosed())
			{
				if (_cutinHandle.Result == CutinHandle2Choice.ResultDef.Select1)
				{
					// A confirmed quit closes at once without playing the out animation.
					RequestClose = true;
					endGuideIcon("");
					result = Result.Quit;
				}
				else
				{
					_List.Element.Interactive = true;
					_Step.changeStep((int)Step.Main);
				}
				_cutinHandle = null;
			}
		}

		protected override void onOpenUpdate()
		{
			_Step.update();
		}

		private void updateMainGuideIcon()
		{
			string selectElemName = getMainSelectItemName();
			if (selectElemName == "") return;

			GuideIcon.SettingData data = new GuideIcon.SettingData();
			data.GuideID = "guide5";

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

		/// <summary>
		/// Called whenever a panel animation ends. Endings of in animations unlock the list,
		/// endings of out animations request close, and any other state is ignored.
		/// </summary>
		private void processStagePanelStateFinished(Control control)
		{
			switch (control.PlayState)
			{
				case PlayState.GameOverIn:
				case PlayState.FailedIn:
					// 選択可能に
					_List.Element.Interactive = true;
					break;
				case PlayState.GameOverOut:
				case PlayState.FailedOut:
					RequestClose = true;
					break;
			}
		}

		/// <summary>
		/// For example, in chapter FF030 with isIn true this returns "FAILED_IN"; in any other
		/// chapter it returns "GAMEOVER_IN".
		/// </summary>
		private string getInOutPlayState(bool isIn)
		{
			GameManager.ChapterNo currentChapterType = SingletonBehavior<GameManager>.Instance.CurrentChapter;
			if (currentChapterType == GameManager.ChapterNo.FF030)
			{
				return isIn ? PlayState.FailedIn : PlayState.FailedOut;
			}
			return isIn ? PlayState.GameOverIn : PlayState.GameOverOut;
		}

		/// <summary>
		/// Only DEFAULT and FAILED_WAIT count as idle; every other state blocks input in
		/// updateStepMain and updateStepQuit.
		/// </summary>
		private bool isWaitPlayState(string state)
		{
			switch (state)
			{
				case PlayState.Default:
				case PlayState.FailedWait:
					return true;
			}
			return false;
		}

		/// <summary>
		/// パネルのプレイステート定義
		/// </summary>
		private static class PlayState
		{
			/// <summary>
			/// These strings must match the panel's state names exactly, because they are both
			/// assigned to PlayState and compared against it.
			/// </summary>
			public const string Default = "DEFAULT";
			public const string GameOverIn = "GAMEOVER_IN";
			public const string GameOverOut = "GAMEOVER_OUT";
			public const string FailedIn = "FAILED_IN";
			public const string FailedOut = "FAILED_OUT";
			public const string FailedWait = "FAILED_WAIT";
		}
	}
}
