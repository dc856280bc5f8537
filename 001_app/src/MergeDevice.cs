using via.hid;

namespace app
{
    /// <summary>
    /// 全デバイスをまとめた入力
    /// Reads the engine's merged gamepad device (every connected pad as one) through Pad.
    /// </summary>
    public static class MergeDevice
    {
        public static via.vec2 getAxisRaw_R()
        {
            return Pad.getAxisRaw_R(GamePad.MergedDevice);
        }

        public static bool getButtonDown(GamePadButton button)
        {
            return Pad.getButtonDown(GamePad.MergedDevice, button);
        }
    }
}
