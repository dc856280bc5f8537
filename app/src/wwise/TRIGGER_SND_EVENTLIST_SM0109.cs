/*
 * Defines two current trigger IDs, then two marked Obsolete.
 */
using System;

namespace app.wwise{
	internal class TRIGGER_SND_EVENTLIST_SM0109 : TRIGGER_BASE {
		public const UInt32 SND_MOT_SM_SE_CLOSET_OPEN = 4111233390;
		public const UInt32 SND_MOT_SM0109_SE_CLOSET_CLOSE = 1282051387;
		[Obsolete("この Trigger ID は削除予定です")]
		public const UInt32 SND_MOT_SM_SE_CLOSET_CLOSE = 1384185013;
		/// <summary>
		/// TEST_TRIG has the same value as TEST_TRIG in SM0113, which is also obsolete there.
		/// </summary>
		[Obsolete("この Trigger ID は削除予定です")]
		public const UInt32 TEST_TRIG = 2701046043;
		public TRIGGER_SND_EVENTLIST_SM0109() {
		}
		
	}
}
