/*
 * Start result codes. Started aliases OK at 1, and error values set the top bit.
 */
namespace via.hid.camera
{
  [via.attribute.NativeType]
  public enum PlayStationCameraStartResult : uint
  {
    OK = 1,
    Started = 1,
    ErrorConfigType = 2147483649, // 0x80000001
    ErrorInternal = 2147487744, // 0x80001000
  }
}
