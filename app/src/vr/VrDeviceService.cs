/*
 * Auto-created singleton service that exposes one head-mounted display device and one gamepad
 * device, both built with the instance; it always reports itself enabled.
 */
using via.attribute;

namespace app.vr
{
    /// 
    /// <summary> デバイスサービス </summary>
    /// 
    public sealed class VrDeviceService : VrServiceBase<VrDeviceService>, IVrSingletonServiceAutoCreationAttribute
    {
        private HMDDevice _HMD = new MorpheusDevice();
        private GamePadDevice _GamePad = new Dualshock4Device();

        public HMDDevice HMD { get { return _HMD; } }
        public GamePadDevice GamePad { get { return _GamePad; } }
        public override bool Enabled { get { return true; } }
    }
}
