// automatically generated
#pragma warning disable 1591

using via.attribute;
using System;

namespace via.motion {
    /// <summary>
    /// MotionTracks subclass carrying one settable Int32 named Point.
    /// </summary>
    [NativeType]
    public class MotionSyncPoint: via.motion.MotionTracks {
        public extern Int32 Point { get; set; }
    }
}
