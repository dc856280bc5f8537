/*
 * Four end conditions: None at 0, then the motion end and exit frames.
 */
namespace via.motion
{
    [via.attribute.NativeType]
    public enum EndType
    {
        None,
        EndOfMotion,
        ExitFrame,
        ExitFrameFromEnd,
    }
}
