// automatically generated
#pragma warning disable 1591

using via.attribute;
using System;

namespace via.motion {
    /// <summary>
    /// Abstract sequence whose clips are reached by a UInt64 index, with ClipNum as the clip count.
    /// </summary>
    [NativeType]
    public abstract class IMotionSequence{
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual via.motion.IMotionSequenceClip getClip(UInt64 index);
        public extern virtual UInt64 ClipNum { get; }
    }
}
