/*
 * Handle kinds: None 0, IndexedTriangle 1, LinkPrimArrow 2.
 */
namespace via.navigation
{
    [via.attribute.NativeType]
    public enum PrimitiveHandleType : int
    {
        None = 0,
        IndexedTriangle,
        LinkPrimArrow,
    }
}
