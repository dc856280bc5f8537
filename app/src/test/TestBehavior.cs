/*
 * Base for the test behaviors, adding a helper that checks pad buttons on the merged pad device
 * for a press edge, a release edge or a held state.
 */
using via.hid;

namespace app.Test
{
    public abstract class TestBehavior : via.Behavior
    {
        /// <summary>
        /// 入力タイプ
        /// </summary>
        protected enum InputType
        {
            /// <summary>
            /// 押した瞬間
            /// </summary>
            Down,
            /// <summary>
            /// 離した瞬間
            /// </summary>
            Up,
            /// <summary>
            /// 押している間
            /// </summary>
            Continuous,
        }

        /// <summary>
        /// パッドボタン判定
        /// </summary>
        /// <param name="button">パッドボタン</param>
        /// <param name="type">入力タイプ</param>
        /// <returns>trueで判定通過</returns>
        protected bool checkGamePadInput( GamePadButton button, InputType type )
        {
            GamePadDevice device = via.hid.GamePad.MergedDevice;
            GamePadButton checkBit = device.Button;
            if( type == InputType.Down ) checkBit = device.ButtonDown;
            else if( type == InputType.Up ) checkBit = device.ButtonUp;
            // True when any bit of button is set in the chosen state: for button A|B with only B
            // held, Continuous gives true. Any type other than Down or Up reads the held state.
            return ( checkBit & button ) != 0;
        }
    }
}
