/*
 * Native-mapped enum of list input axes: None, UpDown, LeftRight or LBRB.
 */
namespace via.gui;

using via;
using via.attribute;

[NativeType]
public enum InputListType : int {
    None = 0,
    UpDown = 1,
    LeftRight = 2,
    LBRB = 3,
}
