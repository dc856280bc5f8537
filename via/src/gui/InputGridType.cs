/*
 * Native-mapped enum of grid input sources: None, LeftStick, RightStick or Dpad.
 */
namespace via.gui;

using via;
using via.attribute;

[NativeType]
public enum InputGridType : int {
    None = 0,
    LeftStick = 1,
    RightStick = 2,
    Dpad = 3,
}
