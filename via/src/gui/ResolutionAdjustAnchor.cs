/*
 * Native-mapped enum of nine anchors numbered column by column as 3 × horizontal + vertical, e.g.
 * CenterTop 3, unlike ControlPoint's packing.
 */
namespace via.gui;

using via;
using via.attribute;

[NativeType]
public enum ResolutionAdjustAnchor : int {
    LeftTop = 0,
    LeftCenter = 1,
    LeftBottom = 2,
    CenterTop = 3,
    CenterCenter = 4,
    CenterBottom = 5,
    RightTop = 6,
    RightCenter = 7,
    RightBottom = 8,
    Max = 9,
}
