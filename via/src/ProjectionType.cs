/*
 * Native int enum of two projection kinds; Max equals 2, their count.
 */
using via.attribute;

namespace via {
    [NativeType]
    public enum ProjectionType : int {
        PerspectiveFovRH,
        OrthographicRH,
        Max
    }
}
