/*
 * Holds padlock, dial rotation and cursor trigger IDs under SND_MOT_SM_ and SND_DF_SM_ names
 * shared with the SM1782 list. The obsolete SM1781-named versions carry different values, so
 * moving to the shared names changes the IDs.
 */
using System;

namespace app.wwise{
	class TRIGGER_SND_EVENTLIST_SM1781: TRIGGER_BASE {
		public const uint SND_MOT_SM_SE_PADLOCK_UNLOCK = 4225749558u;
		public const uint SND_MOT_SM_SE_DIAL_LOCK_KEY_ROTATE = 3677488599u;
		public const uint SND_DF_SM_SE_CURSOR = 1538329763u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM1781_SE_PADLOCK_UNLOCK = 1611921905u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM1781_SE_DIAL_LOCK_KEY_ROTATE = 4277848018u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_DF_SM_DIALLOCK_CURSOR = 2207303155u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint TEST_TRIG = 2701046043u;
	}
}
