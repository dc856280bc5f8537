/*
 * Defines the single Dead motion group identifier and an AllIDs array holding just that one entry.
 */
using System;
using Enum = System.Enum;

namespace app.MotionGroupIDList {
public class em3000Dead {
	public static readonly MotionGroupID Dead = new MotionGroupID( new Guid( "e64503ed-b606-4a22-abab-c24764c86333" ),  0, 0 );

	public static readonly MotionGroupID[] AllIDs = new MotionGroupID[] {
		Dead,
	};
}

} // namespace app.MotionGroupIDList
