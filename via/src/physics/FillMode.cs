/*
 * Fill modes: Solid 0 and WireFrame 1.
 */
namespace via.physics
{
    [via.attribute.NativeType]
    public enum FillMode : int {
        Solid = 0,
        WireFrame,
    }
}
