/*
 * ContentArg subtype that adds no members of its own.
 */
namespace via.fsm
{
    [via.attribute.NativeType]
    public class SelectorArg : ContentArg
    {
    }
}
