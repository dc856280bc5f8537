// automatically generated
#pragma warning disable 1591

using via.attribute;
using System;

namespace via.motion {
    /// <summary>
    /// Bank of motions that can refer to another MotionBank through ExternMotionBank. Whether a
    /// bank has an extern bank is offered twice, as hasExternBank() and as the HasExternBank
    /// property. Name and NameHash are read-only.
    /// </summary>
    [NativeType]
    public class MotionBank{
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [Obsolete("new HasExternBank")]
        public extern Boolean hasExternBank();
        public extern via.motion.MotionBank ExternMotionBank { get; set; }
        public extern UInt32 BankID { get; set; }
        public extern UInt32 BankType { get; set; }
        public extern UInt32 BankTypeMaskBit { get; set; }
        public extern Boolean HasExternBank { get; }
        public extern String Name { get; }
        public extern UInt32 NameHash { get; }
    }
}
