// automatically generated
#pragma warning disable 1591

using via.attribute;
using System;

namespace via.motion {
    /// <summary>
    /// Typed reader over one array of values, with every member implemented by the runtime. There
    /// are six getters that take an element index at, and they differ only in C# return type:
    /// Single, Double, Int32, Int64, UInt32 and UInt64. Count, Valid and TypeKind describe the
    /// array as a whole. Clear takes no arguments. MotionNodeCtrl.getAppendDataArrayByID and
    /// getAppendDataArrayByIndex take an instance of this type as their last argument.
    /// </summary>
    [NativeType]
    public class AppendDataArrayInfo{
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void Clear();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern Single getF32(UInt32 at);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern Double getF64(UInt32 at);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern Int32 getS32(UInt32 at);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern Int64 getS64(UInt32 at);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern UInt32 getU32(UInt32 at);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern UInt64 getU64(UInt32 at);
        public extern Boolean Valid { get; }
        public extern UInt32 Count { get; }
        public extern reflection.TypeKind TypeKind { get; }
    }
}
