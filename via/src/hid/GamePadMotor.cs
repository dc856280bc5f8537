/*
 * Native-mapped enum of gamepad motors: Motor0 to Motor3 below Max, Null and All selectors, then
 * named motors from 128 upward.
 */
namespace via.hid;

using via.attribute;

[NativeType]
public enum GamePadMotor : int {
    Motor0 = 0,
    Motor1 = 1,
    Motor2 = 2,
    Motor3 = 3,
    Max = 4,
    Null = 5,
    All = 6,
    LowFrequencyMotor = 128,
    HighFrequencyMotor = 129,
    LAnalogTriggerMotor = 130,
    RAnalogTriggerMotor = 131,
    ASYMMETRIC_LEFT_1 = 132,
    ASYMMETRIC_RIGHT_1 = 133,
}
