/*
 * Native-mapped enum of grid input directions, clockwise from Up at zero.
 */
namespace via.gui;

using via;
using via.attribute;

[NativeType]
public enum GridInputDirection : int {
    Up = 0,
    Right = 1,
    Down = 2,
    Left = 3,
}
