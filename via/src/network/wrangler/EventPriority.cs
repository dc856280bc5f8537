/*
 * Priorities: Undefined 0, Normal 1, Critical 2, ProviderDefault 3.
 */
namespace via.network.wrangler
{
    [via.attribute.NativeType]
    public enum EventPriority : int {
        Undefined = 0,
        Normal,
        Critical,
        ProviderDefault,
    }
}
