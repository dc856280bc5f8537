/*
 * Three active drawer trigger constants plus two Obsolete ones whose names lack the SE part; the
 * older names still compile but draw a warning.
 */
using System;

namespace app.wwise {

internal class TRIGGER_SND_EVENTLIST_SM9127:TRIGGER_BASE{

	public const UInt32 SND_MOT_SM_SE_DRAWER_OPEN = 1715701244;
	public const UInt32 SND_MOT_SM_SE_DRAWER_CLOSE = 3000479922;
	public const UInt32 SND_MOT_SM_SE_DRAWER_CANT_OPEN = 3141084107;

	[Obsolete("この Trigger ID は削除予定です")]
	public const UInt32 SND_MOT_SM_DRAWER_OPEN = 3681588690;
	[Obsolete("この Trigger ID は削除予定です")]
	public const UInt32 SND_MOT_SM_DRAWER_CLOSE = 2220850460;
}
}
