/*
 * Graph draw modes: Normal 0 and Light 1.
 */
namespace via.navigation
{
    [via.attribute.NativeType]
    public enum GraphDrawMode : int
    {
        Normal = 0,
        Light,
    }
}
