/*
 * Static motion group IDs for em0050. Turn_Left and Turn_Right share one GUID, told apart by a
 * second argument of 0 or 1. The obsolete pivot entries are kept alongside them. AllIDs lists only
 * the non-obsolete IDs.
 */
namespace app.MotionGroupIDList {

public class em0050 {
    
    public static readonly MotionGroupID Dash = new MotionGroupID(new System.Guid("9f32b9d0-b697-4046-b284-358971133c6d"), 0, 0);
    public static readonly MotionGroupID Idle = new MotionGroupID(new System.Guid("e9e89d76-0beb-49b6-b424-7a122f0e0a26"), 0, 0);
    public static readonly MotionGroupID Punch = new MotionGroupID(new System.Guid("0fc526dc-2b96-40ab-8b51-bc6d83dbbbb2"), 0, 0);
    public static readonly MotionGroupID Swing = new MotionGroupID(new System.Guid("aeb1fab8-1d3f-407d-8d7e-99101440638f"), 0, 0);
    public static readonly MotionGroupID Turn_Left = new MotionGroupID(new System.Guid("6bacc737-e80b-4065-981e-eff4f11ece6f"), 0, 0);
    public static readonly MotionGroupID Turn_Right = new MotionGroupID(new System.Guid("6bacc737-e80b-4065-981e-eff4f11ece6f"), 1, 0);
    public static readonly MotionGroupID WalkJog = new MotionGroupID(new System.Guid("5668d874-930a-421a-acf7-0b9e50bbc3d7"), 0, 0);
    /// <summary>
    /// PivotTurn_Left and PivotTurn_Right use the same arguments as Turn_Left and Turn_Right.
    /// </summary>
    [System.ObsoleteAttribute("It will be removed on and after 2015/06/17")]
    public static readonly MotionGroupID PivotTurn_Left = new MotionGroupID(new System.Guid("6bacc737-e80b-4065-981e-eff4f11ece6f"), 0, 0);
    [System.ObsoleteAttribute("It will be removed on and after 2015/06/17")]
    public static readonly MotionGroupID PivotTurn_Right = new MotionGroupID(new System.Guid("6bacc737-e80b-4065-981e-eff4f11ece6f"), 1, 0);
    /// <summary>
    /// PivotTurnLeft repeats Turn_Left's arguments too.
    /// </summary>
    [System.ObsoleteAttribute("It will be removed on and after 2015/06/17")]
    public static readonly MotionGroupID PivotTurnLeft = new MotionGroupID(new System.Guid("6bacc737-e80b-4065-981e-eff4f11ece6f"), 0, 0);
    /// <summary>
    /// Unlike the other pivot entries, PivotTurnRight has its own GUID rather than sharing
    /// Turn_Right's.
    /// </summary>
    [System.ObsoleteAttribute("It will be removed on and after 2015/06/17")]
    public static readonly MotionGroupID PivotTurnRight = new MotionGroupID(new System.Guid("42290250-d0cb-46eb-bfb6-823d7c7f372f"), 0, 0);
    /// <summary>
    /// Seven entries, with every obsolete pivot ID left out, so iterating this array never yields
    /// them.
    /// </summary>
    public static readonly MotionGroupID[] AllIDs = new MotionGroupID[] { Dash, Idle, Punch, Swing, Turn_Left, Turn_Right, WalkJog };
    
}


}
