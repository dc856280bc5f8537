/*
 * Tracks whether VR runs in stereo, in 2D-screen mode or not at all, on top of the Morpheus VR
 * mode status. A start request calls `Morpheus.requestStartVrMode`. When Morpheus reports Started,
 * `onVrModeStatusChanged` sets `HmdTrackerStartWait`, and `update` then starts the HMD tracker and
 * picks Screen or Stereo from the pending 2D requests. Later updates switch between Stereo and
 * Screen as 2D requests come and go, and a Stopped status returns the mode to None. Each change
 * passes through the `VrMode` setter, which raises `VrModeChanged` to reconfigure the renderer.
 * `LockObject` guards the request flags and the 2D request bitmask.
 */
using via;
using via.hid;
using via.hid.hmd;
using via.render;
using AppE3;
using System;

namespace app.vr
{
	public sealed class VrSystemService : VrServiceBase<VrSystemService>, IVrSingletonServiceAutoCreationAttribute, IVrAttribute
	{
		/// <summary>
		/// The values are distinct powers of two, so several reasons can be held at once in
		/// `CurrentRequest2DVR`.
		/// </summary>
		public enum Request2DVRTypeEnum
		{
			None = 0,
			Loading = 1,
			EventAction = 2,
			TitleScreen = 4,
			Movie = 8,
			VrModeChange = 0x10
		}
		private object LockObject = new object();

		public override bool Enabled => true;

		public VrMode VrMode
		{
			get
			{
				return CurrentVrMode;
			}
			// `VrModeChanged` fires only when the new value differs from the last one raised, so
			// assigning the same mode twice notifies once.
			private set
			{
				CurrentVrMode = value;
				if (PrevVrMode != CurrentVrMode)
				{
					this.VrModeChanged(CurrentVrMode, PrevVrMode);
					PrevVrMode = CurrentVrMode;
				}
			}
		}

		public Morpheus.VrModeStatus VrModeStatus => Morpheus.getVrModeStatus();

		public bool IsVrModeValid
		{
			get
			{
				bool result = false;
				// A non-None mode alone is not enough; Morpheus must also report Started.
				if (VrMode != 0 && VrModeStatus == Morpheus.VrModeStatus.Started)
				{
					return true;
				}
				return result;
			}
		}

		public bool IsRequest2DVrMode
		{
			get
			{
				bool hasRequest = CurrentRequest2DVR != 0;
				// With no explicit 2D request, 2D is still requested while a GameManager exists,
				// the scene is not playable, and the chapter is none of Title, EndCard or
				// NoChapter.
				if (!hasRequest && SingletonBehavior<GameManager>.Instance != null && !SingletonBehavior<GameManager>.Instance.isGamePlayableScene() && SingletonBehavior<GameManager>.Instance.CurrentChapter != GameManager.ChapterNo.Title && SingletonBehavior<GameManager>.Instance.CurrentChapter != GameManager.ChapterNo.EndCard && SingletonBehavior<GameManager>.Instance.CurrentChapter != GameManager.ChapterNo.NoChapter)
				{
					return true;
				}
				return hasRequest;
			}
		}

		/// <summary>
		/// The empty delegate initializers let these events be raised with no null check even when
		/// nothing has subscribed.
		/// </summary>
		public event Action PositionResetEvents = delegate
		{
		};

		public bool ForceVrMode
		{
			get
			{
				if (SingletonBehavior<VrManager>.Instance != null)
				{
					return SingletonBehavior<VrManager>.Instance.ForceVrMode;
				}
				return false;
			}
		}

		public event Action<VrMode, VrMode> VrModeChanged = delegate(VrMode current, VrMode prev)
		{
			debug.infoLine("[KITCHEN]hid vr mode status" + SingletonBehavior<E3SceneManager>.Instance?.getVrModeStatus());
			debug.infoLine("[KITCHEN]current VrMode" + current);
			debug.infoLine("[KITCHEN]prev VrMode" + prev);
			// Stereo turns 2D display off, Screen turns both renderer flags on, and None turns
			// both off and stops whichever of the HMD and gamepad trackers is running.
			if (current == VrMode.Stereo)
			{
				debug.infoLine("[KITCHEN]Render Changed Stereo");
				Renderer.VrVideoMode = true;
				Renderer.Vr2dDisplay = false;
			}
			else if (current == VrMode.Screen)
			{
				debug.infoLine("[KITCHEN]Render Changed Screen");
				Renderer.VrVideoMode = true;
				Renderer.Vr2dDisplay = true;
			}
			else
			{
				debug.infoLine("[KITCHEN]Render Changed None");
				Renderer.Vr2dDisplay = false;
				Renderer.VrVideoMode = false;
				if (VrServiceBase<VrTrackerService>.Instance.HMD.Started)
				{
					VrServiceBase<VrTrackerService>.Instance.HMD.stop();
				}
				if (VrServiceBase<VrTrackerService>.Instance.GamePad.Started)
				{
					VrServiceBase<VrTrackerService>.Instance.GamePad.stop();
				}
			}
		};

		private VrMode PrevVrMode = VrMode.None;

		private VrMode CurrentVrMode = VrMode.None;

		private bool IsRequestVrModeStart;

		private bool IsRequestVrModeStop;

		private uint CurrentRequest2DVR;

		private bool HmdTrackerStartWait;

		private bool RequestPadInputReject;

		public bool IsPadInputReject
		{
			get
			{
				return RequestPadInputReject;
			}
			set
			{
				RequestPadInputReject = value;
			}
		}

		public event Action onVrModeStartSuccess = delegate
		{
		};

		public event Action onVrModeStartFailed = delegate
		{
		};

		public event Action onVrModeStopSuccess = delegate
		{
		};

		public event Action onVrModeDisconnect = delegate
		{
		};

		public void requestStart2DVrMode(Request2DVRTypeEnum type)
		{
			lock (LockObject)
			{
				// Example: starting Loading (1) and then Movie (8) leaves 9; stopping Loading then
				// leaves 8, which still counts as a 2D request.
				CurrentRequest2DVR |= (uint)type;
			}
		}

		public void requestStop2DVrMode(Request2DVRTypeEnum type)
		{
			lock (LockObject)
			{
				CurrentRequest2DVR &= (uint)(~(int)type);
			}
		}

		public void requestVrModeStart()
		{
			lock (LockObject)
			{
				// Ignored while any mode is active or a start is already pending.
				if (VrMode != 0 || IsRequestVrModeStart)
				{
					return;
				}
				debug.infoLine("[VR]VRモード開始がリクエストされました");
				IsRequestVrModeStart = true;
				Morpheus.requestStartVrMode();
			}
		}

		public void requestVrModeStop()
		{
			lock (LockObject)
			{
				// Ignored when no mode is active or a stop is already pending.
				if (VrMode == VrMode.None || IsRequestVrModeStop)
				{
					return;
				}
				debug.infoLine("[VR]VRモード終了がリクエストされました");
				IsRequestVrModeStop = true;
				Morpheus.requestStopVrMode();
			}
		}

		public bool check2DVRRequest(Request2DVRTypeEnum type)
		{
			// True only if every bit of `type` is set; for None (0), the result is always true.
			if ((CurrentRequest2DVR & (uint)type) == (uint)type)
			{
				return true;
			}
			return false;
		}

		public override void start()
		{
			// These subscriptions are removed again in `reset`.
			Morpheus.OnVrModeStatusChanged += onVrModeStatusChanged;
			SystemService.VrPositionReset += PositionReset;
			SceneManager.MainView.BackgroundColor = Color.Black;
		}

		public override void update()
		{
			base.update();
			// Polled before the mode logic, so a closed dialog issues its start request this
			// frame.
			updateUserChangeDialog();
			if (HmdTrackerStartWait)
			{
				// While waiting, `HMD.start` is called on each update in which the tracker is
				// Startable, until it reports Started.
				if (VrServiceBase<VrTrackerService>.Instance.HMD.Started)
				{
					debug.infoLine("[VR]HmdTracker is Started Now !");
					if (IsRequest2DVrMode)
					{
						// Screen is chosen if any 2D request is pending at this moment, otherwise
						// Stereo, and the start-pending flags are cleared.
						VrMode = VrMode.Screen;
					}
					else
					{
						VrMode = VrMode.Stereo;
					}
					IsRequestVrModeStart = false;
					HmdTrackerStartWait = false;
					this.onVrModeStartSuccess();
					debug.infoLine("[VR]VRモードの開始に成功しました");
				}
				else if (VrServiceBase<VrTrackerService>.Instance.HMD.Startable)
				{
					debug.infoLine("[VR]HmdTracker:start");
					VrServiceBase<VrTrackerService>.Instance.HMD.start();
				}
			}
			else if (VrMode == VrMode.Stereo)
			{
				if (IsRequest2DVrMode)
				{
					change2DVR();
				}
			}
			else if (VrMode == VrMode.Screen && !IsRequest2DVrMode)
			{
				change3DVR();
			}
		}

		public override void reset()
		{
			base.reset();
			CurrentVrMode = VrMode.None;
			PrevVrMode = VrMode.None;
			IsRequestVrModeStart = false;
			IsRequestVrModeStop = false;
			CurrentRequest2DVR = 0u;
			// The handlers are removed before VR is stopped, so the resulting status change does
			// not reach `onVrModeStatusChanged`. Assigning the fields directly also means no
			// `VrModeChanged` fires here.
			Morpheus.OnVrModeStatusChanged -= onVrModeStatusChanged;
			SystemService.VrPositionReset -= PositionReset;
			if (VrModeStatus == Morpheus.VrModeStatus.Started)
			{
				Morpheus.requestStopVrMode();
			}
			Renderer.VrVideoMode = false;
			Renderer.Vr2dDisplay = false;
		}

		public void PositionReset()
		{
			this.PositionResetEvents();
		}

		private void updateDip()
		{
		}

		private void change2DVR()
		{
			VrMode = VrMode.Screen;
		}

		private void change3DVR()
		{
			VrMode = VrMode.Stereo;
		}
		private MenuHandle UserChangeDialogHandle;
		private void reopenUserChangeDialog()
		{
			// Only acts while a dialog is open, replacing it with a fresh one.
			if (UserChangeDialogHandle != null)
			{
				UserChangeDialogHandle.requestClose();
				openUserChangeDialog();
			}
		}
		private void openUserChangeDialog()
		{
			UserChangeDialogHandle = SingletonBehavior<MenuManager>.Instance.openE3HMDUserChange();
			// A failed open clears the pending start under the lock, so `requestVrModeStart` can
			// be called again.
			if (UserChangeDialogHandle == null)
			{
				debug.infoLine("[VR]HMDのユーザー受け渡しダイアログが開けませんでした。\n[VR]VrModeを開始することが出来ませんでした。");
				lock (LockObject)
				{
					IsRequestVrModeStart = false;
				}
			}
		}
		private void updateUserChangeDialog()
		{
			if (UserChangeDialogHandle != null)
			{
				// Closing the dialog is what issues the Morpheus start request.
				if (UserChangeDialogHandle.isClosed())
				{
					Morpheus.requestStartVrMode();
					UserChangeDialogHandle = null;
				}
				else if (!SystemService.BackgroundExecution && ((object)Morpheus.Device == null || ((object)Morpheus.Device != null && !Morpheus.Device.Connecting)))
				{
					// When running in the foreground with no device, or a device that isn't
					// connecting, the dialog is closed, which leads to the start request on a
					// later update.
					UserChangeDialogHandle.requestClose();
				}
			}
		}

		public void onVrModeStatusChanged(Morpheus.VrModeStatus status)
		{
			debug.infoLine("onVrModeStatusChanged:" + status);
			// With no mode active, Started continues a pending start and Stopped fails it. With a
			// mode active, Stopped ends VR either as a requested stop or as a disconnect.
			switch (VrMode)
			{
			case VrMode.None:
				if (status == Morpheus.VrModeStatus.Started)
				{
					if (IsRequestVrModeStart)
					{
						HmdTrackerStartWait = true;
					}
					else
					{
						debug.errorLine("[VR]意図しない手順でVRモードが開始されました。");
					}
				}
				else if (status == Morpheus.VrModeStatus.Stopped && IsRequestVrModeStart)
				{
					HmdTrackerStartWait = false;
					IsRequestVrModeStart = false;
					this.onVrModeStartFailed();
					debug.infoLine("[VR]VRモードの開始に失敗しました");
				}
				break;
			default:
				if (status == Morpheus.VrModeStatus.Stopped)
				{
					if (IsRequestVrModeStop)
					{
						VrMode = VrMode.None;
						IsRequestVrModeStop = false;
						this.onVrModeStopSuccess();
						debug.infoLine("[VR]VRモードの終了に成功しました");
					}
					else
					{
						// A stop that nobody requested is reported as a disconnect rather than a
						// successful stop.
						VrMode = VrMode.None;
						this.onVrModeDisconnect();
						debug.infoLine("[VR]VRモードが中断されました");
					}
				}
				break;
			}
		}
	}
}
