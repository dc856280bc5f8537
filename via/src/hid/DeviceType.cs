/*
 * Native-mapped enum of concrete device models, from generic and special gamepads to named
 * controllers, keyboard, mouse and cameras.
 */
namespace via.hid;

using via.attribute;

[NativeType]
public enum DeviceType : int {
    Unknown = 0,
    Null = 1,
    GeneralGamePad = 2,
    SpecialGamePad = 3,
    Dualshock4 = 4,
    XboxOneWirelessController = 5,
    Keyboard = 6,
    Mouse = 7,
    PlayStationCamera = 8,
    Kinect = 9,
    Morpheus = 10,
}
