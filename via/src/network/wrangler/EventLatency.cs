/*
 * ProviderDefault is 3 here but 2 in EventEnabledState, so the two do not convert by value.
 */
namespace via.network.wrangler
{
    [via.attribute.NativeType]
    public enum EventLatency : int {
        Undefined = 0,
        Normal,
        RealTime,
        ProviderDefault,
    }
}
