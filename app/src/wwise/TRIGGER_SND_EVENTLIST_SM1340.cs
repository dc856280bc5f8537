/*
 * The drawer open and close IDs are active. The Obsolete pair, whose names lack the SE_ segment,
 * carries different values, so swapping one name for the other changes the ID.
 */
using System;

namespace app.wwise
{
	internal class TRIGGER_SND_EVENTLIST_SM1340 : TRIGGER_BASE
	{
		public const uint SND_MOT_SM_SE_DRAWER_OPEN = 1715701244u;

		public const uint SND_MOT_SM_SE_DRAWER_CLOSE = 3000479922u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM_DRAWER_OPEN = 3681588690u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM_DRAWER_CLOSE = 2220850460u;
	}
}
