/*
 * Native-mapped enum of horizontal anchor indices, the low part of ControlPoint values.
 */
namespace via.gui;

using via;
using via.attribute;

[NativeType]
public enum ControlPointH : int {
    Left = 0,
    Center = 1,
    Right = 2,
}
