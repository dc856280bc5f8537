/*
 * Reports gamepad connection as VR device status. The base class throws from both properties, so
 * each subclass must override them; the DualShock 4 subclass checks only the User0 controller and
 * derives Status from Connected.
 */
using System;
using via;
using via.hid;

namespace app.vr
{
    public abstract class GamePadDevice : IVrDevice
    {
        public virtual Boolean Connected
        {
            get
            {
                // A subclass that leaves this unoverridden throws NotImplementedException when the
                // property is read.
                throw new NotImplementedException();
            }
        }

        public virtual DeviceStatus Status
        {
            get
            {
                throw new NotImplementedException();
            }
        }
    }

    public class Dualshock4Device : GamePadDevice
    {
        public override Boolean Connected
        {
            get
            {
                // This checks for null before reading Connecting.
                if (GamePad.getDualshock4Device(UserIndex.User0) == null)
                {
                    return false;
                }
                return GamePad.getDualshock4Device(UserIndex.User0).Connecting;
            }
        }

        public override DeviceStatus Status
        {
            get
            {
                // Any state other than connected is reported as Disabled.
                if (Connected)
                {
                    // Status reads Connected, so both properties reflect the same User0
                    // controller.
                    return DeviceStatus.Active;
                }
                return DeviceStatus.Disabled;
            }
        }
    }
}
