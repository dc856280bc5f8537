using via.hid;

namespace app
{
    /// <summary>
    /// 全デバイスをまとめた入力
    /// Reads the engine's merged gamepad device (every connected pad as one) through Pad, and the merged keyboard.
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

        public static via.vec2 getAxisRaw_L()
        {
            return Pad.getAxisRaw_L(GamePad.MergedDevice);
        }

        public static bool getButton(GamePadButton button)
        {
            return Pad.getButton(GamePad.MergedDevice, button);
        }

        public static bool getButtonUp(GamePadButton button)
        {
            return Pad.getButtonUp(GamePad.MergedDevice, button);
        }

        public static bool getAnyButtonDown()
        {
            return Pad.getAnyButtonDown(GamePad.MergedDevice);
        }

        /// <summary>
        /// True on the frame the key goes down on the merged keyboard (every keyboard as one).
        /// </summary>
        public static bool getKeyDown(KeyboardKey key)
        {
            return Keyboard.MergedDevice.isTrigger(key);
        }
    }
}
