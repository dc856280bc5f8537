/*
 * State machine parameters; None is explicitly 0, and Open through Off take the values 1 to 13.
 */
namespace app;

public enum FsmParam
{
    None = 0,
    Open,
    Close,
    Up,
    Down,
    Start,
    End,
    SelectA,
    SelectB,
    SelectC,
    SelectD,
    SelectE,
    On,
    Off,
}
