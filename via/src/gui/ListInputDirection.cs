/*
 * Native-mapped enum of list steps; Up aliases Prev (0) and Down aliases Next (1).
 */
namespace via.gui;

using via;
using via.attribute;

[NativeType]
public enum ListInputDirection : int {
    Prev = 0,
    Next = 1,
    Down = Next,
    Up = Prev,
}
