/*
 * Formats are grouped by the high half of the value: 0x10000 marks the Base set and 0x20000 the
 * Scale set, and the low bits pick the variant.
 */
namespace via.hid.camera
{
    [via.attribute.NativeType]
    public enum PlayStationCameraFormat
    {
        Unknown = 0,
        NoUse = 1,
        BaseYUV422 = 65536, // 0x00010000
        BaseRAW16 = 65537, // 0x00010001
        BaseRAW8 = 65538, // 0x00010002
        ScaleYUV422 = 131072, // 0x00020000
        ScaleY16 = 131073, // 0x00020001
        ScaleY8 = 131074, // 0x00020002
    }
}
