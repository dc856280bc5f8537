/*
 * Holds the settings for one layer of an actor motion: which target layer it drives, how and how
 * strongly it blends, which bank and motion it plays, at what frame and speed, and how it
 * interpolates over a number of frames. Every property is extern, so the class keeps no managed
 * state of its own. ActorMotion keeps these layers in an indexed native array.
 */
using via.attribute;
using System.Runtime.CompilerServices;

namespace via.motion
{
    [NativeType]
    public class ActorLayer
    {
        /// <summary>動作チャンネル</summary>
        public extern uint /* via::uint */ TargetLayerNo { get; set; }

        /// <summary>動作ブレンドモード</summary>
        public extern BlendMode /* via::Enum<via::motion::BlendMode> */ BlendMode { get; set; }

        /// <summary>動作ブレンド率</summary>
        public extern float /* via::F32 */ BlendRate { get; set; }

        /// <summary>動作DB番号</summary>
        public extern uint /* via::uint */ MotionBankID { get; set; }

        /// <summary>動作ID</summary>
        public extern uint /* via::uint */ MotionID { get; set; }

        /// <summary>フレーム位置</summary>
        public extern float /* via::F32 */ Frame { get; set; }

        /// <summary>再生速度</summary>
        public extern float /* via::F32 */ Speed { get; set; }

        /// <summary>補間モード</summary>
        public extern InterpolationMode /* via::Enum<via::motion::InterpolationMode> */ InterpolationMode { get; set; }

        /// <summary>補間カーブタイプ</summary>
        public extern InterpolationCurve /* via::Enum<via::motion::InterpolationCurve> */ InterpolationCurve { get; set; }

        /// <summary>補間フレーム数</summary>
        public extern float /* via::F32 */ InterpolationFrame { get; set; }
    }
}
