/*
 * Holds VR state for the game as a singleton. Its mode queries come from VrSystemService, and it
 * runs at most one VrFlowBase at a time. It creates the VR system object when a VR mode starts and
 * destroys it when the mode returns to None. It also accumulates VR play time and drives a fade
 * keyed "PlayerCamera". doAwake turns the behavior off when the platform check fails; otherwise it
 * subscribes to mode-change and disconnect events. Each frame it advances the current flow, then
 * play time, then the fade. Flow requests go through changeFlow under LockObject, which ends an
 * unfinished flow before starting the new one.
 */
using System;
using via;
using via.attribute;
using via.render;
using app.cutin;
using app.vr;

namespace app.vr
{
    public class VrManager : SingletonBehavior<VrManager>
    {
        /// <summary>
        /// Lets callers query without a null check. It returns false when no instance exists.
        /// </summary>
        public static bool IsStereoModeWithInstanceCheck
        {
            get
            {
                if(VrManager.Instance == null)
                {
                    return false;
                }
                return VrManager.Instance.IsStereoMode;
            }
        }

        public static bool IsEnableVRWithInstanceCheck
        {
            get
            {
                if(VrManager.Instance == null)
                {
                    return false;
                }
                return VrManager.Instance.IsEnableVR;
            }
        }

        /// <summary>
        /// ForceVrMode returns false, so IsEnableVR and IsStereoMode reduce to checks of the
        /// service's VrMode.
        /// </summary>
        public bool ForceVrMode
        {
            get
            {
                return false;
            }
        }

        public bool PVMode
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// True for any mode other than None, whereas IsStereoMode is true only for Stereo.
        /// </summary>
        public bool IsEnableVR
        {
            get
            {
                if(ForceVrMode)
                {
                    return true;
                }
                return VrSystemService.Instance.VrMode != VrMode.None;
            }
        }

        public bool IsStereoMode
        {
            get
            {
                if(ForceVrMode)
                {
                    return true;
                }
                return VrSystemService.Instance.VrMode == VrMode.Stereo;
            }
        }

        /// <summary>
        /// Looked up lazily on the VR system object. While that object does not exist this returns
        /// null, and the lookup is tried again on the next access.
        /// </summary>
        public HmdTrackingController HmdTrackingController
        {
            get
            {
                if(hmdTrackingController == null)
                {
                    hmdTrackingController = getComponentToVrSystemObject<HmdTrackingController>();
                    return hmdTrackingController;
                }
                return hmdTrackingController;
            }
        }

        public GamePadTrackingController GamePadTrackingController
        {
            get
            {
                return null;
            }
        }

        public VrSequenceManager VrSequenceManager
        {
            get
            {
                if(vrSequenceManager == null)
                {
                    vrSequenceManager = getComponentToVrSystemObject<VrSequenceManager>();
                }
                return vrSequenceManager;
            }
        }

        public bool CameraInterpolationEnable { get; set; }

        /// <summary>
        /// The backing field starts as true.
        /// </summary>
        public bool UnMoutedPauseEnable { get { return _UnMountedPauseEnable; } set { _UnMountedPauseEnable = value; } }

        public bool IsResetRotationDisable { get; set; }

        public bool IsInGameTitle { get; set; }

        /// <summary>
        /// Accumulated as a double and narrowed to float here. The cap in updatePlayTime keeps the
        /// result finite.
        /// </summary>
        public float getVrModePlayTime()
        {
            return (float)VrModePlayTime;
        }

        /// <summary>
        /// Only flags the reset. updatePlayTime applies it on the next update, before that frame's
        /// time is added.
        /// </summary>
        public void resetVrModePlayTime()
        {
            RequestPlayTimeReset = true;
        }


        /// <summary>
        /// These test actions use a 0.1 second fade through the same VrModeChange request type that
        /// the flows use.
        /// </summary>
        [Action]
        public void fadeOutTest()
        {
            BlackOutManager.Instance.setupFadeTime(0.1f);
            BlackOutManager.Instance.requestFadeOut(BlackOutManager.RequestTypeEnum.VrModeChange);
        }

        [Action]
        public void fadeInTest()
        {
            BlackOutManager.Instance.setupFadeTime(0.1f);
            BlackOutManager.Instance.requestFadeIn(BlackOutManager.RequestTypeEnum.VrModeChange);
        }

        [Action]
        public void requestStartVrMode()
        {
            VrSystemService.Instance.requestVrModeStart();
        }

        [Action]
        public void requestStopVrMode()
        {
            VrSystemService.Instance.requestVrModeStop();
        }

        /// <summary>
        /// Shares LockObject with updateFlow, so the current flow is not swapped while it is being
        /// updated.
        /// </summary>
        [Action]
        public void requestStartFlow()
        {
            lock(LockObject)
            {
                changeFlow(new VrStartFlow());
            }
        }

        [Action]
        public void requestStopFlow()
        {
            lock(LockObject)
            {
                changeFlow(new VrStopFlow());
            }
        }

        [Action]
        public void requestFirstBootFlow()
        {
            lock(LockObject)
            {
                changeFlow(new VrFirstBootFlow());
            }
        }

        public void requestSecondBootFlow()
        {
            lock(LockObject)
            {
                changeFlow(new VrSecondBootFlow());
            }
        }

        public void requestE3BootFlow()
        {
            lock(LockObject)
            {
                changeFlow(new E3BootFlow());
            }
        }

        public void requestE3ErrorFlow()
        {
            lock(LockObject)
            {
                changeFlow(new E3ErrorFlow());
            }
        }

        /// <summary>
        /// Returns the live object, so changes made by the caller apply directly. setOptionParam
        /// copies values instead.
        /// </summary>
        public VrOptionParam getOptionParam()
        {
            return OptionParam;
        }

        /// <summary>
        /// Copies field by field, so the caller's object is not kept.
        /// </summary>
        public void setOptionParam(VrOptionParam param)
        {
            OptionParam.copyFrom(param);
        }

        [Action]
        public void requestStart2DVR()
        {
            VrSystemService.Instance.requestStart2DVrMode(VrSystemService.Request2DVRTypeEnum.VrModeChange);
        }

        [Action]
        public void requestStop2DVR()
        {
            VrSystemService.Instance.requestStop2DVrMode(VrSystemService.Request2DVRTypeEnum.VrModeChange);
        }

        public bool isFlowRunning()
        {
            if(CurrentFlow != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only sets the target. updateFade ramps the alpha toward it over later frames.
        /// </summary>
        public void requestFadeForPlayerCamera(bool enable)
        {
            IsRequestBlackOutForPlayerCamera = enable;
        }


        public class VrOptionParam
        {
            public VrScreenFilter.FilterMode VrFilterMode = VrScreenFilter.FilterMode.Auto;
            public VrScreenFilter.FilterType VrFilterType = VrScreenFilter.FilterType.Horizon;
            public StickRotationMode StickRotationMode;
            public TrackingRotationMode TrackingRotationMode;
            public bool SmoothCrouching;
            public bool VrFrontGuide;
            public void copyFrom(VrOptionParam param)
            {
                VrFilterMode = param.VrFilterMode;
                VrFilterType = param.VrFilterType;
                StickRotationMode = param.StickRotationMode;
                TrackingRotationMode = param.TrackingRotationMode;
                SmoothCrouching = param.SmoothCrouching;
                VrFrontGuide = param.VrFrontGuide;
            }
        }

        /// <summary>
        /// Returns null while no system object exists, because default(T) is null for component
        /// types.
        /// </summary>
        private T getComponentToVrSystemObject<T>() where T : Component
        {
            if(VrSystemObject == null)
            {
                return default(T);
            }
            return VrSystemObject.getComponent<T>();
        }

        protected override void doAwake()
        {
            base.doAwake();

            // When this check fails, the manager disables itself before registering any event
            // handlers.
            if(!OptionManager.isPlatformPS4())
            {
                Enabled = false;
                return;
            }

            // A return to None destroys the system object. Any other mode instantiates the prefab
            // once at the origin and parents it under this object, so switching between non-None
            // modes keeps the same instance.
            VrSystemService.Instance.VrModeChanged += (VrMode current, VrMode prev) => {
                if(current == VrMode.None)
                {
                    if(VrSystemObject != null)
                    {
                        GameObject.destroy(VrSystemObject);
                        VrSystemObject = null; 
                    }
                    return;
                }
                if(VrSystemObject == null)
                {
                    if(VrSystemObjectPrefab == null)
                    {
                        return;
                    }
                    VrSystemObject = VrSystemObjectPrefab.instantiate(vec3.Zero);
                    VrSystemObject.Transform.Parent = GameObject.Transform;
                }
            };
            // A disconnect during an Error flow is ignored. Otherwise any unfinished flow is
            // ended, and an error flow starts at once, with E3ErrorFlow chosen when
            // AAASceneTransitionController.EnableBehavior is set.
            VrSystemService.Instance.onVrModeDisconnect += () => {
                if(CurrentFlow != null && CurrentFlow.Type == VrFlowBase.FlowType.Error)
                {
                    return;
                }
                if(CurrentFlow != null && !CurrentFlow.IsEnd && CurrentFlow.Type != VrFlowBase.FlowType.Error)
                {
                    CurrentFlow.endFlow();
                    CurrentFlow = null;
                }
                if(AAASceneTransitionController.EnableBehavior)
                {
                    CurrentFlow = new E3ErrorFlow();
                }
                else
                {
                    CurrentFlow = new VrErrorFlow();
                }
                CurrentFlow.startFlow();
            };
        }
        /// <summary>
        /// The flow advances first, so a flow that ends this frame is cleaned up before play time
        /// and the fade update.
        /// </summary>
        protected override void doUpdate()
        {
            base.doUpdate();
            updateFlow();
            updatePlayTime();
            updateFade();
        }


        protected override void doOnDestroy()
        {
            base.doOnDestroy();
        }

        /// <summary>
        /// A flow signals completion by setting IsEnd in its updateFlow. endFlow then runs here in
        /// the same frame, and the flow is dropped, leaving the manager idle.
        /// </summary>
        private void updateFlow()
        {
            lock(LockObject)
            {
                if(CurrentFlow != null)
                {
                    CurrentFlow.updateFlow();
                    if(CurrentFlow.IsEnd)
                    {
                        CurrentFlow.endFlow();
                        CurrentFlow = null;
                    }
                }
            }
        }
        /// <summary>
        /// A flow that already has IsEnd set is not ended again, because it has already done its
        /// cleanup.
        /// </summary>
        private void changeFlow(VrFlowBase Flow)
        {
            if(CurrentFlow != null && !CurrentFlow.IsEnd)
            {
                CurrentFlow.endFlow();
            }
            CurrentFlow = null;
            CurrentFlow = Flow;
            CurrentFlow.startFlow();
        }

        private void updatePlayTime()
        {
            if(RequestPlayTimeReset)
            {
                VrModePlayTime = 0.0;
                RequestPlayTimeReset = false;
            }

            // Play time grows only while any VR mode is active.
            if(IsEnableVR)
            {
                VrModePlayTime += Application.ElapsedSecond;
                // Caps the double total at float.MaxValue so the float cast in getVrModePlayTime
                // stays finite.
                if(VrModePlayTime >= float.MaxValue)
                {
                    VrModePlayTime = float.MaxValue;
                }
            }
        }

        /// <summary>
        /// Ramps the "PlayerCamera" fade by ElapsedSecond times BlackOutFadeSpeed each frame. It
        /// fades out when the request is cleared and fades in toward MaxFadeAlpha when requested.
        /// For example, a speed of 2 at 0.016 s per frame changes the alpha by 0.032, so reaching a
        /// max of 1 takes about 32 frames. Nothing changes while VR is off.
        /// </summary>
        private void updateFade()
        {
            if(!IsEnableVR)
            {
                return;
            }
            if(IsBlackOutForPlayerCamera && !IsRequestBlackOutForPlayerCamera)
            {
                FadeAlpha -= Application.ElapsedSecond * VrSettings.Instance.BlackOutFadeSpeed;
                if(FadeAlpha <= 0.0f)
                {
                    IsBlackOutForPlayerCamera = false;
                    FadeAlpha = 0.0f;
                }
                MenuManager.Instance.setAlphaRateVrFade(FadeAlpha, "PlayerCamera");
            }
            else if(!IsBlackOutForPlayerCamera && IsRequestBlackOutForPlayerCamera)
            {
                // Called on every frame of the ramp-up, not only on the first.
                MenuManager.Instance.dispStartVrFade(false, "PlayerCamera");
                FadeAlpha += Application.ElapsedSecond * VrSettings.Instance.BlackOutFadeSpeed;
                if(FadeAlpha >= VrSettings.Instance.MaxFadeAlpha)
                {
                    FadeAlpha = VrSettings.Instance.MaxFadeAlpha;
                    IsBlackOutForPlayerCamera = true;
                }
                MenuManager.Instance.setAlphaRateVrFade(FadeAlpha, "PlayerCamera");
            }
        }

        /// <summary>
        /// Instantiated by the mode-change handler when any VR mode starts.
        /// </summary>
        [DataMember, Description("VR用のシステムオブジェクトのPrefab")]
        private Prefab VrSystemObjectPrefab;

        private GameObject VrSystemObject;
        private HmdTrackingController hmdTrackingController;
        private VrSequenceManager vrSequenceManager;

        /// <summary>
        /// Null while no flow is running, which is what isFlowRunning reports.
        /// </summary>
        private VrFlowBase CurrentFlow;

        private double VrModePlayTime;
        private bool RequestPlayTimeReset;

        private bool _UnMountedPauseEnable = true;

        private VrOptionParam OptionParam = new VrOptionParam();

        private object LockObject = new object();

        /// <summary>
        /// IsBlackOutForPlayerCamera is set once the alpha reaches MaxFadeAlpha and cleared once it
        /// falls back to 0.
        /// </summary>
        private bool IsBlackOutForPlayerCamera;
        private bool IsRequestBlackOutForPlayerCamera;
        private float FadeAlpha;
    }
}
