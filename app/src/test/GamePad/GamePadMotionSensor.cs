/*
 * Reads the pad's orientation quaternion, acceleration and angular velocity on every update
 * through the GamePadBehavior hook and formats each as one line of text. The three lines go to
 * screen drawing or to the debug log, as _OutputType selects; the formatting runs each frame
 * whichever output is chosen.
 */
using via;
using via.attribute;
using via.hid;

namespace app.Test.GamePad
{
    /// <summary>
    /// モーションセンサーテスト
    /// </summary>
    public class GamePadMotionSensor : GamePadBehavior
    {
        /// <summary>
        /// 出力タイプ
        /// </summary>
        private enum OutputType
        {
            ScreenDraw,
            LogTrace,
        }
        /// <summary>
        /// Left unset, the field holds enum value 0, which is ScreenDraw.
        /// </summary>
        [Description( "出力タイプ" )]
        [DataMember]
        private OutputType _OutputType;

        /// <summary>
        /// テスト
        /// </summary>
        protected override void test()
        {
            Quaternion orientation = Device.Orientation;
            vec3     acceleration = Device.Acceleration;
            vec3     angularVelocity = Device.AngularVelocity;

            // Orientation prints four components in x, y, z, w order; the two vectors print three
            // each.
            string orientationMes = string.Format( "Orientation    : ( {0}, {1}, {2}, {3} )", orientation.x, orientation.y, orientation.z, orientation.w );
            string acceleraitonMes = string.Format( "Acceleration   : ( {0}, {1}, {2} )", acceleration.x, acceleration.y, acceleration.z );
            string angularVelocityMes = string.Format( "AngularVelocity: ( {0}, {1}, {2} )", angularVelocity.x, angularVelocity.y, angularVelocity.z );

            // Values outside the two named members fall to default and produce no output.
            switch( _OutputType )
            {
                default: break;
                case OutputType.ScreenDraw:
                    screenDraw( orientationMes, acceleraitonMes, angularVelocityMes );
                    break;
                case OutputType.LogTrace:
                    logTrace( orientationMes, acceleraitonMes, angularVelocityMes );
                    break;
            }
        }

        /// <summary>
        /// 画面描画
        /// </summary>
        /// <param name="a">回転角度メッセージ</param>
        /// <param name="b">加速メッセージ</param>
        /// <param name="c">角速度メッセージ</param>
        private void screenDraw( string a, string b, string c )
        {
        }

        /// <summary>
        /// ログ出力
        /// </summary>
        /// <param name="a">回転角度メッセージ</param>
        /// <param name="b">加速メッセージ</param>
        /// <param name="c">角速度メッセージ</param>
        private void logTrace( string a, string b, string c )
        {
            // Writes one log line per value: orientation first, then acceleration, then angular
            // velocity.
            debug.infoLine( a );
            debug.infoLine( b );
            debug.infoLine( c );
        }
    }
}
