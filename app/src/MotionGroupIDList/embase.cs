/*
 * Declares one motion group ID, DamageStand, and lists it alone in AllIDs.
 */
using System;

namespace app.MotionGroupIDList {
public class embase {
	public static readonly MotionGroupID DamageStand = new MotionGroupID(new Guid("ff32799d-60d5-4067-bdff-a96fd6ee42f5"), 0, 0);
	public static readonly MotionGroupID[] AllIDs = new MotionGroupID[1] { DamageStand };
}
}
