/*
 * TypeA 0 and TypeB 1 are implicit. Active, CurrentMotion and CurrentTime are pinned at 2, 3 and
 * 4.
 */
namespace via.motion
{
    [via.attribute.NativeType]
    public enum SequenceGetMode : int
    {
        TypeA = 0,
        TypeB,
        Active = 2,
        CurrentMotion = 3,
        CurrentTime = 4,
    }
}
