/*
 * Configuration types 1 to 4, plus Unknown at zero and Extention at 16.
 */
namespace via.hid.camera
{
    [via.attribute.NativeType]
    public enum PlayStationCameraConfigType
    {
        Unknown = 0,
        Type1 = 1,
        Type2 = 2,
        Type3 = 3,
        Type4 = 4,
        Extention = 16, // 0x00000010
    }
}
