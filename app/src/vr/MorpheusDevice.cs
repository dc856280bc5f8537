/*
 * Adapts the engine's Morpheus headset to HMDDevice, reading the device again on each access.
 * Connected requires a device that is connecting, Mounted requires a connection too, and Status is
 * Disabled, then Inactive until the device is ready, then Active.
 */
namespace app.vr
{
	public class MorpheusDevice : HMDDevice
	{
        private via.hid.hmd.MorpheusDevice Device => via.hid.hmd.Morpheus.Device;

		public override bool Connected {
            get
            {
                var device = Device;
                return device != null && device.Connecting;
            }
		}

		public override bool Mounted => (Connected && Device.Mounted);
        public override DeviceStatus Status
        {
            get
            {
                if (!Connected)
                {
                    return DeviceStatus.Disabled;
                }
                else if (!Device.Ready)
                {
                    return DeviceStatus.Inactive;
                }
                return DeviceStatus.Active;
            }
        }

        /// <summary>
        /// Left maps to the left stereo eye; any other value returns the right eye's position.
        /// </summary>
        public override via.vec3 getEyePosition(Eye eye)
        {
            if (eye == Eye.Left)
            {
                return this.Device.getEyePosition(via.hid.hmd.MorpheusDevice.StereoEye.Left);
            }

            return this.Device.getEyePosition(via.hid.hmd.MorpheusDevice.StereoEye.Right);
        }
    }
}
