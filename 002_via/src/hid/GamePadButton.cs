namespace via.hid;

using via.attribute;

/// <summary>
/// Button bit flags; None is 0 and All sets every bit of the uint.
/// </summary>
[NativeType]
public enum GamePadButton : uint {
    LUp = 1u,
    LDown = 2u,
    LLeft = 4u,
    LRight = 8u,
    RUp = 16u,
    RDown = 32u,
    RLeft = 64u,
    RRight = 128u,
    LTrigTop = 256u,
    LTrigBottom = 512u,
    RTrigTop = 1024u,
    RTrigBottom = 2048u,
    LStickPush = 4096u,
    RStickPush = 8192u,
    CLeft = 16384u,
    CRight = 32768u,
    CCenter = 65536u,
    Decide = 131072u,
    Cancel = 262144u,
    PlatformHome = 524288u,
    None = 0u,
    All = 4294967295u,
    Up = LUp,
    Down = LDown,
    Left = LLeft,
    Right = LRight,
    L1 = LTrigTop,
    L2 = LTrigBottom,
    R1 = RTrigTop,
    R2 = RTrigBottom,
    Select = CLeft,
    Start = CRight,
    CenterPadOrTouchPad = CCenter,
    LAnalogButton = LStickPush,
    RAnalogButton = RStickPush,
    ANY = All,
}
