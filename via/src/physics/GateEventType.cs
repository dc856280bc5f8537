/*
 * Gate events: None 0, Enter 1, Leave 2.
 */
namespace via.physics
{
    [via.attribute.NativeType]
    public enum GateEventType : int {
        None = 0,
        Enter,
        Leave,
    }
}
