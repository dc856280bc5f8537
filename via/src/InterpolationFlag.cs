/*
 * Gives each interpolation kind its own bit so kinds can be combined; None aliases Unknown as
 * zero, with no bit set.
 */
namespace via {
    [via.attribute.NativeType()]
    public enum InterpolationFlag {
        Unknown = 0,
        Discrete = 1,
        Linear = 2,
        Event = 4,
        Slerp = 8,
        Hermite = 16,
        AutoHermite = 32,
        Bezier = 64,
        AutoBezier = 128,
        OffsetFrame = 256,
        OffsetSec = 512,
        PassEvent = 1024,
        Bezier3D = 2048,
        None = Unknown,
        TargetValue = 4096,
    }
}
