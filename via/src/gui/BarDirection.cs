/*
 * Native-mapped enum choosing whether a bar runs horizontally or vertically.
 */
namespace via.gui;

using via;
using via.attribute;

[NativeType]
public enum BarDirection : int {
    Horizontal = 0,
    Vertical = 1,
}
