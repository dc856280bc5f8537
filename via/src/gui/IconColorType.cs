/*
 * Native-mapped enum of icon coloring: None, AlphaOnly or full RGBA.
 */
namespace via.gui;

using via;
using via.attribute;

[NativeType]
public enum IconColorType : int {
    None = 0,
    AlphaOnly = 1,
    RGBA = 2,
}
