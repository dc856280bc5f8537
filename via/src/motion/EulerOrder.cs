/*
 * The six Euler axis orders, numbered 0 to 5 starting from XYZ.
 */
namespace via.motion
{
    [via.attribute.NativeType]
    public enum EulerOrder
    {
        XYZ,
        YZX,
        ZXY,
        ZYX,
        YXZ,
        XZY,
    }
}
