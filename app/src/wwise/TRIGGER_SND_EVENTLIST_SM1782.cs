/*
 * Declares the same three shared padlock, dial and cursor IDs as the SM1781 list, with equal
 * values. Its obsolete block keeps both SM1782-named and SM1781-named constants, and the latter
 * match SM1781's own obsolete values.
 */
using System;

namespace app.wwise{
	class TRIGGER_SND_EVENTLIST_SM1782: TRIGGER_BASE {
		public const uint SND_MOT_SM_SE_PADLOCK_UNLOCK = 4225749558u;
		public const uint SND_MOT_SM_SE_DIAL_LOCK_KEY_ROTATE = 3677488599u;
		public const uint SND_DF_SM_SE_CURSOR = 1538329763u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM1782_SE_PADLOCK_UNLOCK = 2733814859u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM1782_SE_DIAL_LOCK_KEY_ROTATE = 683489585u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM1781_SE_PADLOCK_UNLOCK = 1611921905u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM1781_SE_DIAL_LOCK_KEY_ROTATE = 4277848018u;
	}
}
