/*
 * Native-mapped enum of hit-area shapes: triangle, rectangle, hexagon or octagon.
 */
namespace via.gui;

using via;
using via.attribute;

[NativeType]
public enum HitAreaShape : int {
    Triangle = 0,
    Rect = 1,
    Hexagon = 2,
    Octagon = 3,
}
