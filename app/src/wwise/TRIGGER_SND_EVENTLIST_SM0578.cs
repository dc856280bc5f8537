/*
 * Drawer trigger IDs whose three current entries match TRIGGER_SND_EVENTLIST_SM0490 in name and
 * value. Its two obsolete entries match SM0490's too, while SM0490's SM0490-named IDs do not
 * appear here.
 */
using System;
using app.wwise;
namespace app.wwise {
	internal class TRIGGER_SND_EVENTLIST_SM0578 : TRIGGER_BASE {
		public const uint SND_MOT_SM_SE_DRAWER_OPEN = 1715701244;
		public const uint SND_MOT_SM_SE_DRAWER_CLOSE = 3000479922;
		public const uint SND_MOT_SM_SE_DRAWER_CANT_OPEN = 3141084107;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM_DRAWER_OPEN = 3681588690;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM_DRAWER_CLOSE = 2220850460;
	}
}
