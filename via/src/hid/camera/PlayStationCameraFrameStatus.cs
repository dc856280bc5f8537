/*
 * Frame status codes: Active is zero, followed by five other states numbered 1 to 5.
 */
namespace via.hid.camera
{
    [via.attribute.NativeType]
    public enum PlayStationCameraFrameStatus
    {
        Active = 0,
        NotActive = 1,
        AlreadyRead = 2,
        NotStable = 3,
        InvalidFrame = 4,
        InvalidMetaData = 5,
    }
}
