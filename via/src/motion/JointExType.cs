/*
 * Int codes numbered in declaration order, None at 0 through BsplineConstraint at 13; every value
 * after None is implicit, so inserting or reordering members renumbers every later one.
 */
namespace via.motion
{
    [via.attribute.NativeType]
    public enum JointExType : int
    {
        None = 0,
        Rotation,
        RotToScale,
        RotToScaleEx,
        RotToTrans,
        RotToTransEx,
        Finger,
        Thumb,
        RotToRot,
        RotToRotEx,
        Limit,
        PointConstraint,
        ParentConstraint,
        BsplineConstraint,
    }
}
