/*
 * Drives a HUD device screen from a menu object. It shows player health as a paused animation
 * frame, a radar readout of distance to a target, scan and install effects, an approach-warning
 * panel and a call panel with a talk timer. Outside callers only set request flags or the caution
 * state; onOpenUpdate runs once per frame while the menu is open and applies them in a fixed
 * order. Radar on/off and noise level are read from named FSM global values, which the static
 * setters write. Panels and sounds change state only on transitions, so each effect or loop starts
 * once instead of restarting every frame.
 */
using via;
using via.gui;

namespace app
{
	/// <summary>
	/// Panel lookups are built in onStart, so every member that reads a GUIElementCache field
	/// expects onStart to have run first.
	/// </summary>
	public class GenomeCodexGUI : MenuBase
	{
		[System.Serializable]
		public class HealthDispSetting
		{
			[via.attribute.DescriptionAttribute("適用される体力の割合。0.0～1.0。設定割合以下になったら適用される。")]
			public float LifeThreshold = 0f;
			public string StateName = null;
		}

		/// <summary>
		/// Only HP exists, so changeMode can only select the HP step.
		/// </summary>
		public enum Mode
		{
			HP,
		}

		/// <summary>
		/// Only HP is registered with _Step in onStart; Scan and Radar have no step element.
		/// </summary>
		private enum StepType
		{
			HP,
			Scan,
			Radar,
		}

		/// <summary>
		/// The integer values are what the FSM global holds: None is 0, Lv1 is 1 and Lv2 is 2.
		/// </summary>
		public enum RadarNoiseLvDef
		{
			None,
			Lv1,
			Lv2,
		}

		/// <summary>
		/// None means the radar is switched off, EnableTarget means a target is within range, and
		/// DisableTarget means the radar is on but has no target or the target is out of range.
		/// </summary>
		private enum RadarStateDef
		{ 
			None,
			EnableTarget,
			DisableTarget,
		}

		/// <summary>
		/// Set directly by the requestRadarCaution methods and read each frame by updateRadar and
		/// by the caution panel's state-finished handler.
		/// </summary>
		private enum RadarCautionStateDef
		{
			None,
			Near,
			Reached,
		}

		/// <summary>
		/// State names of the caution panel; Default is also compared against the target-detect
		/// panel's state.
		/// </summary>
		private static class StateName
		{
			public const string Default = "DEFAULT";
			public const string FadeInZero = "FADE_IN_ZERO";
			public const string FadeOutZero = "FADE_OUT_ZERO";
			public const string FocusZero = "FOCUS_ZERO";
			public const string FadeInArea = "FADE_IN_AREA";
			public const string FadeOutArea = "FADE_OUT_AREA";
			public const string FocusArea = "FOCUS_AREA";
		}

		/// <summary>
		/// Disable is the idle state; every other value, including both end-talking states, keeps
		/// the radar blocked until requestCommuEnd sets Disable again.
		/// </summary>
		private enum CommuStateDef
		{
			Call,
			Incoming,
			Talking,
			EndTalking,
			EndTalkingCutOff,
			Disable,
		}

		private Mode _NowMode = Mode.HP;

		private GUIElementCache<Panel> _HpIconPanel;
		private GUIElementCache<Panel> _HpRootPanel;
		private GUIElementCache<Panel> _HpPanel;

		private GUIElementCache<Panel> _ScanRootPanel;

		private GUIElementCache<Panel> _RadarRootPanel;
		private GUIElementCache<Panel> _RadarStatePanel;
		private GUIElementCache<Panel> _RadarCautionPanel;
		private GUIElementCache<Panel> _ApproachScanTargetPanel;
		private GUIElementCache<Panel> _RadarTargetDetectPanel;
		private GUIElementCache<Panel> _CommuPanel;
		private GUIElementCache<Panel> _RadarDistEffUp;
		private GUIElementCache<Panel> _RadarDistEffDown;
		private GUIElementCache<Text> _RadarDistText;
		private GUIElementCache<Text> _RadarDistTextApproach;
		private GUIElementCache<Text> _RadarDistTextRecede;
		private GUIElementCache<Text> _CommuTimeSecText;
		private GUIElementCache<Text> _CommuTimeMinText;

		[via.attribute.DataMemberAttribute]
		[via.attribute.DescriptionAttribute("体力表示設定")]
		private System.Collections.Generic.List<HealthDispSetting> _HealthDispSettings = new System.Collections.Generic.List<HealthDispSetting>();

		/// <summary>
		/// Each request flag is set by a public request method and is cleared by updateRequest when
		/// it is handled in the next open update, so a request made while the menu is not updating
		/// waits.
		/// </summary>
		private bool				_ReqApproachScanTargetStart = false;
		private bool				_ReqApproachScanTargetEnd = false;
		private bool				_ReqScan = false;
		private bool				_ReqTraceScan = false;
		private bool				_ReqInstall = false;
		private bool				_ReqCommuCall = false;
		private bool				_ReqCommuIncoming = false;
		private bool				_ReqCommuTalking = false;
		private bool				_ReqCommuEndTalking = false;
		private bool				_ReqCommuEndTalkingCutOff = false;
		private bool				_ReqCommuEnd = false;
		/// <summary>
		/// Last radar on/off value applied by setEnableRadar; onOpenUpdate compares against it so
		/// fade transitions run once per change.
		/// </summary>
		private bool				_IsEnableRadar = false;
		private bool				_IsEnableApproachScanTarget = false;
		private RadarNoiseLvDef		_RadarNoiseLv = RadarNoiseLvDef.None;
		/// <summary>
		/// Drives which search loop sound is running; setRadarState stops the old loop before
		/// starting the new one.
		/// </summary>
		private RadarStateDef		_RadarState = RadarStateDef.None;
		private RadarCautionStateDef _RadarCautionState = RadarCautionStateDef.None;
		private CommuStateDef		_CommuState = CommuStateDef.Disable;

		private WwiseContainerApp	_WwiseContainer = null;

		/// <summary>
		/// Holds the HP step; changeStepHp, updateStepHp and exitStepHp run as its enter, update
		/// and exit callbacks.
		/// </summary>
		private ProcStepHelper		_Step = new ProcStepHelper();
		/// <summary>
		/// Health ratio scaled to 0 to 1000 and used as the paused frame of the HP panels; 1000 is
		/// the full-health frame until the first update.
		/// </summary>
		private float				_HpFrameNo = 1000f;
		/// <summary>
		/// Seconds left for the target-detect panel; exactly 0 means no countdown is running.
		/// </summary>
		private float				_RadarTargetDetectDispTimeRemain = 0f;
		/// <summary>
		/// Last distance written while there was no noise, used to choose the approach or recede
		/// effect; it starts at 0, so the first reading above 0 plays the recede effect.
		/// </summary>
		private int					_DispRadarDist = 0;
		/// <summary>
		/// Seconds part of the talk timer, kept below 60 by updateCommuTime carrying whole minutes
		/// into _CommuTimeMin.
		/// </summary>
		private float				_CommuTimeSec = 0f;
		private int					_CommuTimeMin = 0;

		/// <summary>
		/// Countdown length passed to startRadarTargetDetectDisp each time the radar enters
		/// EnableTarget.
		/// </summary>
		[via.attribute.DescriptionAttribute("レーダーでターゲットを検出した際の表示物の表示時間")]
		[via.attribute.DataMemberAttribute]
		private float				_RadarTargetDetectDispTime = 5f;

		/// <summary>
		/// Applied only to the shown number; the in-range test uses the raw distance, so a raw 20
		/// is shown as 26.
		/// </summary>
		[via.attribute.DataMemberAttribute]
		[via.attribute.DescriptionAttribute("ターゲットまでの距離表示で実際の距離に適用する倍率")]
		private float				_RadarDispTargetDistRate = 1.3f;

		// --------------------------------------------------------------------
		// パブリック static 変数

		static public void setGlobalVariableNoiseLv(RadarNoiseLvDef lv)
		{
			// Stores the enum as its integer, which getNewRadarNoiseLv converts back; if the
			// global is not defined it only logs an error and nothing is written.
			string globalValueName = "GenomeCodexRadarNoiseLv";

			if (GameManager.isExistFsmGlobalIntValue(globalValueName) == false)
			{
				via.debug.errorLine("グローバルバリアブル「" + globalValueName + "」が見つかりませんでした。正常に設定されませんでした。");
				return;
			}

			GameManager.setFsmGlobalIntValue(globalValueName, (int)lv);
		}

		// ゲノムコデックスの機能が有効であるかを設定する。
		// この変数を有効にすると、ゲノムコデックスは「起動」モードの演出状態になります。
		static public void setGlobalVariableEnableRadarFlag(bool isEnable)
		{
			// isEnableRadar reads this same global each frame, and stateFinishedGenomeCodex sets
			// it to true when the install effect ends.
			string globalValueName = "EnableGenomeCodexRadar";

			if (GameManager.isExistFsmGlobalBoolValue(globalValueName) == false)
			{
				via.debug.errorLine("グローバルバリアブル「" + globalValueName + "」が見つかりませんでした。正常に設定されませんでした。");
				return;
			}

			GameManager.setFsmGlobalBoolValue(globalValueName, isEnable);
		}

		// --------------------------------------------------------------------
		// パブリック 変数

		public void requestApproachScanTargetStart() { _ReqApproachScanTargetStart = true;  }
		/// <summary>
		/// Also raised internally when a scan or trace scan starts, so the approach panel fades out
		/// one frame after the scan begins.
		/// </summary>
		public void requestApproachScanTargetEnd() { _ReqApproachScanTargetEnd = true; }
		public void requestScanStart() { _ReqScan = true; }
		public void requestTraceScanStart() { _ReqTraceScan = true; }
		public void requestInstallStart() { _ReqInstall = true; }

		/// <summary>
		/// These write the caution state at once without a flag; updateRadar applies it while the
		/// radar is on, and stateFinishedRadarCaution applies it whenever a caution fade-out
		/// finishes.
		/// </summary>
		public void requestRadarCautionNone() { _RadarCautionState = RadarCautionStateDef.None; }
		public void requestRadarCautionNear() { _RadarCautionState = RadarCautionStateDef.Near; }
		public void requestRadarCautionReached() { _RadarCautionState = RadarCautionStateDef.Reached; }

		public void requestCommuCall() { _ReqCommuCall = true; }
		public void requestCommuIncoming() { _ReqCommuIncoming = true; }
		public void requestCommuTalking() { _ReqCommuTalking = true; }
		public void requestCommuEndTalking() { _ReqCommuEndTalking = true; }
		public void requestCommuEndTalkingCutOff() { _ReqCommuEndTalkingCutOff = true; }
		public void requestCommuEnd() { _ReqCommuEnd = true; }

		/// <summary>
		/// isScan, isTraceScan and isInstall report whichever effect the shared scan panel is
		/// playing right now, so each is true only while that state is current and false once the
		/// panel moves on or if the panel was not found.
		/// </summary>
		public bool isScan()
		{
			if (_ScanRootPanel.Element == null)
			{
				return false;
			}

			return _ScanRootPanel.Element.PlayState == "SCAN_PLAY";
		}

		public bool isTraceScan()
		{
			if (_ScanRootPanel.Element == null)
			{
				return false;
			}

			return _ScanRootPanel.Element.PlayState == "SCAN_TRACE_PLAY";
		}

		public bool isInstall()
		{
			if (_ScanRootPanel.Element == null)
			{
				return false;
			}

			return _ScanRootPanel.Element.PlayState == "SCAN_TRACE_FF_PLAY";
		}

		/// <summary>
		/// True only while a target is within range of an enabled radar.
		/// </summary>
		public bool isRadarEnableSignal()
		{
			return _RadarState == RadarStateDef.EnableTarget;
		}

		public bool isEnableApproachScanTarget() { return _IsEnableApproachScanTarget; }

		public bool isEnableCommunication()
		{
			return _CommuState != CommuStateDef.Disable;
		}

		public bool isCommunicationCall()
		{
			return _CommuState == CommuStateDef.Call;
		}

		public bool isCommunicationIncoming()
		{
			return _CommuState == CommuStateDef.Incoming;
		}

		public bool isCommunicationTalking()
		{
			return _CommuState == CommuStateDef.Talking;
		}

		/// <summary>
		/// Both end states count as ending until requestCommuEnd returns the state to Disable.
		/// </summary>
		public bool isCommunicationEndTalking()
		{
			return _CommuState == CommuStateDef.EndTalking || _CommuState == CommuStateDef.EndTalkingCutOff;
		}

		// --------------------------------------------------------------------
		protected override void onStart()
		{
			// Clears the talk timer so a call that starts talking begins at 00:00.
			resetCommuTime();

			// May stay null, in which case soundTrigger does nothing.
			_WwiseContainer = GameObject.getComponent<WwiseContainerApp>();

			// ----------------------------------
			// パネルのキャッシュ.
			_HpIconPanel = new GUIElementCache<Panel>("c_all/c_hp_icon", GUIControl);
			_HpRootPanel = new GUIElementCache<Panel>("c_all/c_hp", GUIControl);
			_HpPanel = new GUIElementCache<Panel>("c_all/c_hp/c_stage", GUIControl);

			_ScanRootPanel = new GUIElementCache<Panel>("c_all/c_scan", GUIControl);

			_RadarRootPanel = new GUIElementCache<Panel>("c_all/c_detector", GUIControl);
			_RadarDistEffUp = new GUIElementCache<Panel>("c_all/c_detector/detector_pre/c_number/number/recede", GUIControl);
			_RadarDistEffDown = new GUIElementCache<Panel>("c_all/c_detector/detector_pre/c_number/number/approach", GUIControl);
			_RadarStatePanel = new GUIElementCache<Panel>("c_all/c_detector/detector_pre/c_number", GUIControl);
			_RadarDistText = new GUIElementCache<Text>("/c_all/c_detector/detector_pre/c_number/number/m_num", GUIControl);
			_RadarDistTextApproach = new GUIElementCache<Text>("c_all/c_detector/detector_pre/c_number/number/approach/m_num_approach", GUIControl);
			_RadarDistTextRecede = new GUIElementCache<Text>("c_all/c_detector/detector_pre/c_number/number/recede/m_num_recede", GUIControl);
			_RadarCautionPanel = new GUIElementCache<Panel>("c_all/c_detector/detector_pre/c_caution", GUIControl);
			_ApproachScanTargetPanel = new GUIElementCache<Panel>("c_all/c_detect", GUIControl);
			_RadarTargetDetectPanel = new GUIElementCache<Panel>("c_all/c_detect_trace", GUIControl);

			_CommuPanel = new GUIElementCache<Panel>("c_all/c_talk", GUIControl);
			_CommuTimeSecText = new GUIElementCache<Text>("/c_all/c_talk/talk_pre/m_second", GUIControl);
			_CommuTimeMinText = new GUIElementCache<Text>("/c_all/c_talk/talk_pre/m_minute", GUIControl);

			// 演出しない条件を揃える
			if (_HpIconPanel.Element != null)
			{
				_HpIconPanel.Element.Play = false;
			}

			if (_HpPanel.Element != null)
			{
				_HpPanel.Element.Play = false;
			}

			// The scan root panel plays scan, trace scan and install, so one StateFinished handler
			// on it covers the end of all three.
			if (_ScanRootPanel.Element != null)
			{
				// 読み取りと探知が１本のパネルに構成されているが、
				// 状態ごとに再生する「ステート名」と「ステートのフレーム番号」が異なる関係で
				// パネルが１本になっている。
				// このため探知の演出終了検知は読み取りのパネルで検知するようにしている
				_ScanRootPanel.Element.StateFinished += stateFinishedGenomeCodex;
			}

			if (_RadarCautionPanel.Element != null)
			{
				_RadarCautionPanel.Element.StateFinished += stateFinishedRadarCaution;
			}

			// ----------------------------------
			// ステップ動作用の要素を作成する.
			_Step.clearElement();
			// The step callbacks are registered before changeMode so the HP step exists when it is
			// requested.
			_Step.addElement(new ProcStepHelper.Element((int)StepType.HP, changeStepHp, updateStepHp, exitStepHp));

			// changeStepNextUpdate defers entering the HP step, so changeStepHp first runs inside
			// _Step.update during an open update.
			changeMode(Mode.HP);
		}

		/// <summary>
		/// Removes the same handlers onStart added, using the same null checks, so the panels stop
		/// calling back into this object.
		/// </summary>
		public override void onDestroy()
		{
			base.onDestroy();

			// Checks Element again because the cache may not have found the panel.
			if (_ScanRootPanel.Element != null)
			{
				_ScanRootPanel.Element.StateFinished -= stateFinishedGenomeCodex;
			}

			if (_RadarCautionPanel.Element != null)
			{
				_RadarCautionPanel.Element.StateFinished -= stateFinishedRadarCaution;
			}
		}

		// --------------------------------------------------------------------
		protected override void onOpen()
		{
		}

		protected override void onClose()
		{
		}

		protected override void onClosed()
		{
		}

		/// <summary>
		/// Order matters: the HP frame is computed before _Step.update and updateHpIcon use it, and
		/// the requests are applied after the radar and timers, so a request made this frame shows
		/// in panels and states from the end of the frame on.
		/// </summary>
		protected override void onOpenUpdate()
		{
			// レーダー機能のオンオフを取得する
			bool isEnableRadar = this.isEnableRadar();
			// Fade transitions are only triggered on a change; otherwise updateRadar keeps the
			// panel in its steady state.
			if (_IsEnableRadar != isEnableRadar)
			{
				setEnableRadar(isEnableRadar);
			}

			// postLateUpdateだと色々無理なので、UpdateでHPを設定するようにした
			_HpFrameNo = getHpFrameNo();

			// Runs the current step's update callback; for HP this writes _HpFrameNo into the HP
			// panel.
			_Step.update();

			// Radar distance, noise and caution are skipped entirely while the radar is off.
			if (_IsEnableRadar)
			{
				updateRadar();
			}

			updateRadarTargetDetectDisp();

			// 通信
			if(_CommuState == CommuStateDef.Talking)
			{
				updateCommuTime();
				applyElementCommuTime();
			}

			// Requests are applied after the radar and timers, so a new call state blocks the
			// radar from the next frame on.
			updateRequest();

			updateHpIcon();
		}

		// --------------------------------------------------------------------
		// レーダーとして動作してよいか
		private bool isEnableRadar()
		{
			// The radar stays off whenever this global is missing, a call is in any state but
			// Disable, the scan panel is playing anything other than DEFAULT, or the inventory
			// menu is open; only when none of these hold does the global's value decide.
			string globalValueName = "EnableGenomeCodexRadar";

			if (GameManager.isExistFsmGlobalBoolValue(globalValueName) == false)
			{
				return false;
			}

			//「起動」演出中は、レーダーとして動作しない
			if (_CommuState != CommuStateDef.Disable)
            {
				return false;
            }

			// Uses the element's implicit bool check for existence, which also makes this test
			// false when the panel was not found.
			if (_ScanRootPanel.Element && _ScanRootPanel.Element.PlayState != "DEFAULT")
            {
				return false;
            }

			if (SingletonBehavior<MenuManager>.Instance.isOpenInventoryMenu() == true)
			{
				return false;
			}

			return GameManager.getFsmGlobalBoolValue(globalValueName);
		}

        // ゲノムコデックスへのリクエスト動作
        void updateRequest()
		{
			// 近接警戒開始のリクエスト
			if (_ReqApproachScanTargetStart == true)
			{
				// Each flag is cleared before it is handled, so a request runs once even when the
				// panel is missing.
				_ReqApproachScanTargetStart = false;
				if (_ApproachScanTargetPanel.Element != null)
				{
					// とにかく再生させる（パネルには光量などの変化があるため）
					if (_ApproachScanTargetPanel.Element.PlayState != "FADE_IN"
						&& _ApproachScanTargetPanel.Element.PlayState != "FOCUS")
					{
						// Leaves an already fading-in or focused panel alone so its animation does
						// not restart.
						_ApproachScanTargetPanel.Element.PlayState = "FADE_IN";
					}
				}
				// Within one frame the end request is handled after the start request, so raising
				// both leaves the panel fading out and the flag false.
				_IsEnableApproachScanTarget = true;
			}

			// 近接警戒終了のリクエスト
			if (_ReqApproachScanTargetEnd == true)
			{
				_ReqApproachScanTargetEnd = false;
				if (_ApproachScanTargetPanel.Element != null)
				{
					// とにかく再生させる（パネルには光量などの変化があるため）
					if (_ApproachScanTargetPanel.Element.PlayState != "FADE_OUT"
						&& _ApproachScanTargetPanel.Element.PlayState != "DEFAULT")
					{
						_ApproachScanTargetPanel.Element.PlayState = "FADE_OUT";
					}
				}
				_IsEnableApproachScanTarget = false;
			}

			// スキャン開始のリクエスト
			if (_ReqScan == true)
			{
				// setGuiElemState ignores a request for the state already playing, so a repeated
				// scan request does not restart it.
				_ReqScan = false;
				setGuiElemState(_ScanRootPanel.Element, "SCAN_PLAY");
				// スキャンが始まったら、近接警戒を終了する
				requestApproachScanTargetEnd();
            }

			// 痕跡スキャン開始のリクエスト
			if (_ReqTraceScan == true)
			{
				_ReqTraceScan = false;
				setGuiElemState(_ScanRootPanel.Element, "SCAN_TRACE_PLAY");
				// スキャンが始まったら、近接警戒を終了する
				requestApproachScanTargetEnd();
			}

			// インストール開始のリクエスト
			if (_ReqInstall == true)
			{
				_ReqInstall = false;
				setGuiElemState(_ScanRootPanel.Element, "SCAN_TRACE_FF_PLAY");
			}

			// 通話開始（通話呼び出し演出開始）のリクエスト
			if (_ReqCommuCall == true)
			{
				// When several call requests arrive in the same frame, all run in this order and
				// the last one wins; for example Call then End starts the call loop sound and then
				// stops it, leaving Disable.
				_ReqCommuCall = false;
				setGuiElemState(_CommuPanel.Element, "TO_CALL");
				setCommuState(CommuStateDef.Call);
			}

			// 通話開始（着信演出開始）のリクエスト
			if (_ReqCommuIncoming == true)
			{
				_ReqCommuIncoming = false;
				setGuiElemState(_CommuPanel.Element, "INCOMING");
				setCommuState(CommuStateDef.Incoming);
			}

			// 通話開始（通話中）のリクエスト
			if (_ReqCommuTalking == true)
			{
				_ReqCommuTalking = false;
				setGuiElemState(_CommuPanel.Element, "TALKING");
				setCommuState(CommuStateDef.Talking);
			}

			// 通話終了（無線中断）のリクエスト
			if (_ReqCommuEndTalking == true)
			{
				_ReqCommuEndTalking = false;
				setGuiElemState(_CommuPanel.Element, "HUNG_UP");
				setCommuState(CommuStateDef.EndTalking);
			}

			// 通話終了（相手が先に切断、こちらは無線切）のリクエスト
			if (_ReqCommuEndTalkingCutOff == true)
			{
				_ReqCommuEndTalkingCutOff = false;
				setGuiElemState(_CommuPanel.Element, "HUNG_UP_NOT");
				setCommuState(CommuStateDef.EndTalkingCutOff);
			}

			// 通話終了（通信終了）のリクエスト
			if (_ReqCommuEnd == true)
			{
				_ReqCommuEnd = false;
				setGuiElemState(_CommuPanel.Element, "DEFAULT");
                setCommuState(CommuStateDef.Disable);
            }
        }

		/// <summary>
		/// Stops the loop sound of the state being left and then starts the one for the new state;
		/// setting Call while already in Call stops and restarts its loop.
		/// </summary>
		private void setCommuState(CommuStateDef newState)
		{
			// 直前ステートに応じた音の停止
			switch (_CommuState)
			{
				case CommuStateDef.Call:
					soundTrigger("SND_DF_STOP_SYSTEM_ID_CODEX_PHONE_CALL_LOOP");
					break;
				case CommuStateDef.Incoming:
					soundTrigger("SND_DF_STOP_SYSTEM_ID_CODEX_PHONE_INCOMING_LOOP");
					break;
			}

			// Only Call and Incoming have loop sounds; Talking instead resets the timer, so every
			// entry into Talking restarts at zero.
			_CommuState = newState;

			// ステートに応じた音の再生
			switch (_CommuState)
			{
				case CommuStateDef.Call:
					soundTrigger("SND_DF_SYSTEM_ID_CODEX_PHONE_CALL_LOOP");
					break;
				case CommuStateDef.Incoming:
					soundTrigger("SND_DF_SYSTEM_ID_CODEX_PHONE_INCOMING_LOOP");
					break;
				case CommuStateDef.Talking:
					resetCommuTime();
					break;
			}

		}
		
		/// <summary>
		/// A null element or a state that is already playing leaves the panel untouched, so its
		/// animation is not restarted.
		/// </summary>
		private void setGuiElemState(Control elem, string stateName)
		{
			if (elem == null)
			{
				return;
			}

			// すでに同じ状態の場合は処理しない
			if (elem.PlayState == stateName)
			{
				return;
			}

			elem.PlayState = stateName;
		}

		// --------------------------------------------------------------------
		// サウンドトリガー.

		void soundTrigger(string triggerIdName)
		{
			// トリガーIDが設定されていない
			if (string.IsNullOrWhiteSpace(triggerIdName))
			{
				return;
			}

			// WwiseContainerコンポーネントが見つからない
			if (_WwiseContainer == null)
			{
				return;
			}

			// Passes str.makeHash of the trigger name to the container, so the names must match
			// the hashed ids the container knows.
			_WwiseContainer.trigger( str.makeHash(triggerIdName) );
		}

		// --------------------------------------------------------------------
		void changeMode(Mode nextMode)
		{
			// Only the HP mode exists, so this always asks the step helper for the HP step.
			_NowMode = nextMode;

			switch (_NowMode)
			{
				case Mode.HP:
					_Step.changeStepNextUpdate((int)StepType.HP);
					break;
			}
		}

		// --------------------------------------------------------------------
		void stateFinishedGenomeCodex(Control control)
		{
			// Ignores controls other than the scan root panel; only the end of the install effect
			// acts, turning the radar global on.
			if (_ScanRootPanel.Element == control)
			{
				if (!string.IsNullOrEmpty(control.PlayState))
				{
					switch (control.PlayState)
					{
						case "SCAN_PLAY":
						case "SCAN_TRACE_PLAY":
							break;
						case "SCAN_TRACE_FF_PLAY":
							// 起動演出終了後は常にレーダーを動作可能にする
							setGlobalVariableEnableRadarFlag(true);
							break;
						default:
							break;
					}
				}
			}
		}

		/// <summary>
		/// The icon panel is kept paused on its STAGE state at the health frame, so health shows as
		/// a still frame, for example frame 500 at half health.
		/// </summary>
		void updateHpIcon()
		{
			if (_HpIconPanel != null && _HpIconPanel.Element != null)
			{
				_HpIconPanel.Element.PlayState = "STAGE";
				_HpIconPanel.Element.Play = false;
				_HpIconPanel.Element.PlayFrame = _HpFrameNo;
			}
		}

		// --------------------------------------------------------------------
		void changeStepHp(int breforeStep)
		{
			// Assumes the HP root panel was found; FADE_IN is set on entering the step and
			// FADE_OUT on leaving it.
			_HpRootPanel.Element.PlayState = "FADE_IN";
			updateHp();
		}

		void updateStepHp()
		{
			updateHp();
		}

		void exitStepHp(int nextStep)
		{
			_HpRootPanel.Element.PlayState = "FADE_OUT";
		}

		void updateHp()
		{
			if (_HpPanel != null && _HpPanel.Element != null)
			{
				_HpPanel.Element.PlayState = "STAGE";
				_HpPanel.Element.Play = false;
				_HpPanel.Element.PlayFrame = _HpFrameNo;
			}
		}

		private string getHpStateName()
		{
			float nowHp, maxHp;
			getHp(out nowHp, out maxHp);

			if (maxHp == 0f)
			{
				return StateName.Default;
			}
			float lifePercentage = nowHp / maxHp;

			float closestThreshold = 100f;	// 100% = 無限
			HealthDispSetting closestSetting = null;

			foreach (HealthDispSetting setting in _HealthDispSettings)
			{
				// 閾値より小さかったら除外
				if (lifePercentage > setting.LifeThreshold)
				{
					continue;
				}
				// 現在の閾値より大きかったら除外
				if (setting.LifeThreshold > closestThreshold)
				{
					continue;
				}

				closestThreshold = setting.LifeThreshold;
				closestSetting = setting;
			}

			if (closestSetting == null)
			{
				return StateName.Default;
			}

			return closestSetting.StateName;
		}

		/// <summary>
		/// Example: health 75 of 100 gives 0.75 * 1000 = 750; no player or a max health of 0 gives
		/// frame 0.
		/// </summary>
		private float getHpFrameNo()
		{
			float nowHp, maxHp;
			getHp(out nowHp, out maxHp);

			if (maxHp == 0f)
			{
				return 0f;
			}

			float lifePercentage = nowHp / maxHp;
			return lifePercentage * 1000f;
		}

		/// <summary>
		/// Both outputs stay 0 when there is no player or no status, which callers treat via the
		/// maxHp == 0 check.
		/// </summary>
		private void getHp(out float nowHp, out float maxHp)
		{
			nowHp = 0f;
			maxHp = 0f;

			ICharacterStatus status = getActivePlayerStatus();
			if (status == null)
			{
				return;
			}

			nowHp = status.health;
			maxHp = status.maxHealth;
		}

		/// <summary>
		/// Returns null when ObjectManager reports no player; otherwise whatever
		/// Util.getCharacterStatus gives for that player.
		/// </summary>
		ICharacterStatus getActivePlayerStatus()
		{
			GameObject player = SingletonBehavior<ObjectManager>.Instance.getPlayer();
			if (player == null)
			{
				return null;
			}

			ICharacterStatus status = Util.getCharacterStatus<ICharacterStatus>(player);

			return status;
		}

		// --------------------------------------------------------------------
		void setEnableRadar(bool isEnable)
		{
			// The noise level read here picks a plain fade or a noise transition for the root
			// panel.
			_IsEnableRadar = isEnable;
			_RadarNoiseLv = getNewRadarNoiseLv();

			if (_IsEnableRadar)
			{
				switch (_RadarNoiseLv)
				{
					case RadarNoiseLvDef.None:
						_RadarRootPanel.Element.PlayState = "FADE_IN";
						break;
					case RadarNoiseLvDef.Lv1:
					case RadarNoiseLvDef.Lv2:
						_RadarRootPanel.Element.PlayState = "NOISE_LOW_IN";
						break;
				}
			}
			else
			{
				switch (_RadarNoiseLv)
				{
					case RadarNoiseLvDef.None:
						_RadarRootPanel.Element.PlayState = "FADE_OUT";
						break;
					case RadarNoiseLvDef.Lv1:
					case RadarNoiseLvDef.Lv2:
						_RadarRootPanel.Element.PlayState = "NOISE_LOW_OUT";
						break;
				}
				
				// Turning the radar off resets the radar state to None, which stops both search
				// loop sounds and ends the detect panel.
				setRadarState(RadarStateDef.None);
			}
		}

		// --------------------------------------------------------------------
		void setRadarState(RadarStateDef newState)
		{
			// 直前ステートに応じた音の停止
			switch (_RadarState)
			{
				case RadarStateDef.EnableTarget:
					soundTrigger("SND_DF_STOP_SYSTEM_ID_CODEX_SPECIMEN_REACTION_SEARCH_LOOP");
					break;
				case RadarStateDef.DisableTarget:
					soundTrigger("SND_DF_STOP_SYSTEM_ID_CODEX_SPECIMEN_REACTION_LOOP");
					break;
				case RadarStateDef.None:
					break;
			}

			// Callers only change to a different state, so each loop sound is started once per
			// entry.
			_RadarState = newState;

			// ステートに応じた音の再生
			switch (_RadarState)
			{
				// None stops both loops regardless of the previous state.
				case RadarStateDef.None:
					endRadarTargetDetectDisp();
					soundTrigger("SND_DF_STOP_SYSTEM_ID_CODEX_SPECIMEN_REACTION_LOOP");
					soundTrigger("SND_DF_STOP_SYSTEM_ID_CODEX_SPECIMEN_REACTION_SEARCH_LOOP");
					break;
				case RadarStateDef.EnableTarget:
					// Every entry into EnableTarget restarts the detect panel countdown from
					// _RadarTargetDetectDispTime.
					startRadarTargetDetectDisp(_RadarTargetDetectDispTime);
					soundTrigger("SND_DF_SYSTEM_ID_CODEX_SPECIMEN_REACTION_SEARCH_LOOP");
					break;
				case RadarStateDef.DisableTarget:
					endRadarTargetDetectDisp();
					soundTrigger("SND_DF_SYSTEM_ID_CODEX_SPECIMEN_REACTION_LOOP");
					break;
			}
		}

		/// <summary>
		/// Reads the noise global; a missing global or any integer other than 1 or 2 gives None, so
		/// 5 maps to None and 2 maps to Lv2.
		/// </summary>
		private RadarNoiseLvDef getNewRadarNoiseLv()
		{
			string globalValueName = "GenomeCodexRadarNoiseLv";

			if (GameManager.isExistFsmGlobalIntValue(globalValueName) == false)
			{
				return RadarNoiseLvDef.None;
			}

			int ret = GameManager.getFsmGlobalIntValue(globalValueName);

			switch (ret)
			{
				case (int)RadarNoiseLvDef.Lv1:
					return RadarNoiseLvDef.Lv1;
				case (int)RadarNoiseLvDef.Lv2:
					return RadarNoiseLvDef.Lv2;
				default:
					break;
			}

			return RadarNoiseLvDef.None;
		}

		// --------------------------------------------------------------------
		// レーダー表示.

		void updateRadar()
		{
			// Refreshes the noise level and root panel state first so the distance branch below
			// uses this frame's value.
			updateRadarNoise();

			// Stays false when there is no target, which drives the radar into DisableTarget.
			bool isInDist = false;

			float dist = 0f;
			if (SingletonBehavior<MenuManager>.Instance.GenomeCodexRaderTarget != null)
			{
				dist = getDist2RadarTarget(SingletonBehavior<MenuManager>.Instance.GenomeCodexRaderTarget.Transform.Position);

				// 距離が０の場合は無条件に範囲内
				if (SingletonBehavior<MenuManager>.Instance.GenomeCodexRaderDist == 0)
				{
					// A configured range of 0 means any distance counts as in range.
					isInDist = true;
				}
				else
				{
					isInDist = dist < SingletonBehavior<MenuManager>.Instance.GenomeCodexRaderDist;
				}
			}
			else
			{
				// ターゲットが存在しない場合
				setRadarNoSignalState();
			}

			// ゲノムコデックスレーダの表示ステート
			RadarStateDef newState = isInDist ? RadarStateDef.EnableTarget : RadarStateDef.DisableTarget;
			// Sound and detect-panel changes only happen on a transition between in range and out
			// of range.
			if (newState != _RadarState)
			{
				setRadarState(newState);
			}

			// Scaling happens after the range test, so it changes only the number shown.
			dist *= _RadarDispTargetDistRate;

			if (isInDist)
			{
				// ターゲットが存在し、かつ距離に収まったらターゲットの距離を表示する
				if (isCanUpdateDispRadarDist())
				{
					// Compares against 0, the None noise level; with noise a random number
					// replaces the real distance and _DispRadarDist keeps its last value.
					if (_RadarNoiseLv == 0)
					{
						// Truncates toward zero; for example a scaled 26.9 shows as 26.
						var distInt = (int)dist;
						setRaderDistText(distInt.ToString());

						// レーダーターゲットの距離を前と比べて増減方向を表示する
						if (_DispRadarDist < distInt)
						{
							if (_RadarDistEffUp.Element)
							{
								// インバリッド状態で再生した場合は早抜けするため
								// アクティベートしているか確認しなくて良い
								_RadarDistEffUp.Element.PlayState = "ANIM";
							}
						}
						else if (_DispRadarDist > distInt)
						{
							if (_RadarDistEffDown.Element)
							{
								// インバリッド状態で再生した場合は早抜けするため
								// アクティベートしているか確認しなくて良い
								_RadarDistEffDown.Element.PlayState = "ANIM";
							}
						}

						// Remembered only when shown, so the next change is compared against the
						// value the player saw.
						_DispRadarDist = distInt;
					}
					else
					{
						// Gives a number from 0 to 998 on each frame the display may update.
						setRaderDistText((via.random.genU32() % 999).ToString());
					}

					
					// Brings the number panel back from BREAKUP or UNCONFIRMED once a reading is
					// shown.
					if (_RadarStatePanel != null && _RadarStatePanel.Element != null)
					{
						if (_RadarStatePanel.Element.PlayState != "DEFAULT")
						{
							_RadarStatePanel.Element.PlayState = "DEFAULT";
						}
					}
				}
			}
			else
			{
				// ターゲットが存在しないか、距離に収まっていなかったら文字、エフェクトを隠蔽する
				setRadarNoSignalState();
			}

			// 近すぎる警戒状態でレーダー表示状態を表示する
			if (_RadarCautionPanel.Element != null &&
				_RadarCautionPanel.Element != null)
			{
				// Steady and fade-in states only react when the requested caution differs;
				// fade-out states are left to stateFinishedRadarCaution, which picks the next
				// state when they end.
				switch (_RadarCautionPanel.Element.PlayState)
				{
					// From DEFAULT, Near fades in the area display and Reached fades in the zero
					// display; None stays DEFAULT.
					case StateName.Default:
						switch (_RadarCautionState)
						{
							case RadarCautionStateDef.Near:
								_RadarCautionPanel.Element.PlayState = StateName.FadeInArea;
								break;
							case RadarCautionStateDef.Reached:
								_RadarCautionPanel.Element.PlayState = StateName.FadeInZero;
								break;
						}
						break;
					// Example: changing from Near to Reached while FOCUS_AREA plays starts
					// FADE_OUT_AREA, and when that ends the finish handler starts FADE_IN_ZERO.
					case StateName.FadeInArea:
					case StateName.FocusArea:
						if (_RadarCautionState != RadarCautionStateDef.Near)
						{
							_RadarCautionPanel.Element.PlayState = StateName.FadeOutArea;
						}
						break;
					case StateName.FadeInZero:
					case StateName.FocusZero:
						if (_RadarCautionState != RadarCautionStateDef.Reached)
						{
							_RadarCautionPanel.Element.PlayState = StateName.FadeOutZero;
						}
						break;
				}
			}
		}

		/// <summary>
		/// Completes caution changes begun by updateRadar: when a fade-out ends it plays the state
		/// that matches the current request.
		/// </summary>
		void stateFinishedRadarCaution(Control control)
		{
			if (_RadarCautionPanel.Element == control)
			{
				switch (control.PlayState)
				{
					case StateName.FadeOutZero:
					case StateName.FadeOutArea:
						// フェードイン端はステートが終了することがあり得るので、終了時の状態への再生を呼び出すようにする。
						switch (_RadarCautionState)
						{
							case RadarCautionStateDef.None:
								control.PlayState = StateName.Default;
								break;
							case RadarCautionStateDef.Near:
								control.PlayState = StateName.FadeInArea;
								break;
							case RadarCautionStateDef.Reached:
								control.PlayState = StateName.FadeInZero;
								break;
						}
						break;
				}
			}
		}

		/// <summary>
		/// The same text goes into the plain, approach and recede number texts so whichever is
		/// visible shows the same value.
		/// </summary>
		void setRaderDistText(string text)
		{
			if (_RadarDistText.Element)
			{
				_RadarDistText.Element.Message = text;
			}

			if (_RadarDistTextApproach.Element)
			{
				_RadarDistTextApproach.Element.Message = text;
			}

			if (_RadarDistTextRecede.Element)
			{
				_RadarDistTextRecede.Element.Message = text;
			}
		}

		/// <summary>
		/// Returns false while either the approach or recede effect is playing, which freezes the
		/// number and _DispRadarDist until the effect is back to DEFAULT.
		/// </summary>
		private bool isCanUpdateDispRadarDist()
		{
			// エフェクト再生中は値を更新しない
			if (_RadarDistEffUp.Element)
			{
				if (_RadarDistEffUp.Element.PlayState != "DEFAULT")
				{
					return false;
				}
			}

			if (_RadarDistEffDown.Element)
			{
				if (_RadarDistEffDown.Element.PlayState != "DEFAULT")
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Plays BREAKUP once; a panel already in BREAKUP or UNCONFIRMED is left alone so the
		/// effect is not restarted.
		/// </summary>
		private void setRadarNoSignalState()
		{
			if (_RadarStatePanel == null)
			{
				return;
			}

			if (_RadarStatePanel.Element == null)
			{
				return;
			}

			if (_RadarStatePanel.Element.PlayState != "UNCONFIRMED" && _RadarStatePanel.Element.PlayState != "BREAKUP")
			{
				_RadarStatePanel.Element.PlayState = "BREAKUP";
			}
		}

		/// <summary>
		/// Runs every radar frame, so the root panel follows noise changes made through the global
		/// while the radar stays on.
		/// </summary>
		private void updateRadarNoise()
		{
			_RadarNoiseLv = getNewRadarNoiseLv();

			string statename = null;
			switch(_RadarNoiseLv)
			{
				// Each noise level maps to one steady state, and the state is written only when it
				// differs so the animation is not restarted.
				case RadarNoiseLvDef.None: statename = "FOCUS"; break;
				case RadarNoiseLvDef.Lv1: statename = "NOISE_LOW"; break;
				case RadarNoiseLvDef.Lv2: statename = "NOISE_HIGH"; break;
				default: statename = "FOCUS"; break;
			}

			if (_RadarRootPanel.Element != null)
			{
				if (_RadarRootPanel.Element.PlayState != statename)
				{
					_RadarRootPanel.Element.PlayState = statename;
				}
			}
		}

		/// <summary>
		/// Straight-line distance from this object's own position to the target, in world units
		/// before display scaling.
		/// </summary>
		private float getDist2RadarTarget(vec3 targetPos)
		{
			vec3 vec = targetPos - GameObject.Transform.Position;
			return vector.length(vec);
		}

		// --------------------------------------------------------------------
		// レーダー探知表示.

		private void startRadarTargetDetectDisp(float dispTime)
		{
			// Restarts the countdown even when the panel is already showing, and fades in only
			// from DEFAULT or FADE_OUT.
			_RadarTargetDetectDispTimeRemain = dispTime;

			if (_RadarTargetDetectPanel.Element != null)
			{
				if (_RadarTargetDetectPanel.Element.PlayState == StateName.Default || _RadarTargetDetectPanel.Element.PlayState == "FADE_OUT")
				{
					_RadarTargetDetectPanel.Element.PlayState = "FADE_IN";
				}
			}
		}

		private void endRadarTargetDetectDisp()
		{
			// Zeroing the countdown stops updateRadarTargetDetectDisp from ticking; the panel
			// fades out only from FOCUS or FADE_IN.
			_RadarTargetDetectDispTimeRemain = 0;

			if (_RadarTargetDetectPanel.Element != null)
			{
				if (_RadarTargetDetectPanel.Element.PlayState == "FOCUS" || _RadarTargetDetectPanel.Element.PlayState == "FADE_IN")
				{
					_RadarTargetDetectPanel.Element.PlayState = "FADE_OUT";
				}
			}
		}

		private void updateRadarTargetDetectDisp()
		{
			// 0 marks an idle countdown, so nothing ticks between detections.
			if (_RadarTargetDetectDispTimeRemain == 0)
			{
				return;
			}

			// Example: with 5 seconds and 0.1 elapsed per frame, the panel ends on the frame the
			// remainder drops below zero.
			_RadarTargetDetectDispTimeRemain -= Application.ElapsedSecond;
			if (_RadarTargetDetectDispTimeRemain < 0)
			{
				endRadarTargetDetectDisp();
			}
		}

		// --------------------------------------------------------------------
		// 通話時間に関する処理

		void resetCommuTime()
		{
			// Called on start and whenever Talking is entered.
			_CommuTimeSec = 0f;
			_CommuTimeMin = 0;
		}

		void updateCommuTime()
		{
			// Seconds accumulate as a float and at most one minute is carried per frame.
			_CommuTimeSec = _CommuTimeSec + Application.ElapsedSecond;
			if (_CommuTimeSec >= 60f)
			{
				// Minutes stop at 59; after that seconds keep wrapping while the minute stays 59.
				// Example: 59.98 + 0.03 gives 60.01, so minutes go up by one and seconds become
				// 0.01.
				_CommuTimeMin = math.clamp(_CommuTimeMin +1, 0, 59);
				_CommuTimeSec = _CommuTimeSec - 60;
			}
		}

		void applyElementCommuTime()
		{
			if(_CommuTimeSecText.Element != null)
            {
				// Truncates seconds and pads to two digits, so 7.8 seconds shows as 07.
				_CommuTimeSecText.Element.Message = string.Format("{0:D2}", (int)_CommuTimeSec);
            }

			if (_CommuTimeMinText.Element != null)
			{
				_CommuTimeMinText.Element.Message = string.Format("{0:D2}", _CommuTimeMin);
			}
		}
	}
}
