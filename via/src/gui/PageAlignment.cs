/*
 * Native-mapped enum of nine page anchors using ControlPoint's horizontal + 4 × vertical values;
 * TOP_RIGHT aliases RightTop (2).
 */
namespace via.gui;

using via;
using via.attribute;

[NativeType]
public enum PageAlignment : int {
    LeftTop = 0,
    LeftCenter = 4,
    LeftBottom = 8,
    CenterTop = 1,
    CenterCenter = 5,
    CenterBottom = 9,
    RightTop = 2,
    RightCenter = 6,
    RightBottom = 10,
    TOP_RIGHT = RightTop,
}
