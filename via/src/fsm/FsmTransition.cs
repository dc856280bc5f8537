/*
 * Declares restart and transition-attribute values. RestartType counts 0 to 3 implicitly, then
 * fixes Default through Layer at 4 to 9.
 */
namespace via.fsm
{
    [via.attribute.NativeType]
    public enum RestartType
    {
        ExecuteOn = 0,
        ExecuteOff,
        UseResource,
        Ignore,
        Default = 4,
        Node = 5,
        Auto = 6,
        Restart = 7,
        Reset = 8,
        Layer = 9,
    }

    [via.attribute.NativeType]
    public enum TransitionAttribute
    {
        None = 0,
        Warp,
        TransitionAttributeBitNum = 32
    }
}
