/*
 * Table contract that exposes only how many sequences it holds.
 */
namespace via.motion
{
    [via.attribute.NativeType]
    public interface IMotionSequenceDataTbl
    {
        uint SequenceCount { get; }
    }
}
