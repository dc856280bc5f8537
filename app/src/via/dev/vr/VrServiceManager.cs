/*
 * Singleton behaviour that drives the VR services. Each update it updates the system, camera,
 * tracker, device and debugger services in that order. When its singleton instance is released, it
 * resets them in the same order.
 */
using System;
using via.attribute;

namespace via.dev.vr
{
    /// <summary>
    /// サービスのライフタイムを管理する、サービスマネージャです
    /// </summary>
    [UpdateOrder(-128)]
    [Browsable(false)]
    public sealed class VrServiceManager :
        VrSingletonBehavior<VrServiceManager>
    {
        public override void update()
        {
            base.update();

            updateServices();
        }

        protected override void onReleaseInstance()
        {
            base.onReleaseInstance();

            resetServices();
        }

        void updateServices()
        {
            // The system service runs before the tracker service, so a stereo-rendering change is
            // raised before any tracker status change in the same frame.
            VrSystemService.Instance.update();
            VrCameraService.Instance.update();
            VrTrackerService.Instance.update();
            VrDeviceService.Instance.update();
            VrDebuggerService.Instance.update();
        }

        void resetServices()
        {
            // Logs the type name of the failing service and rethrows, so a failure skips the
            // resets of the services listed after it.
            Action<IVrService> resetService = (service) =>
            {
                try
                {
                    service.reset();
                }
                catch (Exception e)
                {
                    errorLine("サービスのリセットに失敗しました - {0}", service.GetType().Name);
                    throw e;
                }
            };

            resetService(VrSystemService.Instance);
            resetService(VrCameraService.Instance);
            resetService(VrTrackerService.Instance);
            resetService(VrDeviceService.Instance);
            resetService(VrDebuggerService.Instance);
        }
    }
}
