/*
 * Runs the title menu. On open it pauses the state machines, sets up the menu camera, and either
 * starts the title movie or fades straight in with the main-menu music state. Each open-update
 * drives the movie through a small sequence: wait for Prepare, fade in after a short delay, treat
 * Pause as the end, fade to black, then remove the video and fade into the menu. With no video
 * active, it holds the depth-of-field focus and closes on any button press, requesting the next
 * chapter jump. getMainMenuCamera records the player and menu cameras in fields that the update
 * and destroy steps reuse.
 */
namespace app
{
	public class TitleScreen : MenuBase
	{
		// ビデオ再生後の再生終了を待つフェードタイム
		private float FadeWait = 0;

		private DOFController DofControllerCompo;

		private static readonly uint STRG_START = via.str.makeHash("SND_DF_SYSTEM_ID_TITLE_START");

		private via.Camera PlCam;
		private via.Camera MenuCam;

		/// <summary>
		/// Read in onOpen: true plays the title movie, false hides it.
		/// </summary>
		[via.attribute.Hide]
		public bool IsFirst = false;

		/// <summary>
		/// While non-null, onOpenUpdate runs the video sequence instead of menu input. It is
		/// cleared after the fade-out, which hands control to the menu.
		/// </summary>
		private VideoControl VideoCtrl = null;
		/// <summary>
		/// Set when the movie is seen in Prepare and cleared when it reaches Pause.
		/// </summary>
		private bool IsPlayVideo;
		/// <summary>
		/// Set after the fade to black is requested, so the next update tears the video down.
		/// </summary>
		private bool IsFadeOut;

		public void videoPlay()
		{
			VideoCtrl = SingletonBehavior<GameManager>.Instance.TitleMovieControl;
			if (VideoCtrl != null)
			{
				// The menu is hidden while the movie shows and redrawn once the video is removed.
				GameObject.DrawSelf = false;
				Util.setActive(VideoCtrl.GameObject, true);
				IsPlayVideo = false;
				VideoCtrl.IsStartPlay = true;
				VideoCtrl.IsOneButtonCancel = true;
				VideoCtrl.TriggerId = "SND_DF_BGM_KEY_VISUAL_MUSIC";
				VideoCtrl.TriggerStopId = "SND_DF_BGM_STOP_KEY_VISUAL_MUSIC";
			}
		}
		public void videoOut()
		{
			// This local shadows the field, so the field keeps its value. When the field is null,
			// onOpen takes the plain fade-in path.
			VideoControl VideoCtrl = SingletonBehavior<GameManager>.Instance.TitleMovieControl;
			if (VideoCtrl != null)
			{
				Util.setActive(VideoCtrl.GameObject, false);
			}
		}


		protected override void onStart()
		{
			base.onStart();
			getMainMenuCamera();
		}

		protected override void onOpen()
		{
			setSegment(GUISegmentOrder.Title);

			pauseGame(false);
			// Stays paused until onClose, which skips the unpause while a scene is loading.
			via.fsm.FsmManager.setPause(true);

			via.Camera cam = getMainMenuCamera();
			if (cam != null)
			{
				Util.setActive(cam.GameObject, true);

				DofControllerCompo = cam.GameObject.getComponent<DOFController>();
				if (DofControllerCompo != null)
				{
					DofControllerCompo.Enabled = true;
				}

				via.motion.MotionCamera motionCamera = cam.GameObject.getComponent<via.motion.MotionCamera>();
				// The motion is set only when the camera has at least one layer.
				if (motionCamera != null && motionCamera.Layer != null && motionCamera.Layer.Count > 0)
				{
					var treeLayer = motionCamera.Layer[0];
					treeLayer.MotionID = 4;
				}
			}

			// まず非選択色にして
			{
				var btn_ap = getGUIElement<via.gui.Panel>("c_title/c_btn/btn0");
				setPlayStatePanel(btn_ap, "DEFAULT");
			}

			if (IsFirst)
			{
				videoPlay();
			}
			else
			{
				videoOut();
			}
			// ビデオがなければフェード開始
			if (VideoCtrl == null)
			{
				// Fades in only when bit 128 of the current request flags is clear.
				if (SingletonBehavior<BlackOutManager>.Instance != null
					&& (SingletonBehavior<BlackOutManager>.Instance.CurrentRequestProp & 128u) == 0)
				{
					SingletonBehavior<BlackOutManager>.Instance.setupFadeTime(0.5f);
					SingletonBehavior<BlackOutManager>.Instance.requestFadeIn_forEvent();
				}
				//シーン開始時にセットする
				SingletonBehavior<WwiseSavableEventManager>.Instance.triggerSystem("SND_DF_BGM_SET_STATE_MAIN_MENU");
			}
		}

		protected override void onClose()
		{
			endGuideIcon("");
			if (!SingletonBehavior<GameManager>.Instance.IsSceneLoading)
			{
				via.fsm.FsmManager.setPause(false);
			}
		}

		protected override void onOpenUpdate()
		{
			// プレイヤーカメラは非表示に
			if (PlCam != null) Util.setActive(PlCam.GameObject, false);

			if (VideoCtrl)
			{
				// 再生が終わったはず
				if (!IsFadeOut)
				{
					if (IsPlayVideo)
					{
						if (FadeWait > 0)
						{
							FadeWait -= via.Application.ElapsedSecond;
							if (FadeWait <= 0 && SingletonBehavior<BlackOutManager>.Instance != null)
							{
								SingletonBehavior<BlackOutManager>.Instance.setupFadeTime(0);
								SingletonBehavior<BlackOutManager>.Instance.requestFadeIn(BlackOutManager.RequestTypeEnum.SceneJump);
							}
						}
						else if (VideoCtrl.getMovieState() == via.movie.Movie.CosmeticState.Pause)
						{
							IsPlayVideo = false;
							SingletonBehavior<BlackOutManager>.Instance.setupFadeTime(0);
							SingletonBehavior<BlackOutManager>.Instance.requestFadeOut(BlackOutManager.RequestTypeEnum.Title, BlackOutManager.FadeColorEnum.Black);
							IsFadeOut = true;
						}
					}
					// 再生が始まったら見る
					else if (VideoCtrl.getMovieState() == via.movie.Movie.CosmeticState.Prepare)
					{
						IsPlayVideo = true;

						// 再生開始時にセットする
						FadeWait = 0.5f;
					}
				}
				// ビデオフェードアウトしたら、ビデオは消して
				else
				{
					//シーン開始時にセットする
					SingletonBehavior<WwiseSavableEventManager>.Instance.triggerSystem("SND_DF_BGM_SET_STATE_MAIN_MENU");

					Util.setActive(VideoCtrl.GameObject, false);
					VideoCtrl = null;

					GameObject.DrawSelf = true;

					IsFadeOut = false;

					SingletonBehavior<BlackOutManager>.Instance.setupFadeTime(0.5f);
					SingletonBehavior<BlackOutManager>.Instance.requestFadeIn_forEvent();
				}
			}
			else
			{
				if (DofControllerCompo != null)
				{
					var BaseFocusDistance = 0.22f;
					// Requested every frame while the menu is idle.
					var data = new DOFController.ViewPointControlData { Enabled = true, FocusDistance = BaseFocusDistance, SensorSize = 0.04f };

					DofControllerCompo.requestViewPointControl(data);
				}

				{
					if (SingletonBehavior<PadManager>.Instance.checkPressAnyButtonDown(true))
					{
						MenuSound.triggerSystem(STRG_START);

						{
							var btn_ap = getGUIElement<via.gui.Panel>("c_title/c_btn/btn0");
							setPlayStatePanel(btn_ap, "DECIDE");
						}

						// The close then runs onClose after the chapter jump is requested below.
						RequestClose = true;

						// saveにかかわらず続きから起動する
						{
							SingletonBehavior<GameManager>.Instance.nextChapterJumpRequest();
						}
					}
				}
			}
		}

		public override void onDestroy()
		{
			// Restores the player camera, which onOpenUpdate hides every frame.
			if (PlCam != null)
			{
				Util.setActive(PlCam.GameObject, true);
			}

			PlCam = null;
			MenuCam = null;
			DofControllerCompo = null;
			VideoCtrl = null;
		}

		/// <summary>
		/// Starts from the CameraManager main camera. Among objects tagged "PlayerCamera", the one
		/// named "Camera_mainmenu" becomes MenuCam, and any other becomes PlCam, with the last one
		/// found winning. PlCam is forced in as the camera but deactivated. MenuCam is activated,
		/// overrides it and is returned when present.
		/// </summary>
		protected via.Camera getMainMenuCamera()
		{
			via.Camera ret = SingletonBehavior<CameraManager>.Instance.mainCamera;

			var cams = via.SceneManager.CurrentScene.findGameObjectsWithTag("PlayerCamera");
			if (cams != null)
			{
				foreach (var cam in cams)
				{
					if (cam != null)
					{
						if (cam.Name == "Camera_mainmenu")
						{
							var comp = cam.getComponent<via.Camera>();
							if (comp != null)
							{
								MenuCam = comp;
							}
						}
						else
						{
							var comp = cam.getComponent<via.Camera>();
							if (comp != null)
							{
								PlCam = comp;
							}
						}
					}
				}
			}

			if (PlCam != null && PlCam != ret)
			{
				Util.setActive(PlCam.GameObject, false);
				SingletonBehavior<CameraManager>.Instance.forceSetCamera(PlCam);

				ret = PlCam;
			}

			if (MenuCam != null)
			{
				Util.setActive(MenuCam.GameObject, true);
				if (MenuCam != ret)
				{
					SingletonBehavior<CameraManager>.Instance.startOverrideCamera(MenuCam);
				}

				ret = MenuCam;
			}

			return ret;
		}
	}
}
