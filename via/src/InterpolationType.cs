/*
 * Numbers interpolation kinds consecutively rather than as bits, so a value holds one kind;
 * Stepped is Discrete under another name.
 */
namespace via {
    /// <summary>
    /// Interpolation type.
    /// </summary>
    [via.attribute.NativeType()]
    public enum InterpolationType {
        Unknown = 0,
        Discrete = 1,
        Linear = 2,
        Event = 3,
        Slerp = 4,
        Hermite = 5,
        AutoHermite = 6,
        Bezier = 7,
        AutoBezier = 8,
        OffsetFrame = 9,
        OffsetSec = 10,
        PassEvent = 11,
        Bezier3D = 12,
        Stepped = Discrete,
    }
}
