/*
 * Native int enum of ten slot indices, 0 to 9, with Max equal to 10.
 */
using via.attribute;

namespace via {
    [NativeType]
    public enum ScreenShotOverlayImageIndex : int {
        Index0,
        Index1,
        Index2,
        Index3,
        Index4,
        Index5,
        Index6,
        Index7,
        Index8,
        Index9,
        Max
    }
}
