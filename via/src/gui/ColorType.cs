/*
 * Native-mapped enum of coloring modes: Fill, Vertical, Horizontal or EachVertex.
 */
namespace via.gui;

using via;
using via.attribute;

[NativeType]
public enum ColorType : int {
    Fill = 0,
    Vertical = 1,
    Horizontal = 2,
    EachVertex = 3,
}
