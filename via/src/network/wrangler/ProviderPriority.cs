/*
 * Priorities: Undefined 0, Normal 1, Critical 2.
 */
namespace via.network.wrangler
{
    [via.attribute.NativeType]
    public enum ProviderPriority : int {
        Undefined = 0,
        Normal,
        Critical,
    }
}
