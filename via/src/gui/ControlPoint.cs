/*
 * Native-mapped enum of nine anchor points packed as horizontal + 4 × vertical, e.g. RightCenter 6
 * = 2 + 4 × 1.
 */
namespace via.gui;

using via;
using via.attribute;

[NativeType]
public enum ControlPoint : int {
    LeftTop = 0,
    LeftCenter = 4,
    LeftBottom = 8,
    CenterTop = 1,
    CenterCenter = 5,
    CenterBottom = 9,
    RightTop = 2,
    RightCenter = 6,
    RightBottom = 10,
}
