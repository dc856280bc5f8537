/*
 * Adds None at 0, so Solid and WireFrame are one higher here than in FillMode.
 */
namespace via.physics
{
    [via.attribute.NativeType]
    public enum ForceFillMode : int {
        None = 0,
        Solid,
        WireFrame,
    }
}
