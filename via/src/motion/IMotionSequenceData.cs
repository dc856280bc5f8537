/*
 * Read-only sequence contract exposing a name, flag and category words, and the track count.
 */
namespace via.motion
{
    [via.attribute.NativeType]
    public interface IMotionSequenceData
    {
        string Name { get; }

        uint UseFlags { get; }

        uint Category { get; }

        uint getTracksDataCount();
    }
}
