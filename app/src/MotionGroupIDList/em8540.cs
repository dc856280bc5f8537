/*
 * Declares the motion group IDs for em8540 as static read-only values, each built from a Guid and
 * two zeros, and collects the current ones in AllIDs for code that goes through every group.
 */
using System;

namespace app.MotionGroupIDList {
public class em8540 {
	public static readonly MotionGroupID Dead = new MotionGroupID(new Guid("c6d6d764-29d9-43cd-a1c7-f0d177a95072"), 0, 0);
	public static readonly MotionGroupID Idle = new MotionGroupID(new Guid("520bca22-34b2-42b1-9ede-7c500a2b9fb2"), 0, 0);

	/// <summary>
	/// Damage has the same Guid and numbers as Dead and is left out of AllIDs, so iterating AllIDs
	/// never yields it separately.
	/// </summary>
	[System.Obsolete("It will be removed on and after 2015/12/10")]
	public static readonly MotionGroupID Damage = new MotionGroupID(new Guid("c6d6d764-29d9-43cd-a1c7-f0d177a95072"), 0, 0);

	public static readonly MotionGroupID[] AllIDs = new MotionGroupID[2] { Dead, Idle };
}
}
