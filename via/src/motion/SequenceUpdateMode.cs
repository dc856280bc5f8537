/*
 * Sequence update modes: Always 0, PlayOnly 1, Disable 2.
 */
namespace via.motion
{
    [via.attribute.NativeType]
    public enum SequenceUpdateMode : int
    {
        Always = 0,
        PlayOnly,
        Disable,
    }
}
