/*
 * Three static motion group IDs, each with its own GUID and zero for both integers, with no AllIDs
 * array.
 */
namespace app.MotionGroupIDList {

public class em0000Test {
    
    public static readonly MotionGroupID Attack = new MotionGroupID(new System.Guid("af1dd2d7-73ef-44b2-8f4e-e6f61b9e1cca"), 0, 0);
    public static readonly MotionGroupID Idle = new MotionGroupID(new System.Guid("12afffc8-cee7-40f3-9bb3-0db8c8d8103c"), 0, 0);
    public static readonly MotionGroupID Walk = new MotionGroupID(new System.Guid("c131b452-bc1b-485b-b251-8af052533c47"), 0, 0);
    
}


}
