/*
 * Lets two configurable motor controllers toggle pad vibration: each update, both check their own
 * switch button and, on a press, flip between running their motor at the set power and stopping
 * it.
 */
using via.attribute;
using via.hid;

namespace app.Test.GamePad
{
    public class GamePadVibrationController : GamePadBehavior
    {
        [DataMember]
        [Description( "低周波モーターコントローラ" )]
        private MotorController _LowMotorController = new MotorController();

        [DataMember]
        [Description( "高周波モーターコントローラ" )]
        private MotorController _HighMotorController = new MotorController();

        /// <summary>
        /// テスト
        /// </summary>
        protected override void test()
        {
            _LowMotorController.update( Device );
            _HighMotorController.update( Device );
        }

        private class MotorController
        {
            [Description( "モーターの種類" )]
            [DataMember]
            public GamePadMotor Motor;

            [Description( "モーターの強さ" )]
            [Slider( 0d, 1d )]
            public float Power;

            [Description( "モーターの切り替えボタン" )]
            [DataMember]
            public GamePadButton Switch;

            [Hide]
            public bool Active;

            public void update( GamePadDevice device )
            {
                // A Switch of 0 means no button is assigned, and the controller never reacts.
                if( Switch == 0 ) return;

                // Bitmask test on the buttons pressed this frame; a Switch that holds two button
                // bits toggles when either of them goes down.
                bool IsDown = ( ( uint )device.ButtonDown & ( uint )Switch ) != 0;

                if( IsDown )
                {
                    Active = !Active;

                    // Power is applied only at the moment of switching on, so a slider change made
                    // while active takes effect at the next switch-on.
                    if( Active ) applyPower( device );
                    else stopMotor( device );
                }
            }

            public void applyPower( GamePadDevice device )
            {
                device.setMotorPower( Motor, Power );
            }

            public void stopMotor( GamePadDevice device )
            {
                device.setMotorPower( Motor, 0.0f );
            }
        }
    }
}
