/*
 * Native int enum of nine origins numbered 1 to 9, left column first, each column top to bottom;
 * no member is 0.
 */
using via.attribute;

namespace via {
    [NativeType]
    public enum ScreenShotOverlayImageOrigin : int {
        LeftTop = 1,
        LeftCenter = 2,
        LeftBottom = 3,
        CenterTop = 4,
        CenterCenter = 5,
        CenterBottom = 6,
        RightTop = 7,
        RightCenter = 8,
        RightBottom = 9
    }
}
