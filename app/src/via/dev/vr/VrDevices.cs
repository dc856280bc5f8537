/*
 * Device wrappers behind IVrDevice. HMDDevice derives its state from via.hid.hmd.Morpheus.Device
 * on every read. InvalidDevice, the base of GamePadDevice, throws NotImplementedException from
 * each of its properties.
 */
using System;
using via.hid;

namespace via.dev.vr
{
    public abstract class InvalidDevice :
        IVrDevice
    {
        public bool Connected
        {
            get
            {
                throw new NotImplementedException();
            }
        }

        public bool Mounted
        {
            get
            {
                throw new NotImplementedException();
            }
        }

        public DeviceStatus Status
        {
            get
            {
                throw new NotImplementedException();
            }
        }
    }

    public class HMDDevice :
        IVrDevice
    {
        public via.hid.hmd.MorpheusDevice Device
        {
            get
            {
                return via.hid.hmd.Morpheus.Device;
            }
        }

        public bool Connected
        {
            get
            {
                var device = Device;
                return device != null && device.Connecting;
            }
        }

        public bool Mounted
        {
            get
            {
                var device = Device;
                // Connected is checked first, so device is dereferenced only when it is non-null.
                return Connected && device.Mounted;
            }
        }

        /// <summary>
        /// Yields Disabled when not connected, Inactive when connected but not Ready, and Active
        /// otherwise. Mounted is not consulted.
        /// </summary>
        public DeviceStatus Status
        {
            get
            {
                if (!Connected)
                {
                    return DeviceStatus.Disabled;
                }

                if (!Device.Ready)
                {
                    return DeviceStatus.Inactive;
                }

                return DeviceStatus.Active;
            }
        }
    }

    public class GamePadDevice :
        InvalidDevice
    {
    }
}
