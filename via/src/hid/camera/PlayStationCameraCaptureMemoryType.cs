/*
 * Two capture memory type names, numbered 1 and 2.
 */
namespace via.hid.camera
{
    [via.attribute.NativeType]
    public enum PlayStationCameraCaptureMemoryType
    {
        Onion = 1,
        Garlic = 2,
    }
}
