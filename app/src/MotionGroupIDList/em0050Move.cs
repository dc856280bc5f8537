/*
 * Static movement motion group IDs for em0050. The two WalkNormal entries share one GUID, and the
 * strafe entries share another.
 */
namespace app.MotionGroupIDList {

/// <summary>
/// Normal向きはGroupで分けてて いらないかなと思ったので最低限
/// </summary>
public class em0050Move {
    
    public static readonly MotionGroupID WalkNormal_Left = new MotionGroupID(new System.Guid("42ca8722-63df-4818-bb0b-f864699f90fb"), 0, 0);
    public static readonly MotionGroupID WalkNormal_Right = new MotionGroupID(new System.Guid("42ca8722-63df-4818-bb0b-f864699f90fb"), 1, 0);
    /// <summary>
    /// The strafe entries differ only in the integers: the back variants use 2 and 3 with 1 as the
    /// third argument, and the front variants use 0 and 1 with 0.
    /// </summary>
    public static readonly MotionGroupID WalkStrafe_LeftBack = new MotionGroupID(new System.Guid("2d881925-04e2-4ec8-b9ae-775723eacbbd"), 2, 1);
    public static readonly MotionGroupID WalkStrafe_LeftFront = new MotionGroupID(new System.Guid("2d881925-04e2-4ec8-b9ae-775723eacbbd"), 0, 0);
    public static readonly MotionGroupID WalkStrafe_RightBack = new MotionGroupID(new System.Guid("2d881925-04e2-4ec8-b9ae-775723eacbbd"), 3, 1);
    public static readonly MotionGroupID WalkStrafe_RightFront = new MotionGroupID(new System.Guid("2d881925-04e2-4ec8-b9ae-775723eacbbd"), 1, 0);
    /// <summary>
    /// WalkStrafe is obsolete and built with exactly the same arguments as WalkStrafe_LeftFront.
    /// </summary>
    [System.ObsoleteAttribute("It will be removed on and after 2015/06/17")]
    public static readonly MotionGroupID WalkStrafe = new MotionGroupID(new System.Guid("2d881925-04e2-4ec8-b9ae-775723eacbbd"), 0, 0);
    /// <summary>
    /// Six entries, which leave out the obsolete WalkStrafe.
    /// </summary>
    public static readonly MotionGroupID[] AllIDs = new MotionGroupID[] { WalkNormal_Left, WalkNormal_Right, WalkStrafe_LeftBack, WalkStrafe_LeftFront, WalkStrafe_RightBack, WalkStrafe_RightFront };
    
}


}
