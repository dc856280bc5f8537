/*
 * Base for VR behaviours. It exposes the singleton services, devices and trackers as shorthand
 * properties. During awake it adds helper components requested through marker interfaces: a
 * subclass implementing one of the interfaces checked in createComponentAttributeTreatment gets
 * the matching component created on its GameObject, unless one is already there.
 */
using via.hid;
using via.hid.hmd;

namespace via.dev.vr
{
    public abstract class VrBehavior :
        VrBehaviorBase
    {
        /// <summary>
        /// Each of these properties reads the service Instance again on every access.
        /// </summary>
        protected HMDDevice  HMDDevice =>
            VrDeviceService.Instance.HMD;

        protected GamePadDevice GamePadDevice =>
            VrDeviceService.Instance.GamePad;

        protected HMDTracker    HMDTracker =>
            VrTrackerService.Instance.HMD;

        protected GamePadTracker GamePadTracker =>
            VrTrackerService.Instance.GamePad;

        protected VrSystemService SystemService =>
            VrSystemService.Instance;

        protected VrCameraService CameraService =>
            VrCameraService.Instance;

        protected VrTrackerService TrackerService =>
            VrTrackerService.Instance;

        protected VrDeviceService DeviceService =>
            VrDeviceService.Instance;

        public override void awake()
        {
            base.awake();
            createComponentAttributeTreatment();
        }

        void createComponentAttributeTreatment()
        {
            // Every T below is constrained to IVrCreateComponentAttribute, so this check skips all
            // four lookups for behaviours that implement none of the marker interfaces.
            if (this is IVrCreateComponentAttribute)
            {
                createComponentByAttributeInterface<IVrCreateServiceManagerAttribute, VrServiceManager>();
                createComponentByAttributeInterface<IVrCreateEyePositionControllerAttribute, VrEyePositionController>();
                createComponentByAttributeInterface<IVrCreateCameraSelectorAttribute, VrCameraSelector>();
                createComponentByAttributeInterface<IVrCreateHmdTrackerActionSwitchAttribute, VrHmdTrackerActionSwitch>();
            }
        }

        /// <summary>
        /// Returns the new component, or null when a U already exists on this GameObject or this
        /// behaviour does not implement T. In the first case the existing component is not returned
        /// either.
        /// </summary>
        U createComponentByAttributeInterface<T, U>() where T : IVrCreateComponentAttribute where U : Component
        {
            var component = GameObject.getComponent<U>();

            if (component != null)
            {
                return null;
            }

            if (this is T)
            {
                return GameObject.createComponent<U>();
            }

            return null;
        }
    }
}
