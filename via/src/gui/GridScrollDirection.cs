/*
 * Native-mapped enum of grid scroll directions; with None at zero, each is GridInputDirection's
 * value plus one.
 */
namespace via.gui;

using via;
using via.attribute;

[NativeType]
public enum GridScrollDirection : int {
    None = 0,
    Up = 1,
    Right = 2,
    Down = 3,
    Left = 4,
}
