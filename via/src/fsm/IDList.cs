/*
 * Marked native type with no members of its own in C#.
 */
namespace via.fsm
{
    [via.attribute.NativeType]
    public class IDList
    {
    }
}
