/*
 * Configuration result codes. OK is 1, and each error value sets the top bit.
 */
namespace via.hid.camera
{
  [via.attribute.NativeType]
  public enum PlayStationCameraSetConfigResult : uint
  {
    OK = 1,
    ErrorStarted = 2147483649, // 0x80000001
    ErrorInvalidType = 2147483650, // 0x80000002
    ErrorInternal = 2147487744, // 0x80001000
  }
}
