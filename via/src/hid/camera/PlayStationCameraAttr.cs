/*
 * Camera setting choices stored as uint. Several names share 0 and 1, and Ignore is the all-ones
 * uint value.
 */
namespace via.hid.camera
{
  [via.attribute.NativeType]
  public enum PlayStationCameraAttr : uint
  {
    Ignore = 4294967295, // 0xFFFFFFFF
    AecAgcEnable = 0,
    AecAgcDisable = 1,
    ExposureGainMode0 = 0,
    ExposureGainMode1 = 1,
    WhiteBalanceAuto = 0,
    WhiteBalanceManual = 1,
    GammaControlOn = 0,
    GammaControlOff = 1,
  }
}
