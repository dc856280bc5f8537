/*
 * Four exit kinds that follow EndType's order and its values 0 to 3.
 */
namespace via.motion
{
    [via.attribute.NativeType]
    public enum ExitType
    {
        None,
        End,
        Frame,
        FrameFromEnd,
    }
}
