/*
 * Three constraint update points numbered 0 to 2, ending with Last.
 */
namespace via.motion
{
    [via.attribute.NativeType]
    public enum ConstraintsUpdate
    {
        PrevLateUpdate,
        AfterLateUpdate,
        Last,
    }
}
