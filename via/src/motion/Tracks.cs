// automatically generated
#pragma warning disable 1591

using via.attribute;

namespace via.motion {
    /// <summary>
    /// Base type for DevSampleTracks and MotionTracks.
    /// </summary>
    [NativeType]
    public class Tracks{
    }
}
