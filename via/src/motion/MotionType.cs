/*
 * Motion kinds: None 0, Motion 1, Tree 2, and NORMAL pinned explicitly at 3.
 */
namespace via.motion
{
    [via.attribute.NativeType]
    public enum MotionType : int
    {
        None = 0,
        Motion,
        Tree,
        NORMAL = 3,
    }
}
