/*
 * Drives the VR session lifecycle and switches a camera rig between a single 2D root camera and a
 * left and right eye pair. start registers the instance in CurrentInstance, blocks pad input and
 * sets RestartRequest; update then calls requestVrModeStart once the app is not in background
 * execution. A failed start, a disconnect and a headset user change each fall back to the 2D
 * camera and set RestartRequest again, so VR start is retried on a later foreground update. On
 * stereo mode entry the eye cameras are bound, calibration runs once per instance and
 * anti-aliasing is configured. Each camera helper first resolves all three GameObjectRef targets
 * and does nothing if any of them is missing.
 */
using via;
using via.attribute;
using via.render;
using app;
using app.vr;
using hid = via.hid;

namespace AppE3
{
    public class E3VrSetup : VrBehavior
    {
        /// <summary>
        /// Set by start and cleared by onDestroy. start overwrites it even when it already holds
        /// another instance, after logging an error.
        /// </summary>
        public static E3VrSetup CurrentInstance = null;

        /// <summary>
        /// True only after the WaitHMDStart countdown has gone below zero. For example, starting
        /// from 10 it takes 11 onStereoMode or onScreenMode calls to reach -1.
        /// </summary>
        public bool IsWaitHMDStart { get { return (WaitHMDStart < 0); } }
        /// <summary>
        /// Countdown decremented by onStereoMode and onScreenMode until it is negative, and reset
        /// to 10 when either mode exits.
        /// </summary>
        private int WaitHMDStart = 10;

        /// <summary>
        /// The root is drawn and updated in 2D mode, and the left and right eye cameras replace it
        /// in stereo mode. All three must resolve for any camera change to apply.
        /// </summary>
        public GameObjectRef CameraRoot;
        public GameObjectRef LeftCamera;
        public GameObjectRef RightCamera;
        /// <summary>
        /// Set true only by onVrModeStartSuccess, and cleared on disconnect, on a failed start and
        /// on a successful stop.
        /// </summary>
        public bool IsStartVr = false;
        /// <summary>
        /// Guards the HMD and gamepad calibration in onStereoModeEnter, so it runs only on this
        /// instance's first stereo entry.
        /// </summary>
        private bool IsInitCaribration = false;

        /// <summary>
        /// Set when the headset user changes, so that onVrModeStopSuccess can tell a user-change
        /// stop from other stops and queue a restart.
        /// </summary>
        private bool UserChangeReconnect = false;

        /// <summary>
        /// Pending request for update to call requestVrModeStart. It is set by start, disconnectVr
        /// and failedStartVr, and by a stop caused by a user change.
        /// </summary>
        private bool RestartRequest = false;

        public override void start()
        {
            base.start();

            debug.infoLine("[KITCHEN]E3VrSetup start");
            //splashscreenを閉じる
            via.SystemService.hideSplashScreen();

            //シングルトンの登録
            if (CurrentInstance != null)
            {
                debug.errorLine("[KITCHEN]CurrentInstanceがnullでない時にstartが呼ばれようとしました。");
            }
            CurrentInstance = this;

            //HMDのトラッキングタイプを有効化する
            hid.VrTracker.setTrackerDevicePermitType(hid.VrTracker.TrackerDevicePermitType.HmdOnly);

            // Pad input stays rejected until onVrModeStartSuccess clears this flag.
            SystemService.IsPadInputReject = true;

            //2Dシーンの初期化（delayRequestで新しく登録され独自のタイミングで開始されるので、忘れないようにここで読む）
            SingletonBehavior<E3SceneManager>.Instance.request3DVr(VrSystemService.Request2DVRTypeEnum.TitleScreen);

            //コールバックの登録
            SystemService.onVrModeStartSuccess += onVrModeStartSuccess;
            SystemService.onVrModeDisconnect += disconnectVr;
            SystemService.onVrModeStartFailed += failedStartVr;
            SystemService.onVrModeStopSuccess += onVrModeStopSuccess;
            // Only a device already present here gets the user-index handler; headsets that appear
            // later are covered by setupHeadsetAvailable.
            if (hid.hmd.Morpheus.Device != null)
            {
                hid.hmd.Morpheus.Device.OnUserIndexChanged += setupUserChangeReconnect;
            }
            hid.hmd.Morpheus.OnHeadsetAvailable += setupHeadsetAvailable;

            // The actual VR start is deferred to update, which waits until the app is not in
            // background execution.
            RestartRequest = true;
        }

        public override void onDestroy()
        {
            base.onDestroy();

            CurrentInstance = null;

            debug.infoLine("[KITCHEN]E3VrSetup destroy");
            SystemService.requestVrModeStop();

            SystemService.onVrModeStartFailed -= failedStartVr;
            SystemService.onVrModeDisconnect -= disconnectVr;
            SystemService.onVrModeStartSuccess -= onVrModeStartSuccess;
            SystemService.onVrModeStopSuccess -= onVrModeStopSuccess;
            if (hid.hmd.Morpheus.Device != null)
            {
                // The user-index handler is removed from whichever device is current at destroy
                // time.
                if(hid.hmd.Morpheus.Device.OnUserIndexChanged != null)
                {
                    hid.hmd.Morpheus.Device.OnUserIndexChanged -= setupUserChangeReconnect;
                }
            }
            if (hid.hmd.Morpheus.OnHeadsetAvailable != null)
            {
                hid.hmd.Morpheus.OnHeadsetAvailable -= setupHeadsetAvailable;
            }
        }

        /// <summary>
        /// Handles a VR disconnect: it shows the 2D camera, blocks pad input and queues a restart
        /// for update to perform on a foreground frame.
        /// </summary>
        public void disconnectVr()
        {
            debug.infoLine("[KITCHEN]on disconect event fire");
            IsStartVr = false;
            setup2DCamera();

            RestartRequest = true;
            SystemService.IsPadInputReject = true;
        }

        /// <summary>
        /// Same fallback as disconnectVr but for a failed VR start, so each failure leads to
        /// another start attempt through update.
        /// </summary>
        public void failedStartVr()
        {
            debug.infoLine("[KITCHEN]on failed vr start event fire");
            IsStartVr = false;
            setup2DCamera();

            RestartRequest = true;
            SystemService.IsPadInputReject = true;
        }

        /// <summary>
        /// The only place that enables pad input and marks VR as started.
        /// </summary>
        public void onVrModeStartSuccess()
        {
            IsStartVr = true;
            SystemService.IsPadInputReject = false;
        }

        /// <summary>
        /// Subscribes the user-index handler on a headset that becomes available after start.
        /// </summary>
        public void setupHeadsetAvailable(via.hid.hmd.MorpheusDevice device)
        {
            device.OnUserIndexChanged += setupUserChangeReconnect;
        }

        /// <summary>
        /// First half of the user-change reconnect: it switches to 2D, flags the reconnect and
        /// stops VR, and onVrModeStopSuccess completes it by queuing a restart. Both index
        /// arguments are unused.
        /// </summary>
        public void setupUserChangeReconnect(UserIndex oldIndex, UserIndex newIndex)
        {
            setup2DCamera();

            UserChangeReconnect = true;
            SystemService.requestVrModeStop();
        }

        public void onVrModeStopSuccess()
        {
            IsStartVr = false;

            // A stop not caused by a user change leaves RestartRequest untouched, so VR is not
            // restarted automatically.
            if (UserChangeReconnect)
            {
                UserChangeReconnect = false;
                SystemService.IsPadInputReject = true;
                RestartRequest = true;
            }
        }

        public override void update()
        {
            base.update();

            if (RestartRequest)
            {
                // While the app runs in the background the request stays pending, and it is
                // checked again on each update.
                if (!via.SystemService.BackgroundExecution)
                {
                    SystemService.requestVrModeStart();
                    // Cleared only after the start request is issued, so one pending request
                    // produces exactly one requestVrModeStart call.
                    RestartRequest = false;
                }
            }
        }

        protected override void onStereoModeEnter()
        {
            base.onStereoModeEnter();

            // カメラのセットアップ
            GameObject cameraRoot = CameraRoot.Target;
            GameObject leftCamera = LeftCamera.Target;
            GameObject rightCamera = RightCamera.Target;
            // If any of the three objects is missing, the eye binding, calibration and AA settings
            // are all skipped for this entry.
            if (cameraRoot == null || leftCamera == null || rightCamera == null)
            {
                return;
            }

            // Binds the root and both eye cameras as the stereo eye pair for the camera service.
            VrBinocularEyes eyes = new VrBinocularEyes(cameraRoot, leftCamera, rightCamera);
            CameraService.setBinocularEyes(eyes);

            //キャリブレーション
            if (!IsInitCaribration)
            {
                IsInitCaribration = true;
                VrServiceBase<VrTrackerService>.Instance.HMD.doCalibration();
                VrServiceBase<VrTrackerService>.Instance.GamePad.doCalibration();
            }

            //3Dのアンチエイリアスとフィルターを設定
            setAA(false);
            setFXAA(true);
            // Switches drawing and updating from the root camera to the two eye cameras, after the
            // render settings above are in place.
            setup3DCamera();
        }


        protected override void onStereoMode()
        {
            base.onStereoMode();
            // Stops decrementing once the countdown is negative, so WaitHMDStart rests at -1 until
            // a mode exit resets it.
            if (IsWaitHMDStart)
            {
                return;
            }
            WaitHMDStart--;
        }
        protected override void onStereoModeExit()
        {
            base.onStereoModeExit();

            // Restarts the countdown so that IsWaitHMDStart is false again when the next mode
            // begins.
            WaitHMDStart = 10;
        }


        protected override void onScreenModeEnter()
        {
            base.onScreenModeEnter();

            // Entering screen mode always shows the root camera and hides both eyes.
            setup2DCamera();
        }
        protected override void onScreenMode()
        {
            base.onScreenMode();
            // Same countdown as onStereoMode, and the two modes share the one counter.
            if (IsWaitHMDStart)
            {
                return;
            }
            WaitHMDStart--;
        }
        protected override void onScreenModeExit()
        {
            base.onScreenModeExit();

            WaitHMDStart = 10;
        }

        private void setup3DCamera()
        {
            // カメラのセットアップ
            GameObject cameraRoot = CameraRoot.Target;
            GameObject leftCamera = LeftCamera.Target;
            GameObject rightCamera = RightCamera.Target;
            if (cameraRoot == null || leftCamera == null || rightCamera == null)
            {
                return;
            }

            // The root stops drawing and updating while both eyes do both. setup2DCamera is the
            // exact inverse.
            cameraRoot.DrawSelf = false;
            cameraRoot.UpdateSelf = false;
            leftCamera.DrawSelf = true;
            leftCamera.UpdateSelf = true;
            rightCamera.DrawSelf = true;
            rightCamera.UpdateSelf = true;
        }
        private void setup2DCamera()
        {
            // カメラのセットアップ
            GameObject cameraRoot = CameraRoot.Target;
            GameObject leftCamera = LeftCamera.Target;
            GameObject rightCamera = RightCamera.Target;
            if (cameraRoot == null || leftCamera == null || rightCamera == null)
            {
                return;
            }

            cameraRoot.DrawSelf = true;
            cameraRoot.UpdateSelf = true;
            leftCamera.DrawSelf = false;
            leftCamera.UpdateSelf = false;
            rightCamera.DrawSelf = false;
            rightCamera.UpdateSelf = false;
        }





        [ActionAttribute]
        private void resetImageQuality()
        {
            setImageQuality(1.0f);
        }

        [ActionAttribute]
        private void setImageQuality110()
        {
            setImageQuality(1.1f);
        }

        [ActionAttribute]
        private void setImageQuality125()
        {
            setImageQuality(1.25f);
        }

        [ActionAttribute]
        private void setImageQuality145()
        {
            setImageQuality(1.45f);
        }

        [ActionAttribute]
        private void setImageQuality200()
        {
            setImageQuality(2.0f);
        }

        /// <summary>
        /// Applies the same ImageQuality value to both eye RenderOutput components; the wrapper
        /// actions pass 1.0, 1.1, 1.25, 1.45 or 2.0. The root camera must resolve but is left
        /// unchanged.
        /// </summary>
        private void setImageQuality(float val)
        {
            // カメラのセットアップ
            GameObject cameraRoot = CameraRoot.Target;
            GameObject leftCamera = LeftCamera.Target;
            GameObject rightCamera = RightCamera.Target;
            if (cameraRoot == null || leftCamera == null || rightCamera == null)
            {
                return;
            }

            RenderOutput leftOutput = leftCamera.getComponent<RenderOutput>();
            RenderOutput rightOutput = rightCamera.getComponent<RenderOutput>();
            leftOutput.ImageQuality = val;
            rightOutput.ImageQuality = val;
        }

        [ActionAttribute]
        public void setAAOn()
        {
            setAA(true);
        }

        [ActionAttribute]
        public void setAAOff()
        {
            setAA(false);
        }

        /// <summary>
        /// Writes one of two fixed ToneMapping presets to both eyes. on selects TemporalAA.AA with
        /// blend rate 64 and jitter scale 1; off selects MSAA4x with blend rate 1 and jitter 0.
        /// Both use sub-pixel size 0.5 and Sharpness 0, and missing cameras or tone mapping only
        /// log and return.
        /// </summary>
        private void setAA(bool on)
        {
            // カメラのセットアップ
            GameObject cameraRoot = CameraRoot.Target;
            GameObject leftCamera = LeftCamera.Target;
            GameObject rightCamera = RightCamera.Target;
            if (cameraRoot == null || leftCamera == null || rightCamera == null)
            {
                debug.infoLine("[KITCHEN]カメラが見つかりませんでした");
                return;
            }

            ToneMapping leftOutput = leftCamera.getComponent<ToneMapping>();
            ToneMapping rightOutput = rightCamera.getComponent<ToneMapping>();
            if (leftOutput == null || rightOutput == null)
            {
                debug.infoLine("[KITCHEN]ToneMappingコンポーネントが見つかりませんでした");
                return;
            }

            System.Action<ToneMapping> act = null;
            if (on)
            {
                act = (tm) => {
                    tm.setTemporalAA(ToneMapping.TemporalAA.AA);
                    tm.AntiAliasingSubPixelSize = 0.5f;
                    tm.AntiAliasingBlendRate = 64.0f;
                    tm.TemporalJitterScale = 1.0f;
                    tm.Sharpness = 0f;
                };
            }
            else
            {
                act = (tm) => {
                    tm.setTemporalAA(ToneMapping.TemporalAA.MSAA4x);
                    tm.AntiAliasingSubPixelSize = 0.5f;
                    tm.AntiAliasingBlendRate = 1.0f;
                    tm.TemporalJitterScale = 0f;
                    tm.Sharpness = 0f;
                };
            }
            if (act == null)
            {
                debug.infoLine("[KITCHEN]ToneMappingコンポーネントAction Error");
                return;
            }
            act(leftOutput);
            act(rightOutput);

        }


        [ActionAttribute]
        public void setFXAAOn()
        {
            setFXAA(true);
        }

        [ActionAttribute]
        public void setFXAAOff()
        {
            setFXAA(false);
        }


        /// <summary>
        /// Needs FXAA and ToneMapping on both eyes. Each branch forces MSAA4x with blend rate 1 and
        /// no jitter, then sets the camera's FXAA Enabled and Renderer.FXAAEnable to the same
        /// value. Only the off branch also resets Sharpness.
        /// </summary>
        private void setFXAA(bool on)
        {
            // カメラのセットアップ
            GameObject cameraRoot = CameraRoot.Target;
            GameObject leftCamera = LeftCamera.Target;
            GameObject rightCamera = RightCamera.Target;
            if (cameraRoot == null || leftCamera == null || rightCamera == null)
            {
                debug.infoLine("[KITCHEN]カメラが見つかりませんでした");
                return;
            }

            FXAA leftOutput = leftCamera.getComponent<FXAA>();
            FXAA rightOutput = rightCamera.getComponent<FXAA>();
            if (leftOutput == null || rightOutput == null)
            {
                debug.infoLine("[KITCHEN]FXAAコンポーネントが見つかりませんでした");
                return;
            }

            ToneMapping leftToneMapping = leftCamera.getComponent<ToneMapping>();
            ToneMapping rightToneMapping = rightCamera.getComponent<ToneMapping>();
            if (leftToneMapping == null || rightToneMapping == null)
            {
                debug.infoLine("[KITCHEN]ToneMappingコンポーネントが見つかりませんでした");
                return;
            }

            System.Action<FXAA, ToneMapping> act = null;
            if (on)
            {
                act = (fxaa, tm) => {
                    tm.setTemporalAA(ToneMapping.TemporalAA.MSAA4x);
                    tm.AntiAliasingSubPixelSize = 0.5f;
                    tm.AntiAliasingBlendRate = 1.0f;
                    tm.TemporalJitterScale = 0f;
                    fxaa.Enabled = true;
                    Renderer.FXAAEnable = true;
                };
            }
            else
            {
                act = (fxaa, tm) => {
                    tm.setTemporalAA(ToneMapping.TemporalAA.MSAA4x);
                    tm.AntiAliasingSubPixelSize = 0.5f;
                    tm.AntiAliasingBlendRate = 1.0f;
                    tm.TemporalJitterScale = 0.0f;
                    tm.Sharpness = 0.0f;
                    fxaa.Enabled = false;
                    Renderer.FXAAEnable = false;
                };
            }
            if (act == null)
            {
                debug.infoLine("[KITCHEN]ToneMappingコンポーネントAction Error");
                return;
            }

            act(leftOutput, leftToneMapping);
            act(rightOutput, rightToneMapping);

        }

        /// <summary>
        /// Toggles which side is drawn by inverting the root's DrawSelf and giving both eyes the
        /// opposite value. For example, from the 2D layout with the root drawn, one call draws only
        /// the eyes. UpdateSelf is not changed.
        /// </summary>
        public void setUpCaptureMode(){
            GameObject cameraRoot = CameraRoot.Target;
            GameObject leftCamera = LeftCamera.Target;
            GameObject rightCamera = RightCamera.Target;
            if (cameraRoot == null || leftCamera == null || rightCamera == null)
            {
                return;
            }

            bool enable = !cameraRoot.DrawSelf;
            cameraRoot.DrawSelf = enable;
            leftCamera.DrawSelf = !enable;
            rightCamera.DrawSelf = !enable;
        }

    }
}
