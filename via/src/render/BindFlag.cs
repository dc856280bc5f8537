/*
 * The values 8, 32, 64 and 128 are distinct single bits, so they can be OR'd together.
 */
namespace via.render
{
    [via.attribute.NativeType]
    public enum BindFlag : int
    {
        ShaderResource = 8,
        RenderTarget = 32,
        DepthStencil = 64,
        UnorderedAccess = 128,
    }
}
