/*
 * Filter targets: Default 0 and Groups 1.
 */
namespace via.navigation
{
    [via.attribute.NativeType]
    public enum FilterTarget : int
    {
        Default = 0,
        Groups,
    }
}
