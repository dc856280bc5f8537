/*
 * Left and right channels. Max equals 2, which is the channel count.
 */
namespace via.hid.camera
{
    [via.attribute.NativeType]
    public enum PlayStationCameraChannel
    {
        Left,
        Right,
        Max,
    }
}
