/*
 * Four wait-frame modes: off and on, each with mode 0 and mode 1.
 */
namespace via.hid.camera
{
    [via.attribute.NativeType]
    public enum PlayStationCameraCaptureWaitFrameType
    {
        OffMode0 = 1,
        OffMode1 = 2,
        OnMode0 = 3,
        OnMode1 = 4,
    }
}
