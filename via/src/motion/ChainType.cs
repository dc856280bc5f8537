/*
 * Two chain kinds: Chain at 0 and Shooter at 1.
 */
namespace via.motion
{
    [via.attribute.NativeType]
    public enum ChainType
    {
        Chain,
        Shooter,
    }
}
