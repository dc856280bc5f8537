/*
 * Base states run from 0 to 4. The aliases reuse them: TRANS_STATE_END and END_TRANSITION equal
 * End, and PLAY equals Update. construct, InterpBehind, InterpFront and Before take the new values
 * 5 to 8.
 */
namespace via.motion
{
    [via.attribute.NativeType]
    public enum TransitionState : int
    {
        None = 0,
        Begin,
        Setuped,
        Update,
        End,
        TRANS_STATE_END = End,
        BEGIN_TRANSITION = Begin,
        END_TRANSITION = End,
        EventTimingOfMotionSetuped = Setuped,
        construct = 5,
        PLAY = Update,
        InterpBehind = 6,
        InterpFront = 7,
        Before = 8,
    }
}
