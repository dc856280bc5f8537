/*
 * Static motion group IDs for em0000, each built from a GUID and two integers. Walk_Left and
 * Walk_Right share one GUID and differ only in the second argument, 0 versus 1. The four
 * WalkStrafe entries share another GUID.
 */
namespace app.MotionGroupIDList {

public class em0000 {
    
    public static readonly MotionGroupID AttackKnife = new MotionGroupID(new System.Guid("7fac1bfc-2c5c-4c22-894b-663321b81167"), 0, 0);
    public static readonly MotionGroupID Idle = new MotionGroupID(new System.Guid("3e6db6f4-5b5f-4a23-810b-7e6aadc33e4c"), 0, 0);
    public static readonly MotionGroupID Walk_Left = new MotionGroupID(new System.Guid("e50d0c17-80c3-4ced-8ad0-add579dd8654"), 0, 0);
    public static readonly MotionGroupID Walk_Right = new MotionGroupID(new System.Guid("e50d0c17-80c3-4ced-8ad0-add579dd8654"), 1, 0);
    /// <summary>
    /// The strafe entries share a GUID and differ only in the integers: the back variants use 2 and
    /// 3 with 1 as the third argument, and the front variants use 0 and 1 with 0.
    /// </summary>
    public static readonly MotionGroupID WalkStrafe_LeftBack = new MotionGroupID(new System.Guid("6ab9b832-2e0d-4a96-80bf-ae407b6fc338"), 2, 1);
    public static readonly MotionGroupID WalkStrafe_LeftFront = new MotionGroupID(new System.Guid("6ab9b832-2e0d-4a96-80bf-ae407b6fc338"), 0, 0);
    public static readonly MotionGroupID WalkStrafe_RightBack = new MotionGroupID(new System.Guid("6ab9b832-2e0d-4a96-80bf-ae407b6fc338"), 3, 1);
    public static readonly MotionGroupID WalkStrafe_RightFront = new MotionGroupID(new System.Guid("6ab9b832-2e0d-4a96-80bf-ae407b6fc338"), 1, 0);
    
}


}
