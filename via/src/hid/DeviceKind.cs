/*
 * Native-mapped enum of broad device categories: gamepad, keyboard, mouse, camera or HMD.
 */
namespace via.hid;

using via.attribute;

[NativeType]
public enum DeviceKind : int {
    Unknown = 0,
    GamePad = 1,
    Keyboard = 2,
    Mouse = 3,
    Camera = 4,
    HMD = 5,
}
