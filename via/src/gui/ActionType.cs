/*
 * Declares the gui action-type enum, whose only member is Unknown = 0.
 */
namespace via.gui
{
    [via.attribute.NativeType]
    public enum ActionType
    {
        Unknown = 0
    }
}
