/*
 * Two tracked device kinds, implicitly numbered 0 for HMD and 1 for Dualshock4.
 */
namespace via.hid
{
    [via.attribute.NativeType]
    public enum VrTrackerDeviceType
    {
        HMD,
        Dualshock4,
    }
}
