/*
 * Sequence phases: Init 0, First 1, Second 2, Normal 3.
 */
namespace via.motion
{
    [via.attribute.NativeType]
    public enum SequencePhase : int
    {
        Init = 0,
        First,
        Second,
        Normal,
    }
}
