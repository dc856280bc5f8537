/*
 * A single dead motion group ID, also wrapped in a one-element AllIDs array.
 */
namespace app.MotionGroupIDList {

public class em0050Dead {
    
    public static readonly MotionGroupID Dead = new MotionGroupID(new System.Guid("6f6dcced-09e6-4880-8402-98265774df83"), 0, 0);
    public static readonly MotionGroupID[] AllIDs = new MotionGroupID[] { Dead };
    
}


}
