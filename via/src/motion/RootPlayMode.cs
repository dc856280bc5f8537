/*
 * Root play modes: None 0, Fixed 1, Continuance 2, Joint 3.
 */
namespace via.motion
{
    [via.attribute.NativeType]
    public enum RootPlayMode : int
    {
        None = 0,
        Fixed,
        Continuance,
        Joint,
    }
}
