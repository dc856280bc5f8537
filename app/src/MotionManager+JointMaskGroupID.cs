/*
 * Holds joint mask group ID constants for MotionManager as three unsigned values, nested in a
 * static class inside the partial MotionManager.
 */
using via;
using System.Runtime.CompilerServices;


/**
 * Motion(Tree)の制御を行うComponent
 * Super Inplementation時代のMotionLayer・MotionLayerの後継の様なもの
 * 基本Componentにしたので、Behaviorの場合は注意
**/
namespace app {
    public partial class MotionManager
    {
        public static class JointMaskGroupID
        {
            public const uint root          = 50;
            public const uint Null_Offset   = 51;
            public const uint Null_OffsetOnly = 52;
        }
    }
}
