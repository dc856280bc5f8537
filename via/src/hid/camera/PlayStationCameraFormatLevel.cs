/*
 * Levels are single bits. All is 15, the OR of all four, and LevelMax is 4, sharing its value with
 * Level2.
 */
namespace via.hid.camera
{
    [via.attribute.NativeType]
    public enum PlayStationCameraFormatLevel
    {
        Level0 = 1,
        Level1 = 2,
        Level2 = 4,
        Level3 = 8,
        All = 15, // 0x0000000F
        LevelMax = 4,
    }
}
