/*
 * Drives a VR head-mounted display and two DUALSHOCK4 pads through device polling, tracker start
 * and stop, calibration and stereo eye cameras. Initiator finds or adds a Managers component,
 * which finds or adds DeviceManager, EyesManager, VrTrackerManager and CalibratorManager and keeps
 * them in statics shared by every ManagerBase. Each manager builds its per-device MorpheusObject
 * helpers and forwards awake, start and update to them in creation order. Each frame, Device
 * helpers poll for a connected native device, VrTracker helpers start or stop tracking to match
 * TrackEnable, and Calibrator helpers drive any pending calibration request.
 */
namespace AppE3.morpheus
{
    using System;
    using System.Collections.Generic;
    using via;
    using via.hid;
    using via.hid.hmd;
    using via.attribute;

    /// <summary>
    /// Runs one calibration request at a time for a single tracked device. Subclasses supply
    /// calibrate, and callers learn the outcome through OnCalibrationFinishedEvent or
    /// OnCalibrationCanceledEvent.
    /// </summary>
    public class Calibrator : DeviceUser
    {
        private bool _IsCalibrating = false;
        private via.hid.VrTracker.CalibrationType _CalibrationType = via.hid.VrTracker.CalibrationType.All;
        /// <summary>
        /// Set while a request waits to start; updateCalibration retries it every frame, and
        /// onDeviceSwitched re-issues it.
        /// </summary>
        private bool _CalibrationRequest = false;
        private bool _CalibrationDelayable = false;
        /// <summary>
        /// Both events start as empty lambdas, so they are invoked without a null check unless a
        /// caller assigns null.
        /// </summary>
        private Action _OnCalibrationFinishedEvent = () => { };
        private Action _OnCalibrationCanceledEvent = () => { };
        private Posture _DefaultPosture = new Posture();

        /// <summary>
        /// Pose read from the tracker when a calibration finishes. It is reset to zero position and
        /// identity rotation each time a new request is accepted.
        /// </summary>
        public class Posture
        {
            public vec3 Position { get; set; }
            public Quaternion Orientation { get; set; }

            public void reset()
            {
                Position = vec3.Zero;
                Orientation = Quaternion.Identity;
            }
        }

        public override void update()
        {
            base.update();
            updateCalibration();
        }

        public void recalibrate(via.hid.VrTracker.CalibrationType type)
        { recalibrate(type, false); }
        public void recalibrate(via.hid.VrTracker.CalibrationType type, bool delayable)
        {
            // A request made while a calibration is running is dropped and fires no event.
            if (_IsCalibrating) { return; }

            _CalibrationType = type;
            _CalibrationRequest = true;
            _CalibrationDelayable = delayable;
            _DefaultPosture.reset();  // リクエストを受けた時点でデフォルト姿勢を初期化

            // Fails when VrTracker.Started is false or when calibrate returns false.
            var result = kickCalibrate();
            if (!result)
            {
                // A failed non-delayable request is canceled at once and fires the canceled event.
                // A delayable one keeps _CalibrationRequest set, so updateCalibration retries it
                // every frame.
                if (!delayable) { onCalibrationCanceled(); }
                else { message("キャリブレーション受付（遅延）"); }
            }
        }
        protected override void onDeviceSwitched(NativeDeviceBase device)
        {
            // If the device changes while a request is pending, the request is issued again with
            // the same type and delay flag.
            if (_CalibrationRequest)
            {
                recalibrate(_CalibrationType, _CalibrationDelayable);
            }
        }

        private void updateCalibration()
        {
            // Retry path for a delayed request; kickCalibrate clears the flag once a calibration
            // starts.
            if (_CalibrationRequest) { kickCalibrate(); }

            if (_IsCalibrating)
            {
                // If tracking stops mid-calibration, the calibration counts as canceled. Otherwise
                // it finishes on the first frame on which checkCalibrationFinished holds.
                if (!VrTracker.Started)
                {
                    clearCalibrationRequest();
                    onCalibrationCanceled();
                }
                else if (checkCalibrationFinished())
                {
                    onCalibrationFinished();
                }
            }
        }
        private bool kickCalibrate()
        {
            // calibrate is not called until the tracker reports that it has started.
            if (!VrTracker.Started) { return false; }

            var result = calibrate();
            if (result)
            {
                _IsCalibrating = true;
                _CalibrationRequest = false;
                message("キャリブレーション開始");
            }
            return result;
        }
        /// <summary>
        /// The base returns false, so a plain Calibrator never starts a calibration. HMDCalibrator
        /// and DS4Calibrator issue the platform call and return true.
        /// </summary>
        protected virtual bool calibrate()
        {
            return false;  // べつにキャリブレーション失敗してもえーんやで
        }
        private bool checkCalibrationFinished()
        {
            // トラッカー自体もステータスもトラッキング中でなければならない
            var result = VrTracker.ResultData.TrackerStatus == VrTrackerResultData.Status.Tracking;
            
            if (_CalibrationType == via.hid.VrTracker.CalibrationType.All)
            {
                // 位置・回転の検証ステータスが有効でなければならない
                result &= VrTracker.ResultData.PositionValidattion == VrTrackerResultData.Validation.Active;
                result &= VrTracker.ResultData.OrientationValidation == VrTrackerResultData.Validation.Active;
            }

            return result;
        }
        private void setupDefaultPosture()
        {
            var result = VrTracker.ResultData;
            _DefaultPosture.Position = result.DevicePose.Position;
            _DefaultPosture.Orientation = result.DevicePose.Orientation;
        }
        /// <summary>
        /// The request is cleared before the posture is captured and the event fires, so a handler
        /// that calls recalibrate is not ignored.
        /// </summary>
        private void onCalibrationFinished()
        {
            clearCalibrationRequest();
            setupDefaultPosture();
            OnCalibrationFinishedEvent();
            message("キャリブレーション完了");
        }
        private void onCalibrationCanceled()
        {
            clearCalibrationRequest();
            OnCalibrationCanceledEvent();
            message("キャリブレーションキャンセル");
        }
        private void clearCalibrationRequest()
        {
            _IsCalibrating = false;
            _CalibrationRequest = false;
            _CalibrationDelayable = false;
        }

        private void message(String msg)
        {
            via.debug.infoLine("[MorpheusCalibrator] {0} - {1} (UserIndex:{2}, DeviceIndex:{3})",
                msg, Device.DeviceKind.ToString(), Device.UserIndex.ToString(), Device.DeviceIndex.ToString()
                );
        }

        public bool Calibrating { get { return _IsCalibrating; } }
        public via.hid.VrTracker.CalibrationType CalibrationType { get { return _CalibrationType; } }
        public Posture DefaultPosture { get { return _DefaultPosture; } }
        public Action OnCalibrationFinishedEvent
        { get { return _OnCalibrationFinishedEvent; } set { _OnCalibrationFinishedEvent = value; } }
        public Action OnCalibrationCanceledEvent { get { return _OnCalibrationCanceledEvent; } set { _OnCalibrationCanceledEvent = value; } }
    }

    public class HMDCalibrator : Calibrator
    {
        public override void awake()
        {
            base.awake();
            // Only the HMD calibrator sets its target here. CalibratorManager assigns the targets
            // of the DS4 calibrators after creating them.
            TrackingTarget = morpheus.TrackingTarget.HMD;
        }

        protected override bool calibrate()
        {
            via.hid.VrTracker.recalibrateHMD(CalibrationType);
            return true;
        }
    }

    public class DS4Calibrator : Calibrator
    {
        public override void awake()
        {
            base.awake();
        }

        protected override bool calibrate()
        {
            via.hid.VrTracker.recalibrateDualshock4(CalibrationType);
            return true;
        }
    }

    /// <summary>
    /// Base for the morpheus managers. The static manager references are shared by every subclass
    /// and filled in by Initiator and Managers, so any manager can reach the others once they are
    /// set.
    /// </summary>
    public class ManagerBase : Behavior
    {
        protected static Initiator Initiator;
        protected static DeviceManager DeviceManager;
        protected static EyesManager EyesManager;
        protected static VrTrackerManager VrTrackerManager;
        protected static CalibratorManager CalibratorManager;

        private List<MorpheusObject> _Objects = new List<MorpheusObject>();

        public override void awake()
        {
            base.awake();
            // Helpers are created before managerAwake and woken after it, so a subclass's
            // managerAwake sees them constructed but not yet awake.
            createObjects();
            managerAwake();

            _Objects.ForEach((obj) => obj.awake());
        }
        public override void start()
        {
            base.start();
            managerStart();
            
            _Objects.ForEach((obj) => obj.start());
        }
        public override void update()
        {
            base.update();
            managerUpdate();
            
            _Objects.ForEach((obj) => obj.update());
        }

        protected virtual void createObjects() { }
        protected virtual void managerAwake() { }
        protected virtual void managerStart() { }
        protected virtual void managerUpdate() { }
        protected void createObject<T>(out T obj) where T : MorpheusObject, new()
        {
            obj = new T();
            _Objects.Add(obj);
        }
        /// <summary>
        /// Reuses a component of type T already on this GameObject and only adds one when none
        /// exists, so repeated calls do not create duplicates.
        /// </summary>
        protected void findOrCreateComponent<T>(out T component) where T : Component, new()
        {
            var comp = GameObject.getComponent<T>();
            if (comp != null) { component = comp; }
            else { component = GameObject.createComponent<T>(); }
        }
    }

    public class CalibratorManager : ManagerBase
    {
        private HMDCalibrator _HMD;
        private Dualshock4Devices<DS4Calibrator> _DS4List = new Dualshock4Devices<DS4Calibrator>();

        public void recalibrate(via.hid.VrTracker.CalibrationType type)
        { recalibrate(type, false); }
        public void recalibrate(via.hid.VrTracker.CalibrationType type, bool delayable)
        {
            // All three devices get the same request, and each calibrator accepts it or drops it
            // depending on whether it is already calibrating.
            HMD.recalibrate(type, delayable);
            DS4[0].recalibrate(type, delayable);
            DS4[1].recalibrate(type, delayable);
        }

        protected override void createObjects()
        {
            createObject(out _HMD);

            // Slot i gets TrackingTarget DUALSHOCK4_1 + i from
            // Utility.Index2Dualshock4TrackingTarget, so the loop fills Index0 and Index1.
            for (int i = 0; i < Environment.Dualshock4Num; i++)
            {
                DS4Calibrator device = null;
                createObject(out device);
                device.TrackingTarget = Utility.Index2Dualshock4TrackingTarget(i);
                _DS4List[i] = device;
            }
        }
        
        public HMDCalibrator HMD { get { return _HMD; } }
        public Dualshock4Devices<DS4Calibrator> DS4 { get { return _DS4List; } }

        public bool Calibrating { get { return HMD.Calibrating || DS4[0].Calibrating || DS4[1].Calibrating; } }
    }
    /// <summary>
    /// Fixed-size holder with one slot per name of Dualshock4Target, each slot starting as
    /// default(T), which is null for the classes stored here. Only Index0 and Index1 can be
    /// reached: reading any other index throws IndexOutOfRangeException, and writing one does
    /// nothing.
    /// </summary>
    public class Dualshock4Devices<T> where T : MorpheusObject, new()
    {
        private List<T> _Devices = new List<T>();

        public Dualshock4Devices()
        {
            var devicesNum = Enum.GetNames(typeof(Dualshock4Target)).Length;
            for (uint i = 0; i < devicesNum; i++)
            {
                _Devices.Add(default(T));
            }
        }
        public T this[Dualshock4Target index]
        {
            get { return this[(int)index]; }
            set { this[(int)index] = value; }
        }
        public T this[int index]
        {
            get
            {
                switch (index)
                {
                    case (int)Dualshock4Target.Index0:   return _Devices[(int)Dualshock4Target.Index0];
                    case (int)Dualshock4Target.Index1: return _Devices[(int)Dualshock4Target.Index1];
                    default:                          throw new IndexOutOfRangeException();
                }
            }
            set
            {
                switch (index)
                {
                    case (int)Dualshock4Target.Index0:   _Devices[(int)Dualshock4Target.Index0] = value;   break;
                    case (int)Dualshock4Target.Index1: _Devices[(int)Dualshock4Target.Index1] = value; break;
                    default:                          return;
                }
            }
        }
    }
    /// <summary>
    /// Keeps track of which native device currently backs this helper. Each update it calls
    /// _DeviceAccessor and keeps the result only if it is non-null and Connecting, and null
    /// otherwise. While nothing is cached, the kind and indices report Unknown or Invalid.
    /// </summary>
    public class Device : MorpheusObject
    {
        protected Func<NativeDeviceBase> _DeviceAccessor;
        private NativeDeviceBase _CachedDevice = null;

        public NativeDeviceBase CachedDevice { get { return _CachedDevice; } }
        public virtual bool Usable { get { return false; } }

        public DeviceKind DeviceKind
        { get { return _CachedDevice == null ? DeviceKind.Unknown : _CachedDevice.DeviceKind; } }
        public UserIndex UserIndex
        { get { return _CachedDevice == null ? UserIndex.Invalid : _CachedDevice.UserIndex; } }
        public DeviceIndex DeviceIndex
        { get { return _CachedDevice == null ? DeviceIndex.Invalid : _CachedDevice.DeviceIndex; } }

        public event Action<NativeDeviceBase> OnDeviceSwitchedEvent = (device) => { };

        public override void update()
        {
            base.update();
            updateDevice();
        }

        private void updateDevice()
        {
            var newDevice = getNewDevice();
            switchDevice(newDevice);
        }
        private NativeDeviceBase getNewDevice()
        {
            NativeDeviceBase result = null;
            if (_DeviceAccessor != null)
            {
                var device = _DeviceAccessor();
                if (device != null && device.Connecting) { result = device; }
            }
            return result;
        }
        private void switchDevice(NativeDeviceBase newDevice)
        {
            // The event fires only when the device actually changes, including a change to null on
            // disconnect, so subscribers are not called every frame.
            if (this._CachedDevice != newDevice)
            {
                _CachedDevice = newDevice;

                if (_CachedDevice != null) { message("デバイスが変更されました"); }
                else { message("デバイスが切断されました"); }

                if (OnDeviceSwitchedEvent != null) { OnDeviceSwitchedEvent(_CachedDevice); }
            }
        }

        private void message(String msg)
        {
            via.debug.infoLine("[MorpheusDevice] {0} - {1} (UserIndex:{2}, DeviceIndex:{3})",
                msg, DeviceKind.ToString(), UserIndex.ToString(), DeviceIndex.ToString()
                );
        }
    }
    public class HMDDevice : Device
    {
        public override void awake()
        {
            base.awake();
            setupDeviceAccessor();
        }

        /// <summary>
        /// CachedDevice here hides the base property with an as-cast, so Usable is false both when
        /// nothing is connected and when the device is not a MorpheusDevice.
        /// </summary>
        public override bool Usable { get { return !(CachedDevice == null); } }
        public MorpheusDevice CachedDevice { get { return base.CachedDevice as MorpheusDevice; } }

        private void setupDeviceAccessor()
        { _DeviceAccessor = () => Morpheus.Device; }
    }
    public class DS4Device : Device
    {
        public override void awake()
        {
            base.awake();
            setupDeviceAccessor();
        }
        
        public Dualshock4Target Target { get; set; }
        /// <summary>
        /// Also false while the connected pad reports UserIndex.Invalid.
        /// </summary>
        public override bool Usable { get { return CachedDevice == null ? false : CachedDevice.UserIndex == UserIndex.Invalid ? false : true; } }
        public GamePadDevice CachedDevice { get { return base.CachedDevice as GamePadDevice; } }

        private void setupDeviceAccessor()
        {
            _DeviceAccessor = (() =>
            {
                // Index0 maps to User0, and every other target maps to User1.
                if (Target == Dualshock4Target.Index0) { return GamePad.getDualshock4Device(UserIndex.User0);  }
                else                                { return GamePad.getDualshock4Device(UserIndex.User1); }
            });
        }
    }
    public class DeviceManager : ManagerBase
    {
        private Device _Null;
        private HMDDevice _HMD;
        private Dualshock4Devices<DS4Device> _DS4List = new Dualshock4Devices<DS4Device>();

        public Device Null { get { return _Null; } }
        public HMDDevice HMD { get { return _HMD; } }
        public Dualshock4Devices<DS4Device> DS4 { get { return _DS4List; } }

        protected override void createObjects()
        {
            // _Null never gets an accessor, so its cached device stays null and it is never
            // Usable.
            createObject(out _Null);
            createObject(out _HMD);

            for (int i = 0; i < Environment.Dualshock4Num; i++)
            {
                DS4Device device = null;
                createObject(out device);
                // Slot 0 gets Index0 and slot 1 gets Index1, which also selects User0 or User1 in
                // the device accessor.
                device.Target = (i == 0 ? Dualshock4Target.Index0 : Dualshock4Target.Index1);
                _DS4List[i] = device;
            }
        }
    }
    public static class Environment
    {
        public const int Dualshock4Num = 2;

        /// <summary>
        /// True once Initiator.setupManagers has stored the Initiator in the shared static.
        /// </summary>
        public static bool Initialized { get { return Managers.Initiator != null; } }
        /// <summary>
        /// True only when the HMD device exists and is connected and the renderer is in VR video
        /// mode.
        /// </summary>
        public static bool VrEnabled
        {
            get
            {
                var hmdValid = Morpheus.Device != null && Morpheus.Device.Connecting;
                var vrVideoMode = via.render.Renderer.VrVideoMode;

                return hmdValid ? vrVideoMode : false;
            }
        }

    }
    public class EyesManager : ManagerBase
    {
        private Camera LeftCamera { get; set; }
        private Camera RightCamera { get; set; }

        private bool HasEyes { get { return LeftCamera != null && RightCamera != null; } }

        /// <summary>
        /// Reads the Initiator's _EyesRoot, so the Initiator static must already be set.
        /// </summary>
        public GameObject RootObject { get { return Initiator._EyesRoot.Target; } }

        protected override void managerStart()
        {
            base.managerStart();
            setupEyes();
        }

        private void setupEyes()
        {
            gatherObjectsFromScene();
            // Eye positions are reapplied each time an HMD device connects. A switch to null on
            // disconnect leaves the cameras where they are.
            DeviceManager.HMD.OnDeviceSwitchedEvent += (device) =>
            {
                if (device != null)
                { adjustCameraParameters(); }
            };
        }
        private void gatherObjectsFromScene()
        {
            if (RootObject == null)
            {
                via.debug.errorLine("CameraRootプロパティを事前に設定しておいてください");
                return;
            }

            // カメラ用のルートオブジェクトを検索し、下位オブジェクトからカメラを取得する
            // 保持するカメラはDistortTypeがSounboxのカメラ（目用カメラではない）
            foreach (Transform tra in RootObject.Transform.Children)
            {
                var cameraObj = tra.GameObject;
                var renderOutput = cameraObj.getComponent<via.render.RenderOutput>();
                if (renderOutput != null)
                {
                    switch (renderOutput.DistortionType)
                    {
                        case via.render.DistortionType.Left: LeftCamera = cameraObj.getComponent<Camera>(); break;
                        case via.render.DistortionType.Right: RightCamera = cameraObj.getComponent<Camera>(); break;
                        default: via.debug.warningLine("LeftでもRightでもないDistortionTypeのカメラが存在している"); break;
                    }
                }
            }

            if (LeftCamera == null) { via.debug.errorLine("LeftCamera not found."); }
            if (RightCamera == null) { via.debug.errorLine("RightCamera not found."); }
        }
        private void adjustCameraParameters()
        {
            if (!HasEyes)
            {
                via.debug.errorLine("LeftCameraかRightCameraが存在しない");
                return;
            }

            // Local positions come from the connected HMD's eye positions, so the cameras are
            // offset relative to the root object.
            LeftCamera.GameObject.Transform.LocalPosition = DeviceManager.HMD.CachedDevice.getEyePosition(MorpheusDevice.StereoEye.Left);
            RightCamera.GameObject.Transform.LocalPosition = DeviceManager.HMD.CachedDevice.getEyePosition(MorpheusDevice.StereoEye.Right);
        }
    }
    public class Initiator : ManagerBase
    {
        [DescriptionAttribute("HMDのトラッキングを行うか否か")]
        public bool TrackHMD = true;
        [DescriptionAttribute("DUALSHOCK4のトラッキングを行うか否か")]
        public bool TrackDUALSHOCK4 = true;
        [DescriptionAttribute("HMD用カメラルートオブジェクト")]
        public GameObjectRef _EyesRoot;

        private Managers _Managers;

        protected override void managerAwake()
        {
            base.managerAwake();
            setupManagers();
        }
        protected override void managerStart()
        {
            base.managerStart();
            // Relies on the VrTrackerManager static having been filled by the Managers component
            // set up during awake.
            setupTrackerStatus();
        }

        private void setupManagers()
        {
            if (_Managers == null)
            { findOrCreateComponent(out _Managers); }
            // Publishes this Initiator to the shared static that Environment.Initialized and
            // EyesManager read.
            Initiator = this;
        }
        private void setupTrackerStatus()
        {
            if (VrTrackerManager.HMD != null) { VrTrackerManager.HMD.TrackEnable = TrackHMD; }
            if (VrTrackerManager.DS4[0] != null) { VrTrackerManager.DS4[0].TrackEnable = TrackDUALSHOCK4; }
            if (VrTrackerManager.DS4[1] != null) { VrTrackerManager.DS4[1].TrackEnable = TrackDUALSHOCK4; }
        }
    }
    public class Managers : ManagerBase
    {
        public static Initiator Initiator { get { return ManagerBase.Initiator; } }
        public static DeviceManager DeviceManager { get { return ManagerBase.DeviceManager; } }
        public static EyesManager EyesManager { get { return ManagerBase.EyesManager; } }
        public static VrTrackerManager VrTrackerManager { get { return ManagerBase.VrTrackerManager; } }
        public static CalibratorManager CalibratorManager { get { return ManagerBase.CalibratorManager; } }

        public override void awake()
        {
            base.awake();
            gatherManagers();
        }

        private void gatherManagers()
        {
            // Each manager is found or added only while its shared static is still null, so later
            // Managers instances reuse the first set.
            if (DeviceManager == null) { findOrCreateComponent(out ManagerBase.DeviceManager); }
            if (EyesManager == null) { findOrCreateComponent(out ManagerBase.EyesManager); }
            if (VrTrackerManager == null) { findOrCreateComponent(out ManagerBase.VrTrackerManager); }
            if (CalibratorManager == null) { findOrCreateComponent(out ManagerBase.CalibratorManager); }
        }
    }
    public static class Utility
    {
        /// <summary>
        /// Offsets the enum from DUALSHOCK4_1: index 0 gives DUALSHOCK4_1, and index 1 gives the
        /// enum value right after it.
        /// </summary>
        public static TrackingTarget Index2Dualshock4TrackingTarget(int index)
        { return TrackingTarget.DUALSHOCK4_1 + index; }
    }
    public class VrTracker : DeviceUser
    {
        public bool TrackEnable { get; set; }
        /// <summary>
        /// Started, Tracking and ResultData return false or null whenever UsableDevice is false, so
        /// the subclasses' platform queries run only with a usable device.
        /// </summary>
        public bool Started { get { return UsableDevice ? isStarted() : false; } }
        public bool Tracking { get { return UsableDevice ? isTracking() : false; } }

        public VrTrackerResultData ResultData { get { return UsableDevice ? getResultData() : null; } }

        public override void update()
        {
            base.update();
            updateTrackingState();
        }

        /// <summary>
        /// Brings the platform tracker in line with TrackEnable, starting it when enabled but not
        /// started and stopping it when disabled but started. A failed start or stop is not logged
        /// and is simply tried again on the next frame.
        /// </summary>
        private void updateTrackingState()
        {
            if (Device.Usable)
            {
                if (TrackEnable && !Started)
                { if (startTracking()) { message("トラッキング開始"); } }
                else if (!TrackEnable && Started)
                { if (stopTracking()) { message("トラッキング終了"); } }
            }
        }

        protected virtual bool isStarted() { return false; }
        protected virtual bool isTracking() { return false; }
        protected virtual VrTrackerResultData getResultData() { return null; }
        /// <summary>
        /// The base versions do nothing and report failure. HMDVrTracker and DS4VrTracker route
        /// these calls to the HMD or to the pad's user index.
        /// </summary>
        protected virtual bool startTracking() { return false; }
        protected virtual bool stopTracking() { return false; }

        protected void message(String msg)
        {
            via.debug.infoLine("[MorpheusVrTracker] {0} - {1} (UserIndex:{2}, DeviceIndex:{3})",
                msg, Device.DeviceKind.ToString(), Device.UserIndex.ToString(), Device.DeviceIndex.ToString()
                );
        }
    }
    public class HMDVrTracker : VrTracker
    {
        public override void awake()
        {
            base.awake();
            TrackingTarget = morpheus.TrackingTarget.HMD;
        }

        protected override bool isStarted()
        { return via.hid.VrTracker.checkStartedHMD(); }
        protected override bool isTracking()
        { return ResultData.TrackerStatus == VrTrackerResultData.Status.Tracking; }
        protected override VrTrackerResultData getResultData()
        { return via.hid.VrTracker.ResultDataHMD; }
        protected override bool startTracking()
        { return via.hid.VrTracker.startHMD() == via.hid.VrTracker.StartStatus.Success; }
        protected override bool stopTracking()
        { return via.hid.VrTracker.stopHMD() == via.hid.VrTracker.StopStatus.Success; }
    }
    public class DS4VrTracker : VrTracker
    {
        public override void awake()
        {
            base.awake();
        }

        /// <summary>
        /// All calls are keyed by the UserIndex of the cached pad, which is Invalid while no pad is
        /// connected.
        /// </summary>
        protected override bool isStarted()
        { return via.hid.VrTracker.checkStartedDualshock4(Device.UserIndex); }
        protected override bool isTracking()
        { return ResultData.TrackerStatus == VrTrackerResultData.Status.Tracking; }
        protected override VrTrackerResultData getResultData()
        { return via.hid.VrTracker.getResultDataDualshock4(Device.UserIndex); }
        protected override bool startTracking()
        { return via.hid.VrTracker.startDualshock4(Device.UserIndex) == via.hid.VrTracker.StartStatus.Success; }
        protected override bool stopTracking()
        { return via.hid.VrTracker.stopDualshock4(Device.UserIndex) == via.hid.VrTracker.StopStatus.Success; }
    }
    public class VrTrackerManager : ManagerBase
    {
        private HMDVrTracker _HMD;
        private Dualshock4Devices<DS4VrTracker> _DS4List = new Dualshock4Devices<DS4VrTracker>();

        public bool ModuleEnabled { get { return via.hid.VrTracker.ModuleEnabled; } }
        public HMDVrTracker HMD { get { return _HMD; } }
        public Dualshock4Devices<DS4VrTracker> DS4 { get { return _DS4List; } }

        protected override void createObjects()
        {
            createObject(out _HMD);

            // As with the calibrators, slot i tracks DUALSHOCK4_1 + i.
            for (int i = 0; i < Environment.Dualshock4Num; i++)
            {
                DS4VrTracker device = null;
                createObject(out device);
                device.TrackingTarget = Utility.Index2Dualshock4TrackingTarget(i);
                _DS4List[i] = device;
            }
        }
    }
}
