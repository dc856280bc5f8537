/*
 * Holds key insert, unlock and pull-out trigger IDs plus the shared INTERACT_DETAIL ID. The
 * obsolete versions use other numbers.
 */
using System;

namespace app.wwise{
	class TRIGGER_SND_EVENTLIST_SM1787: TRIGGER_BASE {
		public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843u;
		public const uint SND_MOT_SM_SE_KEY_INSERT = 2034222138u;
		/// <summary>
		/// SND_MOT_SM_SE_KEY_OEPN_LOCK is 875374762, while the obsolete SND_MOT_SM_SE_KEY_OPEN_LOCK
		/// is 2651296598.
		/// </summary>
		public const uint SND_MOT_SM_SE_KEY_OEPN_LOCK = 875374762u;
		public const uint SND_MOT_SM_SE_KEY_PULL_OUT = 2704139920u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM_SE_KEY_OPEN_LOCK = 2651296598u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_AUTO_SM_SE_KEY_INSERT = 2617417252u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_AUTO_SM_SE_KEY_OPEN_LOCK = 3018262113u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_AUTO_SM_SE_KEY_PULL_OUT = 1408023419u;
	}
}
