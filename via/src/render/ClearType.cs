/*
 * Clear kinds: RTV 0, UAVUint 1, UAVFloat 2, DSV 3.
 */
namespace via.render
{
    [via.attribute.NativeType]
    public enum ClearType : int
    {
        RTV = 0,
        UAVUint,
        UAVFloat,
        DSV,
    }
}
