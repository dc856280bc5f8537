/*
 * Native-mapped enum of circle coloring modes, Fill or InOut, with fixed integer values.
 */
namespace via.gui;

using via;
using via.attribute;

[NativeType]
public enum CircleColorType : int {
    Fill = 0,
    InOut = 1,
}
