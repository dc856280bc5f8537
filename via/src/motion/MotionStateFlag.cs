/*
 * Each value after None is a distinct power of two (1, 2, 4, 8, 16, 32, 128), so states combine
 * with bitwise OR and are tested with AND.
 */
namespace via.motion
{
    [via.attribute.NativeType]
    public enum MotionStateFlag : int
    {
        None = 0,
        EndFrame = 1,
        NextEndFrame = 2,
        LoopHead = 4,
        LoopTail = 8,
        BlockEnd = 16,
        NextBlockEnd = 32,
        Setup = 128,
    }
}
