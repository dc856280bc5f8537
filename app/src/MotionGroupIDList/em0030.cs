/*
 * Static motion group IDs for em0030, where Walk_Left and Walk_Right share one GUID and are told
 * apart by the second argument.
 */
namespace app.MotionGroupIDList {

/// <summary>
/// Groupで分けた場合1つだけ残してる
/// </summary>
public class em0030 {
    
    public static readonly MotionGroupID Attack = new MotionGroupID(new System.Guid("7a68f132-7952-4809-97f9-db5130da3165"), 0, 0);
    public static readonly MotionGroupID Idle = new MotionGroupID(new System.Guid("5b6f3819-a6ae-4dc4-aa0d-c08ff8c0eb04"), 0, 0);
    public static readonly MotionGroupID Walk_Left = new MotionGroupID(new System.Guid("e5eb7583-fc51-41fd-a662-31ce99c8aa97"), 0, 0);
    public static readonly MotionGroupID Walk_Right = new MotionGroupID(new System.Guid("e5eb7583-fc51-41fd-a662-31ce99c8aa97"), 1, 0);
    /// <summary>
    /// Walk is marked obsolete and is built with exactly the same arguments as Walk_Left.
    /// </summary>
    [System.ObsoleteAttribute("It will be removed on and after 2015/04/29")]
    public static readonly MotionGroupID Walk = new MotionGroupID(new System.Guid("e5eb7583-fc51-41fd-a662-31ce99c8aa97"), 0, 0);
    
}


}
