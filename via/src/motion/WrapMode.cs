/*
 * Wrap modes 0 to 4 are implicit. Repeat is pinned at 5 and StopAtLast at 6, which are the same as
 * the next implicit values.
 */
namespace via.motion
{
    [via.attribute.NativeType]
    public enum WrapMode : int
    {
        Default = 0,
        Once,
        Loop,
        TurnBack,
        LoopTurnBack,
        Repeat = 5,
        StopAtLast = 6,
    }
}
