/*
 * States: Undefined 0, Off 1, ProviderDefault 2, On 3.
 */
namespace via.network.wrangler
{
    [via.attribute.NativeType]
    public enum EventEnabledState : int {
        Undefined = 0,
        Off,
        ProviderDefault,
        On,
    }
}
