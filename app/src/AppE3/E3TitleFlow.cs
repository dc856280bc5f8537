/*
 * A state machine runs the demo flow from Waiting through PintAdjust, Title, Demo and EndCredit to
 * End, where it asks for a restart. ChangeState initializes the child UI of the entered state,
 * finalizes the others, and opens the menus for PintAdjust and EndCredit. update polls each
 * state's window or menu handle for closure before moving on. During Demo it also runs the pause
 * logic: a cooldown counter, a short L-stick tap, and forced pauses on system or device
 * conditions. A pause first fades out and switches to 2D VR, then opens the pause menu. At start,
 * launch arguments and held pad buttons choose the throw/chop-head scene objects and the camera
 * lock.
 */
using System;
using via;
using Debug = via.debug;
using via.attribute;
using via.gui;
using via.hid;
using via.hid.hmd;
using app;
using app.cutin;
using app.vr;


namespace AppE3
{
    [MenuCategory("E3UI")]
	public class E3TitleFlow : Behavior
	{
		public enum State
		{
			Unknown,
			FirstLanguage,
			Waiting,
			PintAdjust,
			Title,
			Demo,
			EndCredit,
			End,
			Stop
		}

		const GamePadButton PauseButton = GamePadButton.RStickPush;
		const float PauseTime = 2f;
		public State CurrentState { get { return state; } }
		public Boolean IsNoReboot = false;
		public Boolean IsPause { get { return isPause; } }
		private State state = State.Unknown;
		private Boolean isPause = false;
		private MenuHandle PauseHandle;
		/// <summary>
		/// Frames since the pause menu was last closed, capped at PauseOpenCounterMax (30); a new
		/// pause may only be requested once it reaches the cap.
		/// </summary>
		private int PauseOpenCounter;
		private int PauseOpenCounterMax = 30;
		private bool IsRequestPause;
		/// <summary>
		/// Frames the L stick has been held; a release under 60 frames counts as a pause tap.
		/// </summary>
		private int PushPauseButton;
		/// <summary>
		/// Null means no launch argument set the mode; changeThrow then falls back to the button
		/// combo.
		/// </summary>
		public Boolean? IsThrowMode { get { return isThrowMode; } set { isThrowMode = value; } }
		private Boolean? isThrowMode = null;

        //カメラのロック/アンロック用
		private Boolean? NoConst = null;

		/// <summary>
		/// Set once a pause fade-out has been requested; cleared when the pause menu actually
		/// opens.
		/// </summary>
		private Boolean OpenPauseRequest;

		//End Maincard 
		private MenuHandle EndcardHandle;
		//End Maincard

		private MenuHandle TitleHandle = null;

		//メニューUIたち
        private E3UI8001 waiting;
        private E3UI8001 pintAdjust;
        private E3UI8000 title;
        private E3UI8004 end;
        private E3UI0300 pause;

        private E3EndCredit endCredit;
		private E3MainDemo mainDemo;

		private float pauseButtonTime = 0f;

		private GameObject Player = null;

		/// <summary>
		/// awake resolves the child UIs by exact direct-child name; a missing child leaves its
		/// field null and later calls on it will throw.
		/// </summary>
		override public void awake()
		{
			findPlayer();

			isPause = false;
			OpenPauseRequest = false;
			
			waiting = findChildComponent<E3UI8001>("Waiting");
			pintAdjust = findChildComponent<E3UI8001>("PintAdjust");
			title = findChildComponent<E3UI8000>("Title");
			pause = findChildComponent<E3UI0300>("Pause");
			end = findChildComponent<E3UI8004>("End");
			endCredit = findChildComponent<E3EndCredit>("EndCredit");
			mainDemo = findChildComponent<E3MainDemo>("MainDemo");
		}

		override public void start()
		{
			// Entering Waiting initializes the waiting window and finalizes title and demo.
			ChangeState(State.Waiting);
			SingletonBehavior<E3SoundManager>.Instance.triggerInitVolume();

			changeThrow();
            changeConst();

			// Starting at the cap lets a pause be requested without waiting 30 frames.
			PauseOpenCounter = PauseOpenCounterMax;
			IsRequestPause = false;
			PushPauseButton = 0;
		}

		override public void update()
		{
			var PadDecice = SingletonBehavior<PadManager>.Instance.getPad(PadManager.PadNo.Pad1).getDevice();

			switch (state)
			{
				case State.Waiting:
					// With both HMD and pad tracked, the body blend is forced on and the arm blend
					// off.
					if (VrServiceBase<VrTrackerService>.Instance.HMD.Tracking && VrServiceBase<VrTrackerService>.Instance.GamePad.Tracking)
					{
						changePlayerBlendState(false, true);
					}

					// ウィンドウが閉じた
					if (!waiting.GameObject.DrawSelf)
					{
						if (VrServiceBase<VrTrackerService>.Instance.HMD.Tracking)
						{
							changePlayerBlendState(false, true);
						}

						// The waiting window hides itself by clearing DrawSelf; that is the signal
						// to move on.
						SingletonBehavior<E3SoundManager>.Instance.triggerFadeIn();
						ChangeState(State.PintAdjust);
					}
					break;

				case State.PintAdjust:
					// ウィンドウが閉じた
					if (TitleHandle != null && TitleHandle.isClosed())
					{
						SingletonBehavior<E3SoundManager>.Instance.triggerTitleBgm();

						// Starting the demo FSM and forcing both arm and body blends happen before
						// the state change.
						setFSMFlag(true, "StartFsm");
						changePlayerBlendState(true, true);

						ChangeState(State.Title);
					}            
					break;

				case State.Title:
					{
						// E3UI8000 clears DrawSelf when its close animation reaches DISABLE, which
						// ends the Title state here.
						if (!title.GameObject.DrawSelf) // ウィンドウが閉じた
						{
							ChangeState(State.Demo);
						}
						break;
					}

				case State.Demo:

					{
						// When the demo ends, sound fades, vibration stops, the end card opens via
						// ChangeState and a 2D switch is requested; the return skips all pause
						// handling this frame.
						if (mainDemo.IsFinishDemo)
						{
							SingletonBehavior<E3SoundManager>.Instance.triggerFadeOut();
							SingletonBehavior<E3VibrationController>.Instance.stop();
							ChangeState(State.EndCredit);
							SingletonBehavior<E3SceneManager>.Instance.request2DVr(VrSystemService.Request2DVRTypeEnum.TitleScreen);

							return;
						}

						// While no pause menu is open and the HMD wait-start flag is set, the
						// counter climbs by one per frame, with requests discarded, until it
						// reaches 30; otherwise it drops to 0, so a just-closed pause menu blocks
						// a new pause for 30 frames.
						if ((PauseHandle == null || PauseHandle.isClosed()) && E3VrSetup.CurrentInstance.IsWaitHMDStart)
						{
							if (PauseOpenCounter < PauseOpenCounterMax)
							{
								IsRequestPause = false;
								PauseOpenCounter++;
							}
						}
						else
						{
							PauseOpenCounter = 0;
						}


						//ポーズ要求の管理、あれば作る
						if (PadDecice.ButtonUp == GamePadButton.L_STICK)
						{
							// The equality test needs L_STICK to be the only button released this
							// frame; the count here comes from earlier held frames, for example 20
							// frames held and then released opens a pause once the cooldown is
							// done.
							if (PushPauseButton < 60 && PauseOpenCounterMax <= PauseOpenCounter)
							{
								IsRequestPause = true;
							}
							PushPauseButton = 0;
						}
						// Any frame without the stick held resets the count, so only one unbroken
						// hold is measured.
						if (PadDecice.Button == GamePadButton.L_STICK)
						{
							PushPauseButton++;
						}
						else
						{
							PushPauseButton = 0;
						}


						if (PauseOpenCounterMax <= PauseOpenCounter)
						{
							// After the cooldown, a pause is forced while the app runs in the
							// background, a system overlay is shown, the headset is present but
							// unmounted, or the pad is disconnected.
							if (SystemService.BackgroundExecution || SystemService.SystemUiOverlaidStatus == SystemServiceNativeUiOverlaidStatus.ENABLED
								|| (null != Morpheus.Device && !Morpheus.Device.Mounted)
								|| !PadDecice.Connecting)
							{
								IsRequestPause = true;
							}
						}

						//要求が来ていたならVR2DSCREENに移行要求を出す
						if ((PauseHandle == null || PauseHandle.isClosed()) && OptionManager.isPlatformPS4() && E3VrSetup.CurrentInstance != null && !E3VrSetup.CurrentInstance.IsStartVr)
						{
							// On PS4 with VR not started and no pause menu open, the fade and 2D
							// request are skipped ahead of time and the pause menu opens at once.
							SingletonBehavior<E3SceneManager>.Instance.requestFadeOut();
							SingletonBehavior<E3SceneManager>.Instance.request2DVr(VrSystemService.Request2DVRTypeEnum.TitleScreen);
							PauseHandle = SingletonBehavior<MenuManager>.Instance.openE3PauseMenu(E3PauseMenu.ModeDef.Normal);
						}
						if (IsRequestPause)
						{
							IsRequestPause = false;
							// A request is honored in stereo mode with the HMD wait-start flag set
							// and isFadeIn() false, or always off PS4; otherwise it is dropped, as
							// the flag was already cleared.
							if ((SingletonBehavior<E3SceneManager>.Instance.getVrMode() == VrMode.Stereo && E3VrSetup.CurrentInstance.IsWaitHMDStart && !SingletonBehavior<E3SceneManager>.Instance.isFadeIn())
								|| !OptionManager.isPlatformPS4())
							{
								SingletonBehavior<E3SceneManager>.Instance.requestFadeOut();
								OpenPauseRequest = true;
							}
						}

						if (OpenPauseRequest && E3VrSetup.CurrentInstance.IsWaitHMDStart && SingletonBehavior<E3SceneManager>.Instance.isFadeIn())
						{
							// Runs every frame while the pause is pending, until the mode has
							// changed and the menu opens.
							SingletonBehavior<E3SceneManager>.Instance.request2DVr(VrSystemService.Request2DVRTypeEnum.TitleScreen);
						}

						//VR2DしたらOPENを開ける
						if (SingletonBehavior<E3SceneManager>.Instance.getVrMode() == VrMode.Screen && OpenPauseRequest && E3VrSetup.CurrentInstance.IsWaitHMDStart && SingletonBehavior<E3SceneManager>.Instance.isFadeIn())
						{
							// The menu opens only after the mode is Screen, that is once the 2D
							// switch has taken effect.
							PauseHandle = SingletonBehavior<MenuManager>.Instance.openE3PauseMenu(E3PauseMenu.ModeDef.Normal);
							OpenPauseRequest = false;
						}

						break;
					}

				case State.EndCredit:
					{
						// EndcardHandle was opened by ChangeState(EndCredit).
						if (EndcardHandle != null && EndcardHandle.isClosed()) // メニューが閉じた
						{
							ChangeState(State.End);
							Debug.infoLine("[KITCHEN:TitleFlow]change state end");
						}

                        break;
                    }

                case State.End:
							// State stays End, so fade-out and restart are requested again on
							// every update until the restart takes effect.
							SingletonBehavior<E3SceneManager>.Instance.requestFadeOut();

							if (SingletonBehavior<E3SceneManager>.Instance != null)
							{
								SingletonBehavior<E3SceneManager>.Instance.requestRestart();
								Debug.infoLine("[KITCHEN:TitleFlow]reboot me");
                            }
							else
							{
								Debug.errorLine("E3SceneManagerが存在しませんでした。\nassets:/E3/Scenes/showではなく、\nassets:/E3/Scenes/launchから起動してください。");
							}
						break;
			}
		}

		public void setFSMFlag(Boolean flag,string name)
		{
			mainDemo.setFSMFlag(flag, name);
		}

		/// <summary>
		/// Each call finalizes every UI except the target's, and initializes the target even if it
		/// is already current; entering PintAdjust opens a new title menu each time, and the state
		/// is assigned only after all of this.
		/// </summary>
		void ChangeState(State newState)
		{
			if (newState == State.Waiting)
				waiting.initialize();
			else
				waiting.finalize();

			if (newState == State.PintAdjust)
                TitleHandle = SingletonBehavior<MenuManager>.Instance.openE3InGameTitle(E3InGameTitle.TypeEnum.InGame_VR);

			if (newState == State.Title)
				title.initialize();
			else
				title.finalize();

			if (newState == State.EndCredit)
			{
                EndcardHandle = SingletonBehavior<MenuManager>.Instance.openE3EndCard();
			}

			if (newState == State.Demo)
				mainDemo.initialize();
			else
				mainDemo.finalize();


			state = newState;
		}

		
		//指定した子のコンポーネントを返す(見つからなければnull)(再帰しない)
		private T findChildComponent<T>(string gameObjName) where T : Component
		{
			// Only direct children are searched; the first child with the name and the component
			// wins.
			var c = GameObject.Transform.Children;
			
			foreach (Transform t in c)
			{
				if (t.GameObject.Name == gameObjName)
				{
					var comp = t.GameObject.getComponent<T>();
					if (comp != null)
						return comp;
				}
			}
			
			return null;
		}

		private void changePlayerBlendState(bool arm, bool body)
		{
			if (null != Player)
			{
				var comp = Player.getComponent<E3PlayerBlend>();
				if (null != comp)
					comp.forceActivateBlend(arm, body);
			}
		}

		private void findPlayer()
		{
			// The first E3PlayerBlend found in the scene is taken as the player.
			E3PlayerBlend[] E3PlayerBlendAll = SceneManager.CurrentScene.findComponents<E3PlayerBlend>();
			if (E3PlayerBlendAll != null && E3PlayerBlendAll.Length > 0)
				Player = E3PlayerBlendAll[0].GameObject;

			if (Player == null)
				Debug.errorLine("E3TitleFlow: Player is null!");
		}

		private void changeThrow()
		{
            //引数から投げを無効にする
            //全ての始まりのタイトル
            for (int i = 0; i < Application.getArgumentCount(); i++)
            {
				// Only an argument that begins with the key counts; the first one found is parsed
				// with Boolean.Parse, which accepts true or false in any case and throws a
				// FormatException on any other text.
				string argument = Application.Argument[i];
				string key = "/Script/AppE3.E3TitleFlow/IsThrowMode:";
                int index = argument.IndexOf(key);
                if (index == 0)
				{
					var mode = argument.Substring(key.Length);
					isThrowMode = Boolean.Parse(mode);
					break;
				}
        	}

			Action<GameObject, bool, string> switchFunc = (gameObject, flag, name) =>
			{
				if (gameObject == null)
				{
					Debug.errorLine("not found GameObject " + name);
					return;
				}
				//ゲームオブジェクトのSelfをONかOFFにする。
				gameObject.DrawSelf = flag;
				gameObject.UpdateSelf = flag;
			};

			var isChopHead = false;
			// Argument true gives chop head; with the argument unset or false, holding
			// LEFT_TRIGGER, L_STICK and A together at start gives TGS; without the combo, false
			// gives TGS and unset gives chop head.
			if (isThrowMode != true)
            {
				if (!MergeDevice.getButton(GamePadButton.LEFT_TRIGGER) || !MergeDevice.getButton(GamePadButton.L_STICK) || !MergeDevice.getButton(GamePadButton.A))
				{
					if (isThrowMode == false)
					{
						Debug.infoLine("set tgs");
						isChopHead = false;
					}
					else
					{
						Debug.infoLine("set chop head");
						isChopHead = true;
					}
				}
				else
				{
					Debug.infoLine("set tgs");
					isChopHead = false;
				}
			}
			else
			{
				Debug.infoLine("set chop head");
				isChopHead = true;
			}

			Func<Boolean> cond0 = () => !isChopHead;
			Func<Boolean> cond1 = () => isChopHead;

			var CheckShowList = SceneManager.CurrentScene.findComponents<E3ShowSwitchTGS>(); // ShowSwitchTagをくっつけてるゲームオブジェクトを検索

            foreach (var switchTag in CheckShowList)
            {
				var gameObj = switchTag.GameObject; // 切り替えるオブジェクト(普段非表示)
				// Show_Knife objects show in TGS mode, Show_ChopHead ones in chop head mode.
				var result = switchTag.E3ShowSwitch == E3ShowSwitchTGS.ShowSwitch.Show_Knife ? cond0() : cond1(); // 条件式で切り替えるかを判断(普段表示)
				Debug.infoLine("Show Switching is " + gameObj.Name + " to " + result);
				// Each tagged object's drawing and updating are both switched to the result.
				switchFunc(gameObj, result, gameObj.Name);
			}

		}

        private void changeConst()
		{
            //引数にカメラをロックさせるか
            var key = "/Script/AppE3.E3ConstCamera/NoConst:";
			// Null means no argument was found, which the decision below treats like false only
			// when the combo is held.
			NoConst = E3Config.CheckArgument(key, null);


			var isCameraConst = true;
			// Same table as changeThrow with B: argument true unlocks; the LEFT_TRIGGER, L_STICK
			// and B combo held locks; without the combo, false locks and unset unlocks.
			if (NoConst != true)
            {
				if (!MergeDevice.getButton(GamePadButton.LEFT_TRIGGER) || !MergeDevice.getButton(GamePadButton.L_STICK) || !MergeDevice.getButton(GamePadButton.B))
				{
					if (NoConst == false)
					{
						Debug.infoLine("set camera lock");
						isCameraConst = true;
					}
					else
					{
						Debug.infoLine("set camera unlock");
						isCameraConst = false;
					}
				}
				else
				{
					Debug.infoLine("set camera lock");
					isCameraConst = true;
				}
			}
			else
            {
				Debug.infoLine("set camera unlock");
				isCameraConst = false;
			}


			var CheckConstCameraList = SceneManager.CurrentScene.findComponents<E3ConstCamera>();
            foreach (var switchConstCamera in CheckConstCameraList)
            {
                // The components take the inverse flag, so a locked camera sets NoConst to false.
                switchConstCamera.NoConst = !isCameraConst;
            }

		}

	}
}
