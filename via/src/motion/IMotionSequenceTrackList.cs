// automatically generated
#pragma warning disable 1591

using via.attribute;
using System;

namespace via.motion {
    /// <summary>
    /// Abstract track list that exposes only one value, typed as System.Object.
    /// </summary>
    [NativeType]
    public abstract class IMotionSequenceTrackList{
        public extern virtual System.Object Object { get; }
    }
}
