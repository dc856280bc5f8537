// automatically generated
#pragma warning disable 1591

using via.attribute;
using System;

namespace via.motion {
    /// <summary>
    /// Abstract clip with a read-only Name and track lists fetched by UInt64 index, counted by
    /// TrackListNum.
    /// </summary>
    [NativeType]
    public abstract class IMotionSequenceClip{
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual via.motion.IMotionSequenceTrackList getTrackList(UInt64 index);
        public extern virtual String Name { get; }
        public extern virtual UInt64 TrackListNum { get; }
    }
}
