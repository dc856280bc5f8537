/*
 * Defines a state-machine action that plays a motion. Its settings are the bank and motion IDs,
 * speed, wrap mode, mirroring, stop-at-end and frame control, and all of them are stored on the
 * native side through extern members. There is no managed logic, so each read and write goes
 * straight to the runtime.
 */
using via.attribute;
using System.Runtime.CompilerServices;

namespace via.motion
{
    [NativeType]
    public class ActionPlayMotion : via.fsm.Action
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern FrameControl getFrameControl();

        /// <summary>
        /// The enum crosses to the native side as its int value, so the numbers assigned below are
        /// exactly what the runtime receives.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setFrameControl(FrameControl /* via::Enum<via::motion::ActionPlayMotion::FrameControl> */ ctrl);

        /// <summary>動作バンクID</summary>
        public extern uint /* via::uint */ BankID { get; set; }

        /// <summary>動作ID</summary>
        public extern uint /* via::uint */ MotionID { get; set; }

        /// <summary>速さ</summary>
        public extern float /* via::F32 */ Speed { get; set; }

        /// <summary>ループタイプ</summary>
        public extern WrapMode /* via::Enum<via::motion::WrapMode> */ WrapMode { get; set; }

        /// <summary>左右反転するかどうか</summary>
        public extern bool /* via::bit */ Mirror { get; set; }

        /// <summary>動作終了で再生終了するかどうか</summary>
        public extern bool /* via::bit */ StopAtEnd { get; set; }


        /// <summary>フレーム制御</summary>
        [NativeType]
        public enum FrameControl : int
        {
            Normal = 0,

            SyncBaseLayer = 1,

            PauseStartFrame = 2,

            PauseEndFrame = 3,
        }
    }
}
