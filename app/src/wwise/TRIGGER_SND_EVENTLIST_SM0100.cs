/*
 * Defines three current trigger IDs, then four marked Obsolete.
 */
using System;

namespace app.wwise{
	internal class TRIGGER_SND_EVENTLIST_SM0100 : TRIGGER_BASE {
		/// <summary>
		/// The current open and close IDs use the shared SM naming. The SM0100-specific open and
		/// close IDs below are obsolete and hold different values.
		/// </summary>
		public const UInt32 SND_MOT_SM_OPEN = 144884505;
		public const UInt32 SND_MOT_SM_CLOSE = 272722804;
		public const UInt32 SND_FSM_SM0100_FAUSET_WATER_RUNNING = 960945540;
		[Obsolete("この Trigger ID は削除予定です")]
		public const UInt32 SND_MOT_SM0100_SE_FAUSET_OPEN = 2650341835;
		[Obsolete("この Trigger ID は削除予定です")]
		public const UInt32 SND_MOT_SM0100_SE_FAUSET_CLOSE = 1127636905;
		[Obsolete("この Trigger ID は削除予定です")]
		public const UInt32 SND_MOT_SM0100_OPEN = 3406533746;
		[Obsolete("この Trigger ID は削除予定です")]
		public const UInt32 SND_MOT_SM0100_CLOSE = 3041474550;
		public TRIGGER_SND_EVENTLIST_SM0100() {
		}
		
	}
}
