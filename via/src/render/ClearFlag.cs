/*
 * Depth 1 and Stencil 2 are separate bits, so OR gives 3 for both.
 */
namespace via.render
{
    [via.attribute.NativeType]
    public enum ClearFlag : int
    {
        Depth = 1,
        Stencil = 2,
    }
}
