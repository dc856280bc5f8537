/*
 * Base class for behaviours that react to the VR mode held by VrSystemService. On start it
 * subscribes to mode changes and replays the current mode as a change from None, so subclasses get
 * an enter call. Each update then calls the per-frame hook for Stereo or Screen, and onDestroy
 * unsubscribes. Every step is skipped while no VrServiceManager instance exists.
 */
using via.attribute;

namespace app.vr
{
    [UpdateOrder(0)]
    public abstract class VrBehavior : via.Behavior
    {
        protected HMDDevice HMDDevice => VrDeviceService.Instance.HMD;
        protected GamePadDevice GamePadDevice => VrDeviceService.Instance.GamePad;
        protected HMDTracker HMDTracker => VrTrackerService.Instance.HMD;
        protected GamePadTracker GamePadTracker => VrTrackerService.Instance.GamePad;

        protected VrSystemService SystemService => VrSystemService.Instance;
        protected VrCameraService CameraService => VrCameraService.Instance;
        protected VrTrackerService TrackerService => VrTrackerService.Instance;
        protected VrDeviceService DeviceService => VrDeviceService.Instance;

        public override void start()
        {
            base.start();

            if (SingletonBehavior<VrServiceManager>.Instance == null)
                return;

            SystemService.VrModeChanged += onVrModeChanged;
            // Passing None as the previous mode fires only the enter hook, since None matches
            // neither exit branch.
            onVrModeChanged(SystemService.VrMode, VrMode.None);
        }
        public override void update()
        {
            base.update();

            if (SingletonBehavior<VrServiceManager>.Instance == null)
                return;

            if (SystemService.VrMode == VrMode.Stereo)
                onStereoMode();
            else if (SystemService.VrMode == VrMode.Screen)
                onScreenMode();
        }
        public override void onDestroy()
        {
            base.onDestroy();

            if (SingletonBehavior<VrServiceManager>.Instance == null)
                return;

            SystemService.VrModeChanged -= onVrModeChanged;
        }

        /// <summary>
        /// Enter runs before exit, so a switch from Stereo to Screen calls onScreenModeEnter and
        /// then onStereoModeExit; other modes trigger no hook.
        /// </summary>
        public virtual void onVrModeChanged(VrMode current, VrMode prev)
        {
            if (current == VrMode.Stereo)
                onStereoModeEnter();
            else if (current == VrMode.Screen)
                onScreenModeEnter();

            if (prev == VrMode.Stereo)
                onStereoModeExit();
            else if (prev == VrMode.Screen)
                onScreenModeExit();
        }
        /// <summary>
        /// Empty defaults; subclasses override only the hooks they need.
        /// </summary>
        protected virtual void onStereoModeEnter() { }
        protected virtual void onStereoMode() { }
        protected virtual void onStereoModeExit() { }
        protected virtual void onScreenModeEnter() { }
        protected virtual void onScreenMode() { }
        protected virtual void onScreenModeExit() { }
    }
}
