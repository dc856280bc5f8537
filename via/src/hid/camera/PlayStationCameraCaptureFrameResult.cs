/*
 * Capture outcome codes. OK is 1, and every error value has the top bit set.
 */
namespace via.hid.camera
{
  [via.attribute.NativeType]
  public enum PlayStationCameraCaptureFrameResult : uint
  {
    OK = 1,
    ErrorStoped = 2147483649, // 0x80000001
    ErrorDeviceDisconnected = 2147483650, // 0x80000002
    ErrorInternal = 2147487744, // 0x80001000
  }
}
