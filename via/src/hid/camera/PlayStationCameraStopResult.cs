/*
 * Stop result codes. Stoped aliases OK at 1, and ErrInternal sets the top bit.
 */
namespace via.hid.camera
{
  [via.attribute.NativeType]
  public enum PlayStationCameraStopResult : uint
  {
    OK = 1,
    Stoped = 1,
    ErrInternal = 2147487744, // 0x80001000
  }
}
