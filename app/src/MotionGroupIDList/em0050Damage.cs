/*
 * Eight static damage motion group IDs for em0050, each with a distinct GUID and zero for both
 * integers.
 */
namespace app.MotionGroupIDList {

public class em0050Damage {
    
    public static readonly MotionGroupID Down = new MotionGroupID(new System.Guid("caec2995-6404-4401-b764-41ef4ca19580"), 0, 0);
    public static readonly MotionGroupID DownBack = new MotionGroupID(new System.Guid("06f17318-f120-4cf2-95cd-1a8806b5c895"), 0, 0);
    public static readonly MotionGroupID LegLeft = new MotionGroupID(new System.Guid("e8b5593f-3cfa-465d-a923-dc72f6eaa2ea"), 0, 0);
    public static readonly MotionGroupID LegRight = new MotionGroupID(new System.Guid("a92a5eed-9d2e-4eb4-aaa6-0b9f3b44fc87"), 0, 0);
    public static readonly MotionGroupID MidBack = new MotionGroupID(new System.Guid("b434191c-6bf5-4a72-9e61-a2b848117114"), 0, 0);
    public static readonly MotionGroupID MidFront = new MotionGroupID(new System.Guid("3cddff93-0eaf-4f41-a425-0c63d340f826"), 0, 0);
    public static readonly MotionGroupID MidLeft = new MotionGroupID(new System.Guid("72030b96-9b24-419c-9851-7e525710159f"), 0, 0);
    public static readonly MotionGroupID MidRight = new MotionGroupID(new System.Guid("d8b23349-cf8c-47de-8a62-dc7f77c40949"), 0, 0);
    /// <summary>
    /// Lists all eight IDs in declaration order. A new damage ID needs adding here as well as being
    /// declared above.
    /// </summary>
    public static readonly MotionGroupID[] AllIDs = new MotionGroupID[] { Down, DownBack, LegLeft, LegRight, MidBack, MidFront, MidLeft, MidRight };
    
}


}
