/*
 * Timing choices: Now 0, End 1, SyncPoint 2.
 */
namespace via.motion
{
    [via.attribute.NativeType]
    public enum TimingType : int
    {
        Now = 0,
        End,
        SyncPoint,
    }
}
