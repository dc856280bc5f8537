/*
 * Native-mapped enum indexing a rectangle's four corners, left column first, with Max four.
 */
namespace via.gui;

using via;
using via.attribute;

[NativeType]
public enum RectVertex : int {
    LeftTop = 0,
    LeftBottom = 1,
    RightTop = 2,
    RightBottom = 3,
    Max = 4,
}
