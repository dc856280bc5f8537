// automatically generated
#pragma warning disable 1591

using via.attribute;

namespace via.motion {
    /// <summary>
    /// Tracks subclass that CppSampleTracks derives from.
    /// </summary>
    [NativeType]
    public class DevSampleTracks: via.motion.Tracks {
    }
}
