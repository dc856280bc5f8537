// automatically generated
#pragma warning disable 1591

using via.attribute;
using System;

namespace via.motion {
    /// <summary>
    /// Filled by MotionNodeCtrl.getMotionInfo. The child getters take indexes below
    /// ChildMotionCount.
    /// </summary>
    [NativeType]
    public class MotionInfo{
        /// <summary>
        /// Child counterpart of BankID, read with the same idx as getChildMotionID.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern UInt32 getChildMotionBankID(UInt32 idx);
        /// <summary>
        /// Child counterpart of MotionID.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern UInt32 getChildMotionID(UInt32 idx);
        /// <summary>
        /// Every property is get-only and extern, so each access reads the native object again.
        /// </summary>
        public extern UInt32 BankID { get; }
        public extern UInt32 MotionID { get; }
        /// <summary>
        /// Float frame value; TrimStartFrame is also a float.
        /// </summary>
        public extern Single MotionEndFrame { get; }
        public extern UInt32 TagHash { get; }
        public extern via.motion.MotionType MotionType { get; }
        public extern String MotionName { get; }
        public extern Single TrimStartFrame { get; }
        /// <summary>
        /// Upper bound for the idx of the child getters.
        /// </summary>
        public extern UInt32 ChildMotionCount { get; }
        public extern Boolean LocalTree { get; }
        public extern via.motion.WrapMode WrapMode { get; }
    }
}
