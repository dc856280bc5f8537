/*
 * Defines the two death motion group identifiers, each with its own Guid and 0, 0, and lists both
 * in AllIDs, declared after them so the array receives initialized values.
 */
using System;
using Enum = System.Enum;

namespace app.MotionGroupIDList {
public class em3000Chapter3_2_Final_Dead {
	public static readonly MotionGroupID Dead        = new MotionGroupID( new Guid( "351a78e2-2170-417c-828f-bbbe1284a46d" ),  0, 0 );
	public static readonly MotionGroupID DeadLegBreak   = new MotionGroupID( new Guid( "0bf076e6-e0aa-47a0-9626-736a0519a665" ),  0, 0 );

	public static readonly MotionGroupID[] AllIDs = new MotionGroupID[] {
		Dead,
		DeadLegBreak,
	};
}

} // namespace app.MotionGroupIDList
