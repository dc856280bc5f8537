/*
 * Five static motion group IDs for em0010, each with a distinct GUID and zero for both integers.
 */
namespace app.MotionGroupIDList {

public class em0010 {
    
    public static readonly MotionGroupID Attack = new MotionGroupID(new System.Guid("6c41446e-ed9e-445c-b17a-d7692c566787"), 0, 0);
    public static readonly MotionGroupID Dead = new MotionGroupID(new System.Guid("0b75a5fa-2f90-40e7-af1e-a0f9e621dc4e"), 0, 0);
    public static readonly MotionGroupID Idle = new MotionGroupID(new System.Guid("db4dae0d-40f4-4910-8a84-29ccd59ce2cd"), 0, 0);
    public static readonly MotionGroupID Jog = new MotionGroupID(new System.Guid("4962ccb7-09ee-42b5-a339-e0cc628ad112"), 0, 0);
    public static readonly MotionGroupID Walk = new MotionGroupID(new System.Guid("80c212ba-fe95-4d14-a1d2-86101ae5ccbd"), 0, 0);
    /// <summary>
    /// Holds the five IDs in declaration order, so a new ID added above must also be added here to
    /// appear in this array.
    /// </summary>
    public static readonly MotionGroupID[] AllIDs = new MotionGroupID[] { Attack, Dead, Idle, Jog, Walk };
    
}


}
