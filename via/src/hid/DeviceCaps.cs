/*
 * Native-mapped capability flags; each nonzero value is a distinct power of two, so values combine
 * with bitwise OR.
 */
namespace via.hid;

using via.attribute;

[NativeType]
public enum DeviceCaps : int {
    None = 0,
    ForceFeedback = 1,
    TouchInterface = 2,
    GamePadButtonCLeft = 4,
    GamePadButtonCCenter = 8,
    GamePadButtonCRight = 16,
    MotionSensor = 32,
}
